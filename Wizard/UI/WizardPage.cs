/*
 * One page of a WizardSheet. The sheet raises the page's events: PreActivate before the page is
 * shown (Cancel skips it in the direction of travel), SetActive once it is shown, and on leaving it
 * PreChangePage then WizardNext or WizardBack (Cancel in either keeps the page), or WizardFinish.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Wizard.UI
{
    public class WizardPage : UserControl
    {
        private WizardSheet wizard;

        public event CancelEventHandler PreActivate;
        public event CancelEventHandler SetActive;
        public event EventHandler<WizardPreChangePageArgs> PreChangePage;
        public event WizardPageEventHandler WizardNext;
        public event WizardPageEventHandler WizardBack;
        public event CancelEventHandler WizardFinish;

        /// <summary>
        /// The wizard the page was added to (null before that).
        /// </summary>
        public WizardSheet GetWizard()
        {
            return this.wizard ?? this.FindForm() as WizardSheet;
        }

        /// <summary>
        /// Enables the wizard's buttons named in <paramref name="buttons"/> and disables the others,
        /// when this page is the wizard's active page.
        /// </summary>
        public void SetWizardButtons(WizardButtons buttons)
        {
            WizardSheet sheet = GetWizard();
            if (sheet != null && sheet.ActivePage == this)
                sheet.SetWizardButtons(buttons);
        }

        internal void AttachTo(WizardSheet sheet)
        {
            this.wizard = sheet;
        }

        internal bool RaisePreActivate()
        {
            return Raise(this.PreActivate);
        }

        internal void RaiseSetActive()
        {
            Raise(this.SetActive);
        }

        internal bool RaiseWizardFinish()
        {
            return Raise(this.WizardFinish);
        }

        internal bool RaisePreChangePage(bool validate)
        {
            var e = new WizardPreChangePageArgs(validate);
            if (this.PreChangePage != null)
                this.PreChangePage(this, e);
            return !e.Cancel;
        }

        internal bool RaiseWizardMove(bool forward)
        {
            var e = new WizardPageEventArgs();
            WizardPageEventHandler handler = forward ? this.WizardNext : this.WizardBack;
            if (handler != null)
                handler(this, e);
            return !e.Cancel;
        }

        /// <summary>
        /// Raises a cancellable event; true when no handler cancelled it.
        /// </summary>
        private bool Raise(CancelEventHandler handler)
        {
            var e = new CancelEventArgs();
            if (handler != null)
                handler(this, e);
            return !e.Cancel;
        }
    }
}
