using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BriraRa.Common.WinForms;
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.Models;
using BriraRa.BraveTia.Properties;
using BriraRa.MileTec.Client.Forms;
using BriraRa.MileTec.Client;
using BriraRa.MileTec.Client.Models;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using Wizard.UI;

namespace BriraRa.DevicesConfigurator
{
	/// <summary>
	/// Select computer folder and MileTec servers for storing settings.
	/// </summary>
	/// <seealso cref="Wizard.UI.InternalWizardPage" />
	public class SelectFolder : InternalWizardPage
	{
		/// <summary>
		/// The maximum MileTec file size is 4 MB.
		/// </summary>
		private const double maxMileTecFileSize = 4.0;
		private readonly DeviceConfiguration configuration;
		private readonly IWizardConfigurationModel model;
		private string defaultDescription;
		private int preventUpdate;

		private IContainer components;
		private Button buttonBrowse;
		private TextBox textBoxPath;
		private Label labelInstructions;
		private GroupBox groupBoxSummary;
		private Label labelFileNameValue;
		private Label labelFileNameTitle;
		private Label labelSerialNumberValue;
		private Label labelSerialNumberTitle;
		private Label labelNameValue;
		private Label labelNameTitle;
		private GroupBox groupBoxSaveOptions;
		private Panel panelInfoUsbKey;
		private Label labelInfoUsbKey;
		private PictureBox pictureBoxInfoUsbKey;
		private BrowseForFolderDialog browseForFolderDialog;
		private CheckBox checkBoxSendToMileTec;
		private CheckBox checkBoxPutOnUsbDrive;
		private Label labelLocalCopy;
		private ComboBoxUsbDrives comboBoxUsbDrives;
		private LinkLabelWithMnemonic linkLabelRefresh;
		private Label labelDriveDescription;
		private LinkLabelWithMnemonic linkLabelConnection;
		private Label labelUserValue;
		private Label labelServerName;
		private Label labelUser;

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectFolder" /> class.
		/// </summary>
		/// <param name="model">The model.</param>
		public SelectFolder(IWizardConfigurationModel model)
		{
			InitializeComponent();

			configuration = model.Configuration;
			this.model = model;
			defaultDescription = labelDriveDescription.Text;
		}

		/// <summary>
		/// Verify if the size of the file allows to send it to MileTec.
		/// </summary>
		/// <param name="fileLength">The file length.</param>
		/// <returns><c>true</c> if the file size allow to send it to MileTec; <c>false</c> otherwise.</returns>
		private bool CanSendFileToMileTec(long fileLength)
		{
			return ((double)fileLength / 1000000d) < maxMileTecFileSize;
		}

		/// <summary>
		/// Save local, server or usb file.
		/// </summary>
		/// <returns><c>true</c> to continue; <c>false</c> otherwise.</returns>
		private bool DoSaveFiles()
		{
			string fileNameOnly = configuration.GetFileName();
			string fileName = Path.Combine(textBoxPath.Text, fileNameOnly);
			string usbFileName = GetUsbFileName(fileNameOnly);

			if ((usbFileName != null) && (string.Compare(fileName, usbFileName, true) == 0))
			{
				MessageBox.Show(ParentForm, TelveTiaResources.WarningLocalFolderCannotBeTheSameAsUsbDisk,
					Application.ProductName, MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return false;
			}

			if (File.Exists(fileName) || ((usbFileName != null) && File.Exists(usbFileName)))
				if (MessageBox.Show(ParentForm, TelveTiaResources.EraseConfigurationFile,
						Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) ==
					DialogResult.No)
					return false;

			try
			{
				configuration.SaveSettings(fileName, true);
			}
			catch (UnauthorizedAccessException)
			{
				MessageBox.Show(this, TelveTiaResources.FileCreationErrorString, Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			if (usbFileName != null)
				try
				{
					File.Copy(fileName, usbFileName, true);
				}
				catch
				{
					MessageBox.Show(this, TelveTiaResources.UsbFileCreationErrorString, Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}

			if (checkBoxSendToMileTec.Checked)
				if (!DoSendToMileTec(fileNameOnly, fileName))
					return false;

			return true;
		}

		/// <summary>
		/// Send the file to MileTec API.
		/// </summary>
		/// <param name="fileNameWithoutPath">Name of the file without path.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <returns><c>true</c> to continue; <c>false</c> otherwise.</returns>
		private bool DoSendToMileTec(string fileNameWithoutPath, string fileName)
		{
			bool ok = true;
			var fileInfo = new FileInfo(fileName);
			long length = fileInfo.Length;
			string error = null;

			if (CanSendFileToMileTec(length))
			{
				byte[] bytes = GetFileData(fileName, length);

				try
				{
					if (!model.ConnectionHelper.Upload(fileNameWithoutPath, bytes))
						error = TelveTiaResources.WarningNotAuthorizedToUploadConfiguration;
				}
				catch
				{
					error = TelveTiaResources.WarningCannotSendFileToMileTec;
				}
			}
			else
			{
				error = TelveTiaResources.WarningFileTooBigForMileTec;
			}

			if (error != null)
			{
				MessageBox.Show(ParentForm, error, Application.ProductName, MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				ok = false;
			}

			return ok;
		}

		/// <summary>
		/// Get the full content of a file.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="length">The file length.</param>
		/// <returns>A byte array that contains the file content.</returns>
		private static byte[] GetFileData(string fileName, long length)
		{
			byte[] bytes;

			using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			using (var reader = new BinaryReader(fileStream))
			{
				bytes = reader.ReadBytes((int)length);
			}

			return bytes;
		}

		/// <summary>
		/// Creates a file name for using on a USB drive.
		/// </summary>
		/// <param name="fileNamePart">The file name without path.</param>
		/// <returns>The USB file name with path.</returns>
		private string GetUsbFileName(string fileNamePart)
		{
			if (checkBoxPutOnUsbDrive.Checked)
			{
				string drive = comboBoxUsbDrives.SelectedDisk;

				if (!string.IsNullOrEmpty(drive))
					return Path.Combine(drive + "\\", fileNamePart);
			}

			return null;
		}

		/// <summary>
		/// Loads values from settings.
		/// </summary>
		private void LoadFromSettings()
		{
			textBoxPath.Text = PumpCurvesManager.ConfigurationDirectory;
			labelFileNameValue.Text = configuration.GetFileName();
			labelNameValue.Text = configuration.DeviceName;
			labelSerialNumberValue.Text = configuration.ProductSerialText;
			labelSerialNumberValue.Visible = configuration.SelectedProduct.UseSerial;
			LoadUsbDrive();
			LoadMileTecControlsFromSettings();
		}

		/// <summary>
		/// Loads MileTec controls from settings.
		/// </summary>
		private void LoadMileTecControlsFromSettings()
		{
			bool canUseMileTec = configuration.SelectedProduct.SupportFeatures(DeviceFeatures.Ethernet);

			checkBoxSendToMileTec.Checked = model.IsFromMileTec && canUseMileTec;
			checkBoxSendToMileTec.Enabled = canUseMileTec;

			if (canUseMileTec)
				UpdateMileTecConnection();
		}

		/// <summary>
		/// Loads USB drive from settings.
		/// </summary>
		private void LoadUsbDrive()
		{
			bool canUseUsbDrive = configuration.SelectedProduct.SupportFeatures(DeviceFeatures.USBKey);

			if (canUseUsbDrive)
				comboBoxUsbDrives.SelectedDisk = ConfiguratorSettings.Default.LastUsbDrive;

			checkBoxPutOnUsbDrive.Checked = canUseUsbDrive && !string.IsNullOrEmpty(comboBoxUsbDrives.SelectedDisk);
			checkBoxPutOnUsbDrive.Enabled = canUseUsbDrive;

			if (canUseUsbDrive)
				UpdateDriveDescription();
		}

		/// <summary>
		/// Shows the authentification dialog.
		/// </summary>
		/// <returns><c>true</c> if the administrator is authenticated with MileTec; <c>false</c> otherwise.</returns>
		private bool SelectConnectionParameters()
		{
			using (var form = new FormUserAuthentification(model.ConnectionHelper, false))
			{
				bool result = form.ShowDialog(ParentForm) == DialogResult.OK;

				if (result)
				{
					UpdateMileTecConnection();
					UpdateMileTecEnabling();
				}

				return result;
			}
		}

		/// <summary>
		/// Updates the drive description.
		/// </summary>
		private void UpdateDriveDescription()
		{
			string description = null;

			if (checkBoxPutOnUsbDrive.Checked)
				description = comboBoxUsbDrives.SelectedDriveCaption;

			labelDriveDescription.Text = description ?? defaultDescription;
		}

		/// <summary>
		/// Updates the controls that display MileTec connection.
		/// </summary>
		private void UpdateMileTecConnection()
		{
			labelServerName.Text = model.ActualServerDisplayName;

			if (model.ConnectionInfo != null)
				labelUserValue.Text = model.ConnectionInfo.User;
		}

		/// <summary>
		/// Updates the enabling of MileTec controls.
		/// </summary>
		private void UpdateMileTecEnabling()
		{
			bool isEnabled = checkBoxSendToMileTec.Checked;

			labelServerName.Enabled = isEnabled;
			labelUser.Enabled = isEnabled;
			labelUserValue.Enabled = isEnabled;
			linkLabelConnection.Enabled = isEnabled;
		}

		/// <summary>
		/// Updates the enabling of USB controls.
		/// </summary>
		private void UpdateUsbControlsEnabling()
		{
			bool isEnabled = checkBoxPutOnUsbDrive.Checked && checkBoxPutOnUsbDrive.Enabled;

			comboBoxUsbDrives.Enabled = isEnabled;
			linkLabelRefresh.Enabled = isEnabled;
		}

		/// <summary>
		/// Validates and commits.
		/// </summary>
		/// <param name="validate">if set to <c>true</c> [validate].</param>
		/// <returns><c>true</c> to continue; <c>false</c> otherwise.</returns>
		private bool ValidateAndCommit(bool validate)
		{
			bool ok = true;

			if (validate)
			{
				ParentForm.UseWaitCursor = true;

				try
				{
					if (checkBoxSendToMileTec.Checked && !model.ConnectionValidated &&
						!model.ConnectionHelper.TryAuthenticate())
						if (!SelectConnectionParameters())
							ok = false;
				}
				finally
				{
					ParentForm.UseWaitCursor = false;
				}

				if (ok)
					ok = ValidateUnits();
			}

			if (ok)
				ConfiguratorSettings.Default.LastUsbDrive = checkBoxPutOnUsbDrive.Checked
					? comboBoxUsbDrives.SelectedDisk
					: null;

			return ok;
		}

		/// <summary>
		/// Ask to user to update the units in the configuration.
		/// </summary>
		/// <returns><c>true</c> to continue; <c>false</c> otherwise.</returns>
		private bool ValidateUnits()
		{
			bool ok = true;

			if (!configuration.UpdateUnitsOnSave.HasValue)
			{
				// Verify if the imported units are the same as the current units in configurator.
				var units = new UNITS();
				units.UpdateUnitsFrom(configuration.UnitManager);

				if (!units.Equals(configuration.dSettings.units))
				{
					DialogResult result = MessageBox.Show(ParentForm,
						TelveTiaResources.ConfirmUnitsChanges,
						Application.ProductName,
						MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Exclamation);

					switch (result)
					{
						case DialogResult.Yes:
							configuration.UpdateUnitsOnSave = true;
							break;
						case DialogResult.No:
							configuration.UpdateUnitsOnSave = false;
							break;
						case DialogResult.Cancel:
							ok = false;
							break;
					}
				}
			}

			return ok;
		}

		/// <summary>
		/// Handles the Click event of the buttonBrowse control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			using (var dialog = new BrowseForFolderDialog())
			{
				dialog.Folder = textBoxPath.Text;

				if (dialog.ShowDialog(ParentForm) == DialogResult.OK)
				{
					textBoxPath.Text = dialog.Folder;
					PumpCurvesManager.ConfigurationDirectory = dialog.Folder;
				}
			}
		}

		/// <summary>
		/// Handles the WizardNext event of the SelectFolder control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="WizardPageEventArgs" /> instance containing the event data.</param>
		private void SelectFolder_WizardNext(object sender, WizardPageEventArgs e)
		{
			if (!ValidateAndCommit(true))
			{
				e.Cancel = true;
				return;
			}

			ParentForm.UseWaitCursor = true;

			try
			{
				if (!DoSaveFiles())
					e.Cancel = true;
			}
			finally
			{
				ParentForm.UseWaitCursor = false;
			}
		}

		/// <summary>
		/// Handles the WizardBack event of the SelectFolder_WizardBack control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="WizardPageEventArgs" /> instance containing the event data.</param>
		private void SelectFolder_WizardBack(object sender, WizardPageEventArgs e)
		{
			ValidateAndCommit(false);
		}

		/// <summary>
		/// Handles the SetActive event of the SelectFolder control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="CancelEventArgs" /> instance containing the event data.</param>
		private void SelectFolder_SetActive(object sender, CancelEventArgs e)
		{
			if (DesignMode)
				return;

			BannerImage = configuration.BannerImage;

			preventUpdate++;

			try
			{
				LoadFromSettings();
				UpdateUsbControlsEnabling();
				UpdateMileTecEnabling();
			}
			finally
			{
				preventUpdate--;
			}

			buttonBrowse.Focus();
		}

		/// <summary>
		/// Handles the CheckedChanged event of the checkBoxPutOnUsbKey control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		private void checkBoxPutOnUsbKey_CheckedChanged(object sender, EventArgs e)
		{
			if (preventUpdate == 0)
			{
				if (checkBoxPutOnUsbDrive.Checked)
					comboBoxUsbDrives.RefreshDrives();

				UpdateDriveDescription();
				UpdateUsbControlsEnabling();
			}
		}

		/// <summary>
		/// Handles the LinkClicked event of the linkLabelRefresh control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs" /> instance containing the event data.</param>
		private void linkLabelRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			comboBoxUsbDrives.RefreshDrives();
			UpdateDriveDescription();
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the comboBoxUsbDrives control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		private void comboBoxUsbDrives_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateDriveDescription();
		}

		/// <summary>
		/// Handles the CheckedChanged event of the checkBoxSendToMileTec control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		private void checkBoxSendToMileTec_CheckedChanged(object sender, EventArgs e)
		{
			UpdateMileTecEnabling();
		}

		/// <summary>
		/// Handles the LinkClicked event of the linkLabelConnection control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs" /> instance containing the event data.</param>
		private void linkLabelConnection_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SelectConnectionParameters();
		}

		/// <summary>
		/// Handles the PreActivate event of the SelectFolder control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="CancelEventArgs" /> instance containing the event data.</param>
		[SuppressMessage("Microsoft.Usage", "CA2219:DoNotRaiseExceptionsInUnexpectedLocations")]
		private void SelectFolder_PreActivate(object sender, CancelEventArgs e)
		{
			if (!model.SaveConfiguration)
				e.Cancel = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(SelectFolder));
			buttonBrowse = new Button();
			textBoxPath = new TextBox();
			labelInstructions = new Label();
			groupBoxSummary = new GroupBox();
			labelFileNameValue = new Label();
			labelFileNameTitle = new Label();
			labelSerialNumberValue = new Label();
			labelSerialNumberTitle = new Label();
			labelNameValue = new Label();
			labelNameTitle = new Label();
			groupBoxSaveOptions = new GroupBox();
			labelDriveDescription = new Label();
			linkLabelConnection = new LinkLabelWithMnemonic();
			labelUserValue = new Label();
			linkLabelRefresh = new LinkLabelWithMnemonic();
			comboBoxUsbDrives = new ComboBoxUsbDrives(components);
			labelServerName = new Label();
			labelLocalCopy = new Label();
			labelUser = new Label();
			checkBoxSendToMileTec = new CheckBox();
			checkBoxPutOnUsbDrive = new CheckBox();
			panelInfoUsbKey = new Panel();
			labelInfoUsbKey = new Label();
			pictureBoxInfoUsbKey = new PictureBox();
			browseForFolderDialog = new BrowseForFolderDialog(components);
			groupBoxSummary.SuspendLayout();
			groupBoxSaveOptions.SuspendLayout();
			panelInfoUsbKey.SuspendLayout();
			((ISupportInitialize)pictureBoxInfoUsbKey).BeginInit();
			SuspendLayout();
			// 
			// Banner
			// 
			resources.ApplyResources(Banner, "Banner");
			// 
			// buttonBrowse
			// 
			resources.ApplyResources(buttonBrowse, "buttonBrowse");
			buttonBrowse.Name = "buttonBrowse";
			buttonBrowse.UseVisualStyleBackColor = true;
			buttonBrowse.Click += buttonBrowse_Click;
			// 
			// textBoxPath
			// 
			resources.ApplyResources(textBoxPath, "textBoxPath");
			textBoxPath.Name = "textBoxPath";
			textBoxPath.ReadOnly = true;
			// 
			// labelInstructions
			// 
			resources.ApplyResources(labelInstructions, "labelInstructions");
			labelInstructions.ForeColor = SystemColors.GrayText;
			labelInstructions.Name = "labelInstructions";
			// 
			// groupBoxSummary
			// 
			resources.ApplyResources(groupBoxSummary, "groupBoxSummary");
			groupBoxSummary.Controls.Add(labelFileNameValue);
			groupBoxSummary.Controls.Add(labelFileNameTitle);
			groupBoxSummary.Controls.Add(labelSerialNumberValue);
			groupBoxSummary.Controls.Add(labelSerialNumberTitle);
			groupBoxSummary.Controls.Add(labelNameValue);
			groupBoxSummary.Controls.Add(labelNameTitle);
			groupBoxSummary.Name = "groupBoxSummary";
			groupBoxSummary.TabStop = false;
			// 
			// labelFileNameValue
			// 
			resources.ApplyResources(labelFileNameValue, "labelFileNameValue");
			labelFileNameValue.Name = "labelFileNameValue";
			// 
			// labelFileNameTitle
			// 
			resources.ApplyResources(labelFileNameTitle, "labelFileNameTitle");
			labelFileNameTitle.Name = "labelFileNameTitle";
			// 
			// labelSerialNumberValue
			// 
			resources.ApplyResources(labelSerialNumberValue, "labelSerialNumberValue");
			labelSerialNumberValue.Name = "labelSerialNumberValue";
			// 
			// labelSerialNumberTitle
			// 
			resources.ApplyResources(labelSerialNumberTitle, "labelSerialNumberTitle");
			labelSerialNumberTitle.Name = "labelSerialNumberTitle";
			// 
			// labelNameValue
			// 
			resources.ApplyResources(labelNameValue, "labelNameValue");
			labelNameValue.Name = "labelNameValue";
			// 
			// labelNameTitle
			// 
			resources.ApplyResources(labelNameTitle, "labelNameTitle");
			labelNameTitle.Name = "labelNameTitle";
			// 
			// groupBoxSaveOptions
			// 
			resources.ApplyResources(groupBoxSaveOptions, "groupBoxSaveOptions");
			groupBoxSaveOptions.Controls.Add(labelDriveDescription);
			groupBoxSaveOptions.Controls.Add(linkLabelConnection);
			groupBoxSaveOptions.Controls.Add(labelUserValue);
			groupBoxSaveOptions.Controls.Add(linkLabelRefresh);
			groupBoxSaveOptions.Controls.Add(comboBoxUsbDrives);
			groupBoxSaveOptions.Controls.Add(labelServerName);
			groupBoxSaveOptions.Controls.Add(labelLocalCopy);
			groupBoxSaveOptions.Controls.Add(labelUser);
			groupBoxSaveOptions.Controls.Add(checkBoxSendToMileTec);
			groupBoxSaveOptions.Controls.Add(checkBoxPutOnUsbDrive);
			groupBoxSaveOptions.Controls.Add(panelInfoUsbKey);
			groupBoxSaveOptions.Controls.Add(textBoxPath);
			groupBoxSaveOptions.Controls.Add(buttonBrowse);
			groupBoxSaveOptions.Name = "groupBoxSaveOptions";
			groupBoxSaveOptions.TabStop = false;
			// 
			// labelDriveDescription
			// 
			resources.ApplyResources(labelDriveDescription, "labelDriveDescription");
			labelDriveDescription.ForeColor = SystemColors.GrayText;
			labelDriveDescription.Name = "labelDriveDescription";
			// 
			// linkLabelConnection
			// 
			resources.ApplyResources(linkLabelConnection, "linkLabelConnection");
			linkLabelConnection.LinkBehavior = LinkBehavior.HoverUnderline;
			linkLabelConnection.Name = "linkLabelConnection";
			linkLabelConnection.TabStop = true;
			linkLabelConnection.LinkClicked += linkLabelConnection_LinkClicked;
			// 
			// labelUserValue
			// 
			resources.ApplyResources(labelUserValue, "labelUserValue");
			labelUserValue.Name = "labelUserValue";
			// 
			// linkLabelRefresh
			// 
			resources.ApplyResources(linkLabelRefresh, "linkLabelRefresh");
			linkLabelRefresh.LinkBehavior = LinkBehavior.HoverUnderline;
			linkLabelRefresh.Name = "linkLabelRefresh";
			linkLabelRefresh.TabStop = true;
			linkLabelRefresh.LinkClicked += linkLabelRefresh_LinkClicked;
			// 
			// comboBoxUsbDrives
			// 
			resources.ApplyResources(comboBoxUsbDrives, "comboBoxUsbDrives");
			comboBoxUsbDrives.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxUsbDrives.FormattingEnabled = true;
			comboBoxUsbDrives.Name = "comboBoxUsbDrives";
			comboBoxUsbDrives.SelectedDisk = null;
			comboBoxUsbDrives.SelectedIndexChanged += comboBoxUsbDrives_SelectedIndexChanged;
			// 
			// labelServerName
			// 
			resources.ApplyResources(labelServerName, "labelServerName");
			labelServerName.Name = "labelServerName";
			// 
			// labelLocalCopy
			// 
			resources.ApplyResources(labelLocalCopy, "labelLocalCopy");
			labelLocalCopy.Name = "labelLocalCopy";
			// 
			// labelUser
			// 
			resources.ApplyResources(labelUser, "labelUser");
			labelUser.Name = "labelUser";
			// 
			// checkBoxSendToMileTec
			// 
			resources.ApplyResources(checkBoxSendToMileTec, "checkBoxSendToMileTec");
			checkBoxSendToMileTec.Name = "checkBoxSendToMileTec";
			checkBoxSendToMileTec.UseVisualStyleBackColor = true;
			checkBoxSendToMileTec.CheckedChanged += checkBoxSendToMileTec_CheckedChanged;
			// 
			// checkBoxPutOnUsbDrive
			// 
			resources.ApplyResources(checkBoxPutOnUsbDrive, "checkBoxPutOnUsbDrive");
			checkBoxPutOnUsbDrive.Name = "checkBoxPutOnUsbDrive";
			checkBoxPutOnUsbDrive.UseVisualStyleBackColor = true;
			checkBoxPutOnUsbDrive.CheckedChanged += checkBoxPutOnUsbKey_CheckedChanged;
			// 
			// panelInfoUsbKey
			// 
			resources.ApplyResources(panelInfoUsbKey, "panelInfoUsbKey");
			panelInfoUsbKey.BackColor = SystemColors.Info;
			panelInfoUsbKey.Controls.Add(labelInfoUsbKey);
			panelInfoUsbKey.Controls.Add(pictureBoxInfoUsbKey);
			panelInfoUsbKey.ForeColor = SystemColors.InfoText;
			panelInfoUsbKey.Name = "panelInfoUsbKey";
			// 
			// labelInfoUsbKey
			// 
			resources.ApplyResources(labelInfoUsbKey, "labelInfoUsbKey");
			labelInfoUsbKey.Name = "labelInfoUsbKey";
			// 
			// pictureBoxInfoUsbKey
			// 
			pictureBoxInfoUsbKey.Image = Resources.Info_48x48_72;
			resources.ApplyResources(pictureBoxInfoUsbKey, "pictureBoxInfoUsbKey");
			pictureBoxInfoUsbKey.Name = "pictureBoxInfoUsbKey";
			pictureBoxInfoUsbKey.TabStop = false;
			// 
			// browseForFolderDialog
			// 
			resources.ApplyResources(browseForFolderDialog, "browseForFolderDialog");
			// 
			// SelectFolder
			// 
			Controls.Add(groupBoxSaveOptions);
			Controls.Add(groupBoxSummary);
			Controls.Add(labelInstructions);
			Name = "SelectFolder";
			resources.ApplyResources(this, "$this");
			PreActivate += SelectFolder_PreActivate;
			SetActive += SelectFolder_SetActive;
			WizardNext += SelectFolder_WizardNext;
			WizardBack += SelectFolder_WizardBack;
			Controls.SetChildIndex(labelInstructions, 0);
			Controls.SetChildIndex(Banner, 0);
			Controls.SetChildIndex(groupBoxSummary, 0);
			Controls.SetChildIndex(groupBoxSaveOptions, 0);
			groupBoxSummary.ResumeLayout(false);
			groupBoxSummary.PerformLayout();
			groupBoxSaveOptions.ResumeLayout(false);
			groupBoxSaveOptions.PerformLayout();
			panelInfoUsbKey.ResumeLayout(false);
			((ISupportInitialize)pictureBoxInfoUsbKey).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
