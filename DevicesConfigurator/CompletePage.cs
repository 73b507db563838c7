/*
 * Ends the wizard by showing a completion message with the device serial filled in and leaving
 * only the Finish button active. It also offers a link to the main website and a link that starts
 * the wizard over. The constructor saves the designer-set label text as a format template, and
 * each activation formats from that template. Starting over clears the serial and jumps back to
 * page 0 of the shared configuration.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Wizard.UI;

using BriraRa.Common;
using BriraRa.Common.WinForms;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Configuration;

namespace BriraRa.DevicesConfigurator
{
	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Summary description for CompletePage.
	/// </summary>
	public class CompletePage : ExternalWizardPage
	{
		private readonly DeviceConfiguration	configuration;
		private readonly string					_completionText;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label completionLabel;
		private LinkLabelWithMnemonic linkLabelWebSite;
		private LinkLabelWithMnemonic linkLabelCreateAnotherFile;

		///////////////////////////////////////////////////////////////////////////
		public CompletePage(IWizardConfigurationModel model)				
		{
			configuration = model.Configuration;
			InitializeComponent();

			// This must run after InitializeComponent, because the label text comes from resources
			// there; keeping the untouched template means a second activation doesn't format text
			// that was already formatted.
			_completionText = completionLabel.Text;
		}

		///////////////////////////////////////////////////////////////////////////
		private void CompletePage_SetActive(object sender, CancelEventArgs e)
		{
			linkLabelWebSite.Text = BriraRaHelper.MainSiteDisplayAddress;
			SetWizardButtons(WizardButtons.Finish);
			// With a template such as "Serial {0}" and Serial 1234, the label reads "Serial 1234".
			completionLabel.Text = String.Format(_completionText, configuration.Serial);

			// The as-cast yields null when AcceptButton is unset or isn't a Control, and focus is
			// then left alone.
			if (ParentForm.AcceptButton as Control != null)
				(ParentForm.AcceptButton as Control).Focus();
		}

		///////////////////////////////////////////////////////////////////////////
		private void CompletePage_WizardBack(object sender, Wizard.UI.WizardPageEventArgs e)
		{
		}

		///////////////////////////////////////////////////////////////////////////
		private void linkLabelWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			BriraRaHelper.BrowseMainWebSite();
			linkLabelWebSite.LinkVisited = true;
		}

		///////////////////////////////////////////////////////////////////////////
		private void linkLabelCreateAnotherFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Serial is reset to 0 before returning, so the next pass doesn't show the previous
			// serial; the configuration object itself stays shared.
			configuration.Serial = 0;
			GetWizard().SetActivePage(0);
		}

		///////////////////////////////////////////////////////////////////////////
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompletePage));
			this.titleLabel = new System.Windows.Forms.Label();
			this.completionLabel = new System.Windows.Forms.Label();
			this.linkLabelWebSite = new LinkLabelWithMnemonic();
			this.linkLabelCreateAnotherFile = new LinkLabelWithMnemonic();
			this.SuspendLayout();
			// 
			// Sidebar
			// 
			this.Sidebar.BackgroundImage = BriraRa.BraveTia.Configurator.TelveTiaResources.Boule_310;
			resources.ApplyResources(this.Sidebar, "Sidebar");
			// 
			// titleLabel
			// 
			resources.ApplyResources(this.titleLabel, "titleLabel");
			this.titleLabel.Name = "titleLabel";
			// 
			// completionLabel
			// 
			resources.ApplyResources(this.completionLabel, "completionLabel");
			this.completionLabel.Name = "completionLabel";
			// 
			// linkLabelWebSite
			// 
			resources.ApplyResources(this.linkLabelWebSite, "linkLabelWebSite");
			this.linkLabelWebSite.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelWebSite.Name = "linkLabelWebSite";
			this.linkLabelWebSite.TabStop = true;
			this.linkLabelWebSite.UseCompatibleTextRendering = true;
			this.linkLabelWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWebSite_LinkClicked);
			// 
			// linkLabelCreateAnotherFile
			// 
			resources.ApplyResources(this.linkLabelCreateAnotherFile, "linkLabelCreateAnotherFile");
			this.linkLabelCreateAnotherFile.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelCreateAnotherFile.Name = "linkLabelCreateAnotherFile";
			this.linkLabelCreateAnotherFile.TabStop = true;
			this.linkLabelCreateAnotherFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreateAnotherFile_LinkClicked);
			// 
			// CompletePage
			// 
			this.Controls.Add(this.linkLabelCreateAnotherFile);
			this.Controls.Add(this.linkLabelWebSite);
			this.Controls.Add(this.completionLabel);
			this.Controls.Add(this.titleLabel);
			this.Name = "CompletePage";
			resources.ApplyResources(this, "$this");
			this.SetActive += new System.ComponentModel.CancelEventHandler(this.CompletePage_SetActive);
			this.WizardBack += new Wizard.UI.WizardPageEventHandler(this.CompletePage_WizardBack);
			this.Controls.SetChildIndex(this.Sidebar, 0);
			this.Controls.SetChildIndex(this.titleLabel, 0);
			this.Controls.SetChildIndex(this.completionLabel, 0);
			this.Controls.SetChildIndex(this.linkLabelWebSite, 0);
			this.Controls.SetChildIndex(this.linkLabelCreateAnotherFile, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
