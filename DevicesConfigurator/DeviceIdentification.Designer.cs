using BriraRa.Common.WinForms;
namespace BriraRa.DevicesConfigurator
{
    partial class DeviceIdentification
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Label labelSerial;
        private NumericUpDownWithNumPad numericUpDownSerial;
        private System.Windows.Forms.ListView listViewProducts;
        private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelFindSerialNumber;
        private System.Windows.Forms.Label labelSelectDeviceType;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceIdentification));
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.labelSerial = new System.Windows.Forms.Label();
            this.numericUpDownSerial = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.listViewProducts = new System.Windows.Forms.ListView();
            this.linkLabelFindSerialNumber = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.labelSelectDeviceType = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSerial)).BeginInit();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // labelSerialNumber
            // 
            resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
            this.labelSerialNumber.Name = "labelSerialNumber";
            // 
            // labelSerial
            // 
            resources.ApplyResources(this.labelSerial, "labelSerial");
            this.labelSerial.Name = "labelSerial";
            // 
            // numericUpDownSerial
            // 
            resources.ApplyResources(this.numericUpDownSerial, "numericUpDownSerial");
            this.numericUpDownSerial.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numericUpDownSerial.Name = "numericUpDownSerial";
            // 
            // listViewProducts
            // 
            resources.ApplyResources(this.listViewProducts, "listViewProducts");
            this.listViewProducts.HideSelection = false;
            this.listViewProducts.MultiSelect = false;
            this.listViewProducts.Name = "listViewProducts";
            this.listViewProducts.UseCompatibleStateImageBehavior = false;
            this.listViewProducts.SelectedIndexChanged += new System.EventHandler(this.listViewProducts_SelectedIndexChanged);
            // 
            // linkLabelFindSerialNumber
            // 
            resources.ApplyResources(this.linkLabelFindSerialNumber, "linkLabelFindSerialNumber");
            this.linkLabelFindSerialNumber.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelFindSerialNumber.Name = "linkLabelFindSerialNumber";
            this.linkLabelFindSerialNumber.TabStop = true;
            this.linkLabelFindSerialNumber.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFindSerialNumber_LinkClicked);
            // 
            // labelSelectDeviceType
            // 
            resources.ApplyResources(this.labelSelectDeviceType, "labelSelectDeviceType");
            this.labelSelectDeviceType.Name = "labelSelectDeviceType";
            // 
            // DeviceIdentification
            // 
            this.Controls.Add(this.labelSelectDeviceType);
            this.Controls.Add(this.linkLabelFindSerialNumber);
            this.Controls.Add(this.listViewProducts);
            this.Controls.Add(this.numericUpDownSerial);
            this.Controls.Add(this.labelSerialNumber);
            this.Controls.Add(this.labelSerial);
            this.Name = "DeviceIdentification";
            resources.ApplyResources(this, "$this");
            this.PreActivate += new System.ComponentModel.CancelEventHandler(this.DeviceIdentification_PreActivate);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.UserNamePage_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.UserNamePage_WizardNext);
            this.Leave += new System.EventHandler(this.UserDetails_Leave);
            this.Controls.SetChildIndex(this.labelSerial, 0);
            this.Controls.SetChildIndex(this.labelSerialNumber, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.numericUpDownSerial, 0);
            this.Controls.SetChildIndex(this.listViewProducts, 0);
            this.Controls.SetChildIndex(this.linkLabelFindSerialNumber, 0);
            this.Controls.SetChildIndex(this.labelSelectDeviceType, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSerial)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
