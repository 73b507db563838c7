/*
 * A wizard window: one page shown at a time above Back, Next, Finish and Cancel buttons. Pages are
 * added in order, either made at once or lazily (made the first time the wizard reaches them). The
 * first page is shown when the window loads.
 *
 * Next (Back) raises the current page's PreChangePage (Validate true going forward) then WizardNext
 * (WizardBack); a Cancel in either keeps the page. The wizard then walks from the following
 * (preceding) page on, raising PreActivate on each: a cancelled page is skipped in that direction,
 * and the first one accepted is shown and gets SetActive. When no page is accepted the current page
 * stays. Finish raises WizardFinish and closes the window with OK unless cancelled; Cancel closes it
 * with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BriraRa.Common.Context;
using Wizard.Controls;

namespace Wizard.UI
{
    public class WizardSheet : FormAppBase
    {
        #region Fields

        private readonly List<Func<WizardPage>> factories = new List<Func<WizardPage>>();
        private readonly List<WizardPage> pages = new List<WizardPage>();
        private int activeIndex = -1;

        private readonly Panel pagePanel;
        private readonly Button backButton;
        private readonly Button nextButton;
        private readonly Button finishButton;
        private readonly Button cancelButton;
        protected Panel buttonPanel;
        protected Panel panelBottom;

        #endregion

        #region Constructor

        public WizardSheet()
        {
            this.pagePanel = new Panel { Dock = DockStyle.Fill, Name = "pagePanel" };
            this.panelBottom = new Panel { Dock = DockStyle.Bottom, Height = 44, Name = "panelBottom" };
            this.buttonPanel = new Panel { Dock = DockStyle.Right, Width = 332, Name = "buttonPanel" };
            this.backButton = CreateButton("backButton", "< &Back", 8);
            this.nextButton = CreateButton("nextButton", "&Next >", 88);
            this.finishButton = CreateButton("finishButton", "&Finish", 168);
            this.cancelButton = CreateButton("cancelButton", "Cancel", 248);
            this.backButton.Click += (sender, e) => PressButton(WizardButtons.Back);
            this.nextButton.Click += (sender, e) => PressButton(WizardButtons.Next);
            this.finishButton.Click += (sender, e) => PressButton(WizardButtons.Finish);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            // The DialogResult alone closes the window only when it is shown as a dialog.
            this.cancelButton.Click += (sender, e) => Close();

            this.panelBottom.Controls.Add(this.buttonPanel);
            this.panelBottom.Controls.Add(new EtchedLine { Edge = EtchEdge.Top, Dock = DockStyle.Top });
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.panelBottom);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(600, 420);
            this.StartPosition = FormStartPosition.CenterScreen;
            SetWizardButtons(WizardButtons.None);
        }

        #endregion

        #region Properties

        public int PageCount
        {
            get { return this.factories.Count; }
        }

        /// <summary>
        /// The page shown (null before the first page is shown).
        /// </summary>
        public WizardPage ActivePage
        {
            get { return this.activeIndex >= 0 ? this.pages[this.activeIndex] : null; }
        }

        #endregion

        #region Pages

        public void AddPage(WizardPage page)
        {
            AddPage(() => page);
        }

        /// <summary>
        /// Adds a page made by <paramref name="createPage"/> the first time the wizard reaches it.
        /// </summary>
        public void AddPage(Func<WizardPage> createPage)
        {
            this.factories.Add(createPage);
            this.pages.Add(null);
        }

        /// <summary>
        /// Removes the pages from <paramref name="index"/> on; the pages already made are disposed.
        /// </summary>
        public void RemovePagesFrom(int index)
        {
            for (int i = this.factories.Count - 1; i >= index; i--)
            {
                WizardPage page = this.pages[i];
                this.factories.RemoveAt(i);
                this.pages.RemoveAt(i);
                if (page != null)
                {
                    this.pagePanel.Controls.Remove(page);
                    // The page may be running one of its own handlers (a link that restarts the
                    // wizard): it is disposed once that handler has returned.
                    if (this.IsHandleCreated)
                        BeginInvoke(new MethodInvoker(page.Dispose));
                    else
                        page.Dispose();
                }
            }
            if (this.activeIndex >= this.factories.Count)
                this.activeIndex = -1;
        }

        /// <summary>
        /// Shows the page at <paramref name="index"/>, or the nearest one past it in the direction of
        /// travel that its PreActivate accepts.
        /// </summary>
        public void SetActivePage(int index)
        {
            ActivateFrom(index, index < this.activeIndex ? -1 : 1);
        }

        private WizardPage GetPage(int index)
        {
            WizardPage page = this.pages[index];
            if (page == null)
            {
                page = this.factories[index]();
                page.AttachTo(this);
                page.Visible = false;
                page.Dock = DockStyle.Fill;
                this.pagePanel.Controls.Add(page);
                this.pages[index] = page;
            }
            return page;
        }

        private bool ActivateFrom(int index, int step)
        {
            // Handlers may add or remove pages, so the count is read again at each step.
            for (; index >= 0 && index < this.factories.Count; index += step)
            {
                WizardPage page = GetPage(index);
                if (page.RaisePreActivate() && index < this.pages.Count && this.pages[index] == page)
                {
                    ShowPage(index);
                    return true;
                }
            }
            return false;
        }

        private void ShowPage(int index)
        {
            WizardPage previous = this.ActivePage;
            WizardPage page = this.pages[index];
            this.activeIndex = index;
            page.Visible = true;
            if (previous != null && previous != page)
                previous.Visible = false;
            if (this.IsHandleCreated)
                page.CreateControl();
            page.RaiseSetActive();
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Enables the buttons named in <paramref name="buttons"/> and disables the others.
        /// </summary>
        public void SetWizardButtons(WizardButtons buttons)
        {
            this.backButton.Enabled = (buttons & WizardButtons.Back) != 0;
            this.nextButton.Enabled = (buttons & WizardButtons.Next) != 0;
            this.finishButton.Enabled = (buttons & WizardButtons.Finish) != 0;
            this.AcceptButton = this.nextButton.Enabled || !this.finishButton.Enabled ? this.nextButton : this.finishButton;
        }

        /// <summary>
        /// Does what a click on the button does, when the button is enabled.
        /// </summary>
        public void PressButton(WizardButtons button)
        {
            Button target = button == WizardButtons.Back ? this.backButton : button == WizardButtons.Next ? this.nextButton : button == WizardButtons.Finish ? this.finishButton : null;
            WizardPage page = this.ActivePage;
            if (target == null || !target.Enabled || page == null)
                return;

            // As with a click, the focus goes to the button first, so that the page sees its Leave:
            // through the page where none of its controls holds the focus (after a dialog it opened).
            if (!page.ContainsFocus && target.CanFocus)
                page.Focus();
            if (page.ContainsFocus && target.CanFocus)
                target.Focus();

            if (button == WizardButtons.Finish)
            {
                if (page.RaiseWizardFinish())
                {
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
                return;
            }

            bool forward = button == WizardButtons.Next;
            if (page.RaisePreChangePage(forward) && page.RaiseWizardMove(forward) && page == this.ActivePage)
                ActivateFrom(this.activeIndex + (forward ? 1 : -1), forward ? 1 : -1);
        }

        private Button CreateButton(string name, string text, int left)
        {
            var button = new Button
            {
                Name = name,
                Text = text,
                Size = new Size(75, 23),
                Location = new Point(left, 11),
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                UseVisualStyleBackColor = true
            };
            this.buttonPanel.Controls.Add(button);
            return button;
        }

        #endregion

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.activeIndex < 0)
                ActivateFrom(0, 1);
        }

        #endregion
    }
}
