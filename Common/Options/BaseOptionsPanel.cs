/*
 * Tracks whether an options page has unsaved edits: SetModified marks it and raises OnModified
 * once, and ApplyChanges hands pending edits to the overridable DoApplyChanges.
 */
using System;
using System.Windows.Forms;

namespace BriraRa.Common.Options
{
    public partial class BaseOptionsPanel : UserControl
    {
        private bool isLoaded;
        private bool isModified;

        public BaseOptionsPanel()
        {
            InitializeComponent();
        }

        public void ApplyChanges(EnsurePanelVisibleDelegate ensureVisible)
        {
            if (isModified)
            {
                if (DoApplyChanges(ensureVisible))
                {
                    // Cleared only on success, so a false return keeps the page modified and a
                    // later ApplyChanges tries again.
                    isModified = false;
                }
            }
        }

        public bool IsModified
        {
            get { return isModified; }
        }

        public event EventHandler OnModified;

        public void SetModified()
        {
            // Calls before Load are ignored, and repeat calls raise OnModified only once until
            // changes are applied.
            if (isLoaded && !isModified)
            {
                isModified = true;

                if (OnModified != null)
                {
                    OnModified(this, EventArgs.Empty);
                }
            }
        }

        protected virtual bool DoApplyChanges(EnsurePanelVisibleDelegate ensureVisible)
        {
            return true;
        }
       
        private void BaseOptionsPanel_Load(object sender, EventArgs e)
        {
            isLoaded = true;
        }
    }
}
