using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace BriraRa.Common.WinForms
{
    /// <summary>
    /// Non visible component related to a container control, which allows to look for interfaces
    /// on the related form and its owners.
    /// </summary>
    /// <remarks>
    /// Use the ContainerControl property to set the container. At design time, it is automatically initialized
    /// </remarks>
    [ToolboxItem(false)]
    public partial class ContainerControlComponent : Component
    {
        #region Fields

        private ContainerControl parentControl;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerControlComponent" /> class.
        /// </summary>
        public ContainerControlComponent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerControlComponent" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public ContainerControlComponent(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Find the first interface on all controls of the form and form owners.
        /// </summary>
        /// <typeparam name="T">The interface to look for.</typeparam>
        /// <param name="testSelf">Set to true to look first in parent control</param>
        /// <param name="scanOwners">Set to true to scan owner forms</param>
        /// <param name="scanActiveMdiChild">Set to true to scan active MDI child of parent form</param>
        /// <returns>The interface if found</returns>
        public T FindInterfaceOnRelatedControls<T>(bool testSelf, bool scanOwners, bool scanActiveMdiChild) where T : class
        {
            return FindInterfaceOnRelatedControls<T>(testSelf, scanOwners, scanActiveMdiChild, x => true);
        }

        /// <summary>
        /// Find the first interface which matches a given filter on all controls of the form and form owners.
        /// </summary>
        /// <typeparam name="T">The interface to look for.</typeparam>
        /// <param name="testSelf">Set to true to look first in parent control</param>
        /// <param name="scanOwners">Set to true to scan owner forms</param>
        /// <param name="scanActiveMdiChild">Set to true to scan active MDI child of parent form</param>
        /// <param name="filter">The filter a filter for type T</param>
        /// <returns>The interface if found</returns>
        public T FindInterfaceOnRelatedControls<T>(bool testSelf, bool scanOwners, bool scanActiveMdiChild, Func<T, bool> filter) where T : class
        {
            if (testSelf)
            {
                T tmp = ContainerControl as T;
                if (tmp != null && filter(tmp))
                {
                    return tmp;
                }
            }
            for (Form form = ContainerForm; form != null; form = form.Owner)
            {
                T tmp = form as T;
                if (tmp != null && filter(tmp))
                {
                    return tmp;
                }
                if (scanActiveMdiChild)
                {
                    if (form.ActiveMdiChild != null)
                    {
                        tmp = form.ActiveMdiChild as T;
                        if (tmp != null && filter(tmp))
                        {
                            return tmp;
                        }
                    }
                }
                if (!scanOwners)
                {
                    break;
                }
            }
            return null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the container control.
        /// </summary>
        [Browsable(false)]
        public ContainerControl ContainerControl
        {
            get
            {
                return parentControl;
            }

            set
            {
                if (DesignMode)
                {
                    parentControl = value;
                }
                else
                {
                    if (value != parentControl)
                    {
                        ControlContainerChanging();
                        parentControl = value;
                        ControlContainerChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the parent form of <see cref="ContainerControl"/> if set.
        /// </summary>
        [Browsable(false)]
        public Form ContainerForm
        {
            get
            {
                Form f = null;
                if (parentControl != null)
                {
                    f = parentControl as Form;
                    if (f == null)
                    {
                        f = parentControl.ParentForm;
                    }
                }
                return f;
            }
        }

        /// <summary>
        /// Gets or sets the site of the <see cref="Component"/>.
        /// </summary>
        [Browsable(false)]
        public override ISite Site
        {
            set
            {
                base.Site = value;
                if (value == null)
                {
                    return;
                }
                IDesignerHost service = value.GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (service == null)
                {
                    return;
                }
                IComponent rootComponent = service.RootComponent;
                ContainerControl = rootComponent as ContainerControl;
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// OnContainerChanged
        /// </summary>
        protected virtual void ControlContainerChanged()
        {
        }

        /// <summary>
        /// OnContainerChanging
        /// </summary>
        protected virtual void ControlContainerChanging()
        {
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
