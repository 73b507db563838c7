/*
 * Wraps one Infragistics appearance in a designer component, so a container can own it and dispose
 * the appearance along with the component.
 */
using System.ComponentModel;

namespace BriraRa.Controls.Grid
{
    public partial class AppearanceComponent : Component
    {
        public AppearanceComponent()
        {
            InitializeComponent();
        }

        public AppearanceComponent(IContainer container)
        {
            // Adding itself to the container first means disposing that container also disposes
            // this component and, through Dispose, its appearance.
            container.Add(this);

            InitializeComponent();
        }

        private Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
        public Infragistics.Win.Appearance Appearance
        {
            get { return appearance; }
           set { appearance = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (appearance != null)
                {
                    appearance.Dispose();
                    // Clearing the field after disposing means a second Dispose call skips the
                    // appearance.
                    appearance = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
