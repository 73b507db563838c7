/*
 * Lets the user choose between automatic and fixed IP settings, and between automatic and custom
 * DNS servers, and reads and writes the shared FixedIPConfiguration. On activation the model is
 * copied into the controls while preventUpdate suppresses the radio-button handlers. After that,
 * those handlers enable fields and seed defaults the first time a custom option is chosen. Next
 * validates and then commits, while Leave commits without validating. Choosing a fixed IP forces
 * custom DNS, and the page is skipped when the ROIPAddresses flag is set or UseFixedIP is false.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using Wizard.UI;

using BriraRa.Common;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Configuration;

namespace BriraRa.DevicesConfigurator
{
	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Summary description for IPAddressPage.
	/// </summary>
	public class IPAddressPage : InternalWizardPage
	{
		private readonly DeviceConfiguration	configuration;
		/// <summary>
		/// Nesting counter: while it is above zero, every CheckedChanged handler does nothing, so
		/// radio changes made in code don't seed defaults or re-run the enabling logic; a counter,
		/// not a bool, lets guarded sections nest and unwind correctly.
		/// </summary>
		private int								preventUpdate;
		/// <summary>
		/// Each flag becomes true once its fields hold saved or default values, so switching back
		/// and forth between automatic and custom never overwrites what the user typed.
		/// </summary>
		private bool							dnsServersSelectedOnce;
		private bool							fixedIPSelectedOnce;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioButtonCustomDNS;
		private System.Windows.Forms.RadioButton radioButtonAutomaticDNS;
		private System.Windows.Forms.RadioButton radioButtonAutomaticIPAddress;
		private System.Windows.Forms.GroupBox groupBoxIPAddress;
		private System.Windows.Forms.RadioButton radioButtonCustomIPAddress;
		private System.Windows.Forms.Label labelIPAddress;
		private BriraRa.BraveTia.Controls.IPAddressControl ipAddressDefaultGateway;
		private BriraRa.BraveTia.Controls.IPAddressControl ipAddressSubnetMask;
		private BriraRa.BraveTia.Controls.IPAddressControl ipAddressMain;
		private System.Windows.Forms.GroupBox groupBoxDNSServer;
		private BriraRa.BraveTia.Controls.IPAddressControl ipAddressAlternateDNSServer;
		private BriraRa.BraveTia.Controls.IPAddressControl ipAddressPreferedDNSServer;
		private System.Windows.Forms.Label labelDefaultGateway;
		private System.Windows.Forms.Label labelSubnetMask;
		private System.Windows.Forms.Label labelAlternateDNSServer;
		private System.Windows.Forms.Label labelPreferedDNSServer;

		///////////////////////////////////////////////////////////////////////////
		public IPAddressPage(IWizardConfigurationModel model)				
		{
			InitializeComponent();
			configuration = model.Configuration;
		}

		///////////////////////////////////////////////////////////////////////////
		private void CommitConfiguration()
		{
			// A group left automatic has all its fields written as UnusedAddress, so addresses
			// from an earlier custom choice don't linger in the model.
			IPAddress				unused = FixedIPConfiguration.UnusedAddress;
			FixedIPConfiguration	fixedIP = configuration.FixedIPConfiguration;

			if (radioButtonCustomIPAddress.Checked)
			{
				// On the Leave path these control values are stored without ValidateConfiguration
				// having run.
				fixedIP.IPAddress		= ipAddressMain.IPAddress;
				fixedIP.SubnetMask		= ipAddressSubnetMask.IPAddress;
				fixedIP.DefaultGateway	= ipAddressDefaultGateway.IPAddress;
			}
			else
			{
				fixedIP.IPAddress		= unused;
				fixedIP.SubnetMask		= unused;
				fixedIP.DefaultGateway	= unused;
			}

			if (radioButtonCustomDNS.Checked)
			{
				fixedIP.PrimaryDNSServer	= ipAddressPreferedDNSServer.IPAddress;
				fixedIP.SecondaryDNSServer	= ipAddressAlternateDNSServer.IPAddress;
			}
			else
			{
				fixedIP.PrimaryDNSServer	= unused;
				fixedIP.SecondaryDNSServer	= unused;
			}
		}

		///////////////////////////////////////////////////////////////////////////
		private void LoadConfiguration()
		{
			IPAddress				unused = FixedIPConfiguration.UnusedAddress;
			FixedIPConfiguration	fixedIP = configuration.FixedIPConfiguration;
			
			// The selected-once flag follows the saved mode: saved custom values count as already
			// chosen, while an automatic setting leaves it false so the first switch to custom
			// seeds defaults.
			bool					customIP = fixedIP.IsCustomizedIPAddress;
			radioButtonAutomaticIPAddress.Checked	=  !customIP;
			radioButtonCustomIPAddress.Checked		= customIP;
			fixedIPSelectedOnce = customIP;

			if (customIP)
			{
				ipAddressMain.IPAddress				= fixedIP.IPAddress;
				ipAddressSubnetMask.IPAddress		= fixedIP.SubnetMask;
				ipAddressDefaultGateway.IPAddress	= fixedIP.DefaultGateway;
			}
			else
			{
				// The fields are cleared so no values from an earlier activation remain visible.
				ipAddressMain.IPAddress				= null;
				ipAddressSubnetMask.IPAddress		= null;
				ipAddressDefaultGateway.IPAddress	= null;
			}

			UpdateCustomIPAddressEnabling();

			bool					customDNS = fixedIP.IsCustomizedDNS;
			radioButtonAutomaticDNS.Checked	=  !customDNS;
			radioButtonCustomDNS.Checked		= customDNS;
			dnsServersSelectedOnce = customDNS;

			if (customDNS)
			{
				ipAddressPreferedDNSServer.IPAddress	= fixedIP.PrimaryDNSServer;
				ipAddressAlternateDNSServer.IPAddress	= fixedIP.SecondaryDNSServer;
			}
			else
			{
				ipAddressPreferedDNSServer.IPAddress	= null;
				ipAddressAlternateDNSServer.IPAddress	= null;
			}

			// If a custom IP was loaded with automatic DNS, this switches DNS to custom; its
			// handler is suppressed here, so the DNS fields stay null instead of receiving
			// defaults.
			UpdateCustomDNSEnabling();
		}

		///////////////////////////////////////////////////////////////////////////
		private void LoadDefaultsIfFirstTime(bool fixedIP, bool dnsServers)
		{
			// Each argument requests one group, and that group is filled from Defaults only if it
			// hasn't been filled on this page yet. For example, picking custom IP seeds both
			// groups, while going to automatic and back changes nothing.
			if (fixedIP && !fixedIPSelectedOnce)
			{
				ipAddressMain.IPAddress				= FixedIPConfiguration.Defaults.IPAddress;
				ipAddressSubnetMask.IPAddress		= FixedIPConfiguration.Defaults.SubnetMask;
				ipAddressDefaultGateway.IPAddress	= FixedIPConfiguration.Defaults.DefaultGateway;
				fixedIPSelectedOnce = true;
			}
						
			if (dnsServers && !dnsServersSelectedOnce)
			{
				ipAddressPreferedDNSServer.IPAddress	= FixedIPConfiguration.Defaults.PrimaryDNSServer;
				ipAddressAlternateDNSServer.IPAddress	= FixedIPConfiguration.Defaults.SecondaryDNSServer;
				dnsServersSelectedOnce = true;
			}		
		}

		///////////////////////////////////////////////////////////////////////////
		private void UpdateCustomDNSEnabling()
		{
			// Automatic DNS can't be chosen together with a fixed IP address.
			radioButtonAutomaticDNS.Enabled	= !radioButtonCustomIPAddress.Checked;

			if (radioButtonCustomIPAddress.Checked && !radioButtonCustomDNS.Checked)
			{
				// The forced check runs under the guard so neither DNS handler reacts, which
				// prevents re-entering this method; when the call comes from choosing custom IP,
				// the caller has already seeded the DNS defaults. The finally block restores the
				// counter even if an exception is thrown.
				++preventUpdate;
				try
				{
					radioButtonCustomDNS.Checked = true;
				}
				finally
				{
					--preventUpdate;
				}
			}

			bool custom = radioButtonCustomDNS.Checked;
			labelPreferedDNSServer.Enabled		= custom;
			ipAddressPreferedDNSServer.Enabled	= custom;
			labelAlternateDNSServer.Enabled		= custom;
			ipAddressAlternateDNSServer.Enabled	= custom;					
		}

		///////////////////////////////////////////////////////////////////////////
		private void UpdateCustomIPAddressEnabling()
		{
			bool custom = radioButtonCustomIPAddress.Checked;
			labelIPAddress.Enabled				= custom;
			ipAddressMain.Enabled				= custom;
			labelSubnetMask.Enabled				= custom;
			ipAddressSubnetMask.Enabled			= custom;
			labelDefaultGateway.Enabled			= custom;
			ipAddressDefaultGateway.Enabled		= custom;					
		}

		///////////////////////////////////////////////////////////////////////////
		private bool ValidateConfiguration()
		{
			// Only groups in custom mode are checked, and the short-circuiting || stops at the
			// first control whose ValidateIPAddress returns false.
			if (radioButtonCustomIPAddress.Checked)
			{
				if (!ipAddressMain.ValidateIPAddress()			||
					!ipAddressSubnetMask.ValidateIPAddress()	||
					!ipAddressDefaultGateway.ValidateIPAddress())
				{
					return false;
				}				
			}

			if (radioButtonCustomDNS.Checked)
			{
				if (!ipAddressPreferedDNSServer.ValidateIPAddress()		||
					!ipAddressAlternateDNSServer.ValidateIPAddress())
				{
					return false;
				}							
			}

			return true;
		}

		///////////////////////////////////////////////////////////////////////////
		private void GeneralInfo_SetActive(object sender, CancelEventArgs e)
		{
			// In the designer the model isn't touched.
			if (DesignMode)
				return;

			BannerImage = configuration.BannerImage;

			// Setting Checked inside LoadConfiguration raises CheckedChanged; the guard stops
			// those events from seeding defaults or forcing DNS mid-load.
			++preventUpdate;
			try
			{
				LoadConfiguration();			
			}
			finally
			{
				--preventUpdate;
			}
		}

		///////////////////////////////////////////////////////////////////////////
		private void GeneralInfo_Leave(object sender, EventArgs e)
		{
			// Whatever the controls hold is committed when focus leaves the page, even without
			// Next.
			CommitConfiguration();
		}

		///////////////////////////////////////////////////////////////////////////
		private void GeneralInfo_WizardNext(object sender, Wizard.UI.WizardPageEventArgs e)
		{
			// Setting Cancel keeps the user on the page; the model is written only after every
			// active field passes.
			if (ValidateConfiguration())
				CommitConfiguration();
			else
				e.Cancel = true;
		}

		///////////////////////////////////////////////////////////////////////////
		private void IPAddressPage_PreActivate(object sender, CancelEventArgs e)
		{
			// Cancelling PreActivate keeps this page from being activated in either of these
			// cases.
			if (configuration.dSettings.HasGeneralFlag(GeneralFlags.ROIPAddresses) ||
				!configuration.FixedIPConfiguration.UseFixedIP)
			{
				e.Cancel = true;
			}
		}

		///////////////////////////////////////////////////////////////////////////
		private void radioButtonAutomaticIPAddress_CheckedChanged(object sender, EventArgs e)
		{	
			// Switching the selection raises this handler and the custom one, because one radio
			// unchecks the other; both update methods simply recompute the enabled state, so
			// running them twice is harmless.
			if (preventUpdate == 0)
			{
				UpdateCustomIPAddressEnabling();
				UpdateCustomDNSEnabling();
			}
		}

		///////////////////////////////////////////////////////////////////////////
		private void radioButtonCustomIPAddress_CheckedChanged(object sender, EventArgs e)
		{	
			if (preventUpdate == 0)
			{
				// Both groups are seeded because choosing a fixed IP also forces custom DNS in
				// UpdateCustomDNSEnabling.
				LoadDefaultsIfFirstTime(true, true);

				UpdateCustomIPAddressEnabling();
				UpdateCustomDNSEnabling();
			}
		}

		///////////////////////////////////////////////////////////////////////////
		private void radioButtonAutomaticDNS_CheckedChanged(object sender, EventArgs e)
		{	
			if (preventUpdate == 0)
				UpdateCustomDNSEnabling();
		}

		///////////////////////////////////////////////////////////////////////////
		private void radioButtonCustomDNS_CheckedChanged(object sender, EventArgs e)
		{	
			if (preventUpdate == 0)
			{
				// Only the DNS group is seeded; the IP fields keep their current state.
				LoadDefaultsIfFirstTime(false, true);
				UpdateCustomDNSEnabling();
			}
		}

		///////////////////////////////////////////////////////////////////////////
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// The wiring of PreActivate, SetActive, WizardNext, Leave and the CheckedChanged handlers
		/// happens here, so renaming a handler means updating it here too.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPAddressPage));
			this.radioButtonAutomaticIPAddress = new System.Windows.Forms.RadioButton();
			this.groupBoxIPAddress = new System.Windows.Forms.GroupBox();
			this.labelDefaultGateway = new System.Windows.Forms.Label();
			this.labelSubnetMask = new System.Windows.Forms.Label();
			this.labelIPAddress = new System.Windows.Forms.Label();
			this.ipAddressDefaultGateway = new BriraRa.BraveTia.Controls.IPAddressControl();
			this.ipAddressSubnetMask = new BriraRa.BraveTia.Controls.IPAddressControl();
			this.ipAddressMain = new BriraRa.BraveTia.Controls.IPAddressControl();
			this.radioButtonCustomIPAddress = new System.Windows.Forms.RadioButton();
			this.groupBoxDNSServer = new System.Windows.Forms.GroupBox();
			this.labelAlternateDNSServer = new System.Windows.Forms.Label();
			this.labelPreferedDNSServer = new System.Windows.Forms.Label();
			this.ipAddressAlternateDNSServer = new BriraRa.BraveTia.Controls.IPAddressControl();
			this.ipAddressPreferedDNSServer = new BriraRa.BraveTia.Controls.IPAddressControl();
			this.radioButtonCustomDNS = new System.Windows.Forms.RadioButton();
			this.radioButtonAutomaticDNS = new System.Windows.Forms.RadioButton();
			this.groupBoxIPAddress.SuspendLayout();
			this.groupBoxDNSServer.SuspendLayout();
			this.SuspendLayout();
			// 
			// Banner
			// 
			resources.ApplyResources(this.Banner, "Banner");
			// 
			// radioButtonAutomaticIPAddress
			// 
			resources.ApplyResources(this.radioButtonAutomaticIPAddress, "radioButtonAutomaticIPAddress");
			this.radioButtonAutomaticIPAddress.Name = "radioButtonAutomaticIPAddress";
			this.radioButtonAutomaticIPAddress.TabStop = true;
			this.radioButtonAutomaticIPAddress.UseVisualStyleBackColor = true;
			this.radioButtonAutomaticIPAddress.CheckedChanged += new System.EventHandler(this.radioButtonAutomaticIPAddress_CheckedChanged);
			// 
			// groupBoxIPAddress
			// 
			resources.ApplyResources(this.groupBoxIPAddress, "groupBoxIPAddress");
			this.groupBoxIPAddress.Controls.Add(this.labelDefaultGateway);
			this.groupBoxIPAddress.Controls.Add(this.labelSubnetMask);
			this.groupBoxIPAddress.Controls.Add(this.labelIPAddress);
			this.groupBoxIPAddress.Controls.Add(this.ipAddressDefaultGateway);
			this.groupBoxIPAddress.Controls.Add(this.ipAddressSubnetMask);
			this.groupBoxIPAddress.Controls.Add(this.ipAddressMain);
			this.groupBoxIPAddress.Controls.Add(this.radioButtonCustomIPAddress);
			this.groupBoxIPAddress.Controls.Add(this.radioButtonAutomaticIPAddress);
			this.groupBoxIPAddress.Name = "groupBoxIPAddress";
			this.groupBoxIPAddress.TabStop = false;
			// 
			// labelDefaultGateway
			// 
			resources.ApplyResources(this.labelDefaultGateway, "labelDefaultGateway");
			this.labelDefaultGateway.Name = "labelDefaultGateway";
			// 
			// labelSubnetMask
			// 
			resources.ApplyResources(this.labelSubnetMask, "labelSubnetMask");
			this.labelSubnetMask.Name = "labelSubnetMask";
			// 
			// labelIPAddress
			// 
			resources.ApplyResources(this.labelIPAddress, "labelIPAddress");
			this.labelIPAddress.Name = "labelIPAddress";
			// 
			// ipAddressDefaultGateway
			// 
			resources.ApplyResources(this.ipAddressDefaultGateway, "ipAddressDefaultGateway");
			this.ipAddressDefaultGateway.IPAddress = null;
			this.ipAddressDefaultGateway.Name = "ipAddressDefaultGateway";
			// 
			// ipAddressSubnetMask
			// 
			resources.ApplyResources(this.ipAddressSubnetMask, "ipAddressSubnetMask");
			this.ipAddressSubnetMask.IPAddress = null;
			this.ipAddressSubnetMask.Name = "ipAddressSubnetMask";
			// 
			// ipAddressMain
			// 
			resources.ApplyResources(this.ipAddressMain, "ipAddressMain");
			this.ipAddressMain.IPAddress = null;
			this.ipAddressMain.Name = "ipAddressMain";
			// 
			// radioButtonCustomIPAddress
			// 
			resources.ApplyResources(this.radioButtonCustomIPAddress, "radioButtonCustomIPAddress");
			this.radioButtonCustomIPAddress.Name = "radioButtonCustomIPAddress";
			this.radioButtonCustomIPAddress.TabStop = true;
			this.radioButtonCustomIPAddress.UseVisualStyleBackColor = true;
			this.radioButtonCustomIPAddress.CheckedChanged += new System.EventHandler(this.radioButtonCustomIPAddress_CheckedChanged);
			// 
			// groupBoxDNSServer
			// 
			resources.ApplyResources(this.groupBoxDNSServer, "groupBoxDNSServer");
			this.groupBoxDNSServer.Controls.Add(this.labelAlternateDNSServer);
			this.groupBoxDNSServer.Controls.Add(this.labelPreferedDNSServer);
			this.groupBoxDNSServer.Controls.Add(this.ipAddressAlternateDNSServer);
			this.groupBoxDNSServer.Controls.Add(this.ipAddressPreferedDNSServer);
			this.groupBoxDNSServer.Controls.Add(this.radioButtonCustomDNS);
			this.groupBoxDNSServer.Controls.Add(this.radioButtonAutomaticDNS);
			this.groupBoxDNSServer.Name = "groupBoxDNSServer";
			this.groupBoxDNSServer.TabStop = false;
			// 
			// labelAlternateDNSServer
			// 
			resources.ApplyResources(this.labelAlternateDNSServer, "labelAlternateDNSServer");
			this.labelAlternateDNSServer.Name = "labelAlternateDNSServer";
			// 
			// labelPreferedDNSServer
			// 
			resources.ApplyResources(this.labelPreferedDNSServer, "labelPreferedDNSServer");
			this.labelPreferedDNSServer.Name = "labelPreferedDNSServer";
			// 
			// ipAddressAlternateDNSServer
			// 
			resources.ApplyResources(this.ipAddressAlternateDNSServer, "ipAddressAlternateDNSServer");
			this.ipAddressAlternateDNSServer.IPAddress = null;
			this.ipAddressAlternateDNSServer.Name = "ipAddressAlternateDNSServer";
			// 
			// ipAddressPreferedDNSServer
			// 
			resources.ApplyResources(this.ipAddressPreferedDNSServer, "ipAddressPreferedDNSServer");
			this.ipAddressPreferedDNSServer.IPAddress = null;
			this.ipAddressPreferedDNSServer.Name = "ipAddressPreferedDNSServer";
			// 
			// radioButtonCustomDNS
			// 
			resources.ApplyResources(this.radioButtonCustomDNS, "radioButtonCustomDNS");
			this.radioButtonCustomDNS.Name = "radioButtonCustomDNS";
			this.radioButtonCustomDNS.TabStop = true;
			this.radioButtonCustomDNS.UseVisualStyleBackColor = true;
			this.radioButtonCustomDNS.CheckedChanged += new System.EventHandler(this.radioButtonCustomDNS_CheckedChanged);
			// 
			// radioButtonAutomaticDNS
			// 
			resources.ApplyResources(this.radioButtonAutomaticDNS, "radioButtonAutomaticDNS");
			this.radioButtonAutomaticDNS.Name = "radioButtonAutomaticDNS";
			this.radioButtonAutomaticDNS.TabStop = true;
			this.radioButtonAutomaticDNS.UseVisualStyleBackColor = true;
			this.radioButtonAutomaticDNS.CheckedChanged += new System.EventHandler(this.radioButtonAutomaticDNS_CheckedChanged);
			// 
			// IPAddressPage
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.groupBoxDNSServer);
			this.Controls.Add(this.groupBoxIPAddress);
			this.Name = "IPAddressPage";
			this.PreActivate += new System.ComponentModel.CancelEventHandler(this.IPAddressPage_PreActivate);
			this.SetActive += new System.ComponentModel.CancelEventHandler(this.GeneralInfo_SetActive);
			this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.GeneralInfo_WizardNext);
			this.Leave += new System.EventHandler(this.GeneralInfo_Leave);
			this.Controls.SetChildIndex(this.Banner, 0);
			this.Controls.SetChildIndex(this.groupBoxIPAddress, 0);
			this.Controls.SetChildIndex(this.groupBoxDNSServer, 0);
			this.groupBoxIPAddress.ResumeLayout(false);
			this.groupBoxIPAddress.PerformLayout();
			this.groupBoxDNSServer.ResumeLayout(false);
			this.groupBoxDNSServer.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
