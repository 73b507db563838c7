/*
 * Lets the user pick a device model from an icon list and enter its serial number, and then builds
 * the rest of the wizard to match what that device supports. The list is filled once at
 * construction, while the selection and serial are reloaded from the shared configuration each
 * time the page becomes active. Changes the user makes in the list are written back to the
 * configuration and to persisted settings, but programmatic selection is shielded by the
 * preventUpdate counter. On Next the serial is validated, possibly with dialogs and a web check,
 * before the pages after this one are rebuilt from the selected product's features.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using BriraRa.Common;
using BriraRa.Common.Commands;
using BriraRa.Common.Context;
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.Configurator.Alarms;
using BriraRa.BraveTia.Configurator.VolumetricFlow;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using Wizard.UI;
using BriraRa.Common.WinForms;

namespace BriraRa.DevicesConfigurator
{
    public partial class DeviceIdentification : InternalWizardPage
    {
        /// <summary>
        /// Taken from model.Configuration in the constructor, so both fields refer to the same
        /// shared configuration that later pages read.
        /// </summary>
        private readonly DeviceConfiguration configuration;
        private readonly IWizardConfigurationModel model;
        /// <summary>
        /// Nesting counter rather than a flag: SetActive raises it to 1 and the SelectProduct call
        /// inside LoadFromSettings raises it to 2, then back to 1 and 0, so SelectedIndexChanged
        /// ignores every selection made by code along that path.
        /// </summary>
        private int preventUpdate;

        public DeviceIdentification(IWizardConfigurationModel model)
        {
            this.InitializeComponent();
            this.configuration = model.Configuration;
            this.model = model;

            this.labelSerial.Text = string.Empty;

            // Only the list contents are built here; which item is selected is decided later in
            // LoadFromSettings when the page is activated.
            this.LoadItems();
        }

        private void AddRemainingPages(WizardSheet wizard)
        {
            // Pages from position 7 onward are removed before re-adding, so pressing Next again
            // after changing the product replaces the tail of the wizard instead of appending a
            // second copy.
            wizard.RemovePagesFrom(7);

            var item = configuration.SelectedProduct;

            // A lift-station product gets the lift-station pages and never the electricity page,
            // because the current/voltage check is in the else branch.
            if (item.SupportFeatures(DeviceFeatures.LiftStationFlow))
            {
                wizard.AddPage(() => new LiftStationMainPage(this.model));
                wizard.AddPage(() => new WattNodeSetup(this.model));
            }
            else if (item.SupportFeatures(DeviceFeatures.CurrentOrVoltageInputs))
            {
                wizard.AddPage(() => new ElectricityPage(this.model));
            }

            // The IO page is also added for any product when the Technician command group is
            // enabled.
            if (item.SupportFeatures(DeviceFeatures.ConfigurableIO) || IsCommandEnabled(CommandGroups.Technician))
            {
                wizard.AddPage(() => new HardwareIO(this.model));
            }

            if (item.SupportFeatures(DeviceFeatures.OpenChannelFlow))
            {
                wizard.AddPage(() => new LevelSetup(this.model));
                wizard.AddPage(() => new BriraRa.BraveTia.Configurator.OpenChannelFlow.LevelInputFlowComputation(this.model));
            }

            if (item.SupportFeatures(DeviceFeatures.LiftStationFlow))
            {
                wizard.AddPage(() => new CombinationsFlowsPage(this.model));
            }

            if (item.SupportFeatures(DeviceFeatures.PumpCurves))
            {
                wizard.AddPage(() => new PumpCurveSelection(this.model));
            }

            // Lift-station products share the three well pages with volumetric-flow products but
            // do not get the advanced technician page below.
            if (item.SupportFeatures(DeviceFeatures.VolumetricFlow) || item.SupportFeatures(DeviceFeatures.LiftStationFlow))
            {
                wizard.AddPage(() => new WellDimensionsPage(this.model));
                wizard.AddPage(() => new WellVolumeFormulaPage(this.model));
                wizard.AddPage(() => new OperatingModeLevels(this.model));
            }

            if (item.SupportFeatures(DeviceFeatures.VolumetricFlow))
            {
             wizard.AddPage(() => new AdvancedTechnicianOptionsPage(this.model));
            }
            if (item.SupportPowerSources(Project.Configuration.PowerSources.ExternalBattery))
            {
                wizard.AddPage(() => new ExternalBatterySetup(this.model));
            }

            if (item.SupportFeatures(DeviceFeatures.ConfigurableAlarms))
            {
                wizard.AddPage(() => new AlarmsPage(this.model));
            }

            if (item.SupportFeatures(DeviceFeatures.Ethernet))
            {
                wizard.AddPage(() => new Communication(this.model));
              wizard.AddPage(() => new IPAddressPage(this.model));
            }

            // These three pages are appended whatever the product supports, so the wizard always
            // ends with report options, folder selection and the completion page.
            wizard.AddPage(() => new ReportOptionsPage(this.model));
            wizard.AddPage(() => new SelectFolder(this.model));
            wizard.AddPage(() => new CompletePage(this.model));
        }

        /// <summary>
        /// If the StreamReader constructor throws, the stream it was given is disposed before the
        /// exception is rethrown; on success the reader owns the stream and disposing the reader
        /// closes it.
        /// </summary>
        private static StreamReader CreateReaderOrDisposeStream(Stream stream)
        {
            try
            {
                return new StreamReader(stream);
            }
            catch
            {
                stream.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Enables or disables controls so that the user can only do sensible actions.
        /// </summary>
        private void EnableControls()
        {
            // Next is offered only when exactly one product is selected; with none selected the
            // serial label and box are disabled and only Back stays available.
            bool itemSelected = this.listViewProducts.SelectedItems.Count == 1;
            bool enableNext = true;

            this.labelSerial.Enabled = itemSelected;
            this.numericUpDownSerial.Enabled = itemSelected;

            if (!itemSelected)
            {
                enableNext = false;
            }

            if (enableNext)
            {
                this.SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
            }
            else
            {
                this.SetWizardButtons(WizardButtons.Back);
            }
        }

        /// <summary>
        /// Encodes the specified serial.
        /// </summary>
        /// <param name="serial">The serial.</param>
        /// <param name="productId">The product id.</param>
        private static Guid Encode(int serial, ProductId productId)
        {
            // A new random salt per call makes each encoded Guid differ even for the same serial
            // and product.
            int salt = new Random().Next();
            // salt is promoted to long before the multiply, so the product fits without wrapping:
            // even int.MaxValue times 660246799 is about 1.4e18, below long.MaxValue.
            long val = salt * 660246799L;
            int result = salt ^ serial;
            int checksum = result ^ (int)productId ^ 1905069891;
            byte[] bytes = new byte[16];

            // The 16 Guid bytes are laid out as the 4-byte salted serial at offset 0, the 8-byte
            // long at offset 4 and the 4-byte checksum at offset 12, filling the array exactly.
            BitConverter.GetBytes(result).CopyTo(bytes, 0);
            BitConverter.GetBytes(val).CopyTo(bytes, 4);
            BitConverter.GetBytes(checksum).CopyTo(bytes, 12);

            return new Guid(bytes);
        }

        private bool IsCommandEnabled(CommandGroups commandGroup)
        {
            return FormAppBase.ApplicationContext.IsCommandEnabled(commandGroup);
        }

        private void LoadFromSettings()
        {
            // Restores the configuration's product first; when that yields no selection the
            // fallback below chooses one.
            SelectProduct(this.configuration.SelectedProduct);
            this.numericUpDownSerial.Value = this.configuration.Serial;

            bool focus = true;
            if (listViewProducts.SelectedIndices.Count == 0 && listViewProducts.Items.Count > 0)
            {
                // Falls back to the product the user last picked by hand; if that id is no longer
                // in the list nothing gets selected and the configuration is set to None.
                ProductId productId = TelveTiaSettings.Default.LastUserSelectedProductId;
                if (productId == ProductId.None)
                {
                  listViewProducts.SelectedIndices.Add(0);
                  listViewProducts.Focus();
                  focus = false;
                }
                else
                {
                  SelectItemWithProductId(productId);
                }

                // Called directly because preventUpdate is raised during activation, so the
                // SelectedIndexChanged handler did not push the fallback selection into the
                // configuration.
                UpdateSelectedProductFromUI();
            }

            // Focus goes to the serial box with its text selected, except when the first list item
            // was picked as a default, where the list keeps focus.
            if (focus)
            {
                this.numericUpDownSerial.Focus();
                this.numericUpDownSerial.Select(0, this.numericUpDownSerial.Text.Length);
            }
        }

        private void LoadItems()
        {
            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(64, 64);
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            this.listViewProducts.LargeImageList = imageList;

            int imageIndex = 0;
            // Products are shown sorted by name, and unsupported ones appear only when the
            // Prototype command group is enabled.
            foreach (AbstractDevicesFeatures item in ProductsFeaturesList.All.OrderBy(x => x.ProductName))
            {
                if (item.OfficiallySupported
                    || IsCommandEnabled(CommandGroups.Prototype))
                {
                    var listViewItem = new ListViewItem();
                    listViewItem.Tag = item;
                    listViewItem.Text = item.ProductName;

                    // imageIndex advances only when an image is added, so indices follow
                    // image-list positions: for A (no image), B and C (both with images), B gets 0
                    // and C gets 1, while A keeps the ListViewItem default.
                    if (item.Image != null)
                    {
                        listViewItem.ImageIndex = imageIndex;
                        imageList.Images.Add(item.Image);
                        imageIndex++;
                    }

                    this.listViewProducts.Items.Add(listViewItem);
                }
            }
        }

        private void SelectItemWithProductId(ProductId productId)
        {
            // Selects only the first item with a matching id; when none matches, the current
            // selection is left as it is.
            foreach (ListViewItem item in this.listViewProducts.Items)
            {
                if (((AbstractDevicesFeatures)item.Tag).ProductId == productId)
                {
                    this.listViewProducts.SelectedIndices.Add(item.Index);
                    break;
                }
            }
        }

        private void SelectProduct(AbstractDevicesFeatures product)
        {
            ++this.preventUpdate;
            try
            {
                // Clearing first means a null product, or one missing from the list, leaves
                // nothing selected.
                this.listViewProducts.SelectedIndices.Clear();

                if (product != null)
                {
                    this.SelectItemWithProductId(product.ProductId);
                }

                this.UpdateControlsForProduct(product);
            }
            finally
            {
                --this.preventUpdate;
            }
        }

        private void UpdateControlsForProduct(AbstractDevicesFeatures product)
        {
            if (product != null)
            {
                this.labelSerial.Text = product.SerialPrefix;
                this.BannerImage = this.configuration.BannerImage;
            }
            else
            {
                this.labelSerial.Text = string.Empty;
                this.BannerImage = null;
            }

            bool visible;
            // The serial box, the find-serial link and both serial labels are shown only when a
            // product is selected and that product uses a serial.
            this.numericUpDownSerial.Visible = visible = this.linkLabelFindSerialNumber.Visible = product != null ? product.UseSerial : false;
            this.labelSerialNumber.Visible = this.labelSerial.Visible = visible;
        }

        private void UpdateSelectedProductFromUI()
        {
            this.EnableControls();

            if (this.listViewProducts.SelectedItems.Count == 1)
            {
                var selectedItem = this.listViewProducts.SelectedItems[0].Tag as AbstractDevicesFeatures;
                // Both the configuration's selected product and the device settings' product id
                // are updated so they agree.
                this.configuration.SetSelectedProduct(selectedItem.ProductId, false);
                this.configuration.dSettings.productID = selectedItem.ProductId;
            }
            else
            {
                this.configuration.SetSelectedProduct(ProductId.None, false);
            }

            // Controls are refreshed from what the configuration now reports rather than from the
            // list item directly.
            this.UpdateControlsForProduct(this.configuration.SelectedProduct);
        }

        private bool ValidateControls()
        {
            bool result = true;

            if (this.listViewProducts.SelectedIndices.Count != 1)
            {
                this.listViewProducts.Focus();
            }
            else if (this.configuration.SelectedProduct.UseSerial)
            {
                int serial = (int)this.numericUpDownSerial.Value;
                if (!this.ValidateSerial(serial, this.configuration.SelectedProduct.ProductId))
                {
                    this.numericUpDownSerial.Focus();
                    this.numericUpDownSerial.Select(0, this.numericUpDownSerial.Text.Length);
                    result = false;
                }
            }

            return result;
        }

        private bool ValidateSerial(int serial, ProductId productId)
        {
            bool serialValid = SerialNumberHelper.IsValidProductSerialNumber(productId, serial);
            string message = null;
            MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;
            MessageBoxIcon messageBoxIcon = MessageBoxIcon.Warning;
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
            bool showResult = false;

            // A dialog is shown only when serialValid ends up false, so a serial in the user range
            // that also passes the product check is accepted silently, while one that fails asks
            // Yes/No with No as default.
            if (SerialNumberHelper.IsInUserSerialRange(serial))
            {
                message = TelveTiaResources.ConfirmLowSerialNumber;
                messageBoxButtons = MessageBoxButtons.YesNo;
                messageBoxIcon = MessageBoxIcon.Information;
                defaultButton = MessageBoxDefaultButton.Button2;
                showResult = true;
            }
            else if (serialValid)
            {
                // The web check runs only for valid serials while the Prototype group is enabled;
                // any exception from it, including network errors, counts as not validated and
                // leads to a Yes/No prompt.
                if (IsCommandEnabled(CommandGroups.Prototype))
                {
                    try
                    {
                        serialValid = this.ValidateSerialOnWebServer(serial, productId);
                    }
                    catch
                    {
                        serialValid = false;
                    }

                    if (!serialValid)
                    {
                        message = TelveTiaResources.ConfirmSerialNotValidatedRemotly;
                        messageBoxButtons = MessageBoxButtons.YesNo;
                        showResult = true;
                    }
                }
            }
            else
            {
                // With NorveFen enabled an invalid serial can be forced through by answering Yes;
                // otherwise the OK-only warning leaves showResult false, so the serial is always
                // rejected.
                if (IsCommandEnabled(CommandGroups.NorveFen))
                {
                    message = TelveTiaResources.ConfirmInvalidSerialNumber;
                    messageBoxButtons = MessageBoxButtons.YesNo;
                    messageBoxIcon = MessageBoxIcon.Error;
                    defaultButton = MessageBoxDefaultButton.Button2;
                    showResult = true;
                }
                else
                {
                    message = TelveTiaResources.InvalidSerialNumber;
                }
            }

            if (!serialValid)
            {
                DialogResult result = MessageBox.Show(ParentForm, message, Application.ProductName, messageBoxButtons, messageBoxIcon, defaultButton);

                // Only Yes on a Yes/No prompt accepts the serial; any other answer rejects it and
                // returns focus to the serial box.
                if (showResult && result == DialogResult.Yes)
                {
                    serialValid = true;
                }
                else
                {
                    this.numericUpDownSerial.Focus();
                }
            }

            return serialValid;
        }

        private bool ValidateSerialOnWebServer(int serial, ProductId productId)
        {
            bool result = false;

            Guid encoded = DeviceIdentification.Encode(serial, productId);
            var validatedUrl = new Uri(BriraRaHelper.MileTecUri, "Devices/ValidateDevice");
            WebRequest request = WebRequest.Create(validatedUrl);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";

            // The body is a single form field whose value is the Guid in its default hyphenated
            // text form.
            StringBuilder builder = new StringBuilder();
            builder.Append("encodedInfo=");
            builder.Append(encoded);
            byte[] byteArray = Encoding.UTF8.GetBytes(builder.ToString());

            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(byteArray, 0, byteArray.Length);
            }

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                // True only when the status description is "OK" and the whole response body is
                // exactly "Valid"; anything else returns false.
                if (response.StatusDescription == "OK")
                {
                    using (StreamReader reader = CreateReaderOrDisposeStream(response.GetResponseStream()))
                    {
                        if (reader.ReadToEnd() == "Valid")
                        {
                            result = true;
                        }
                    }
                }
            }

            return result;
        }

        private void UserNamePage_SetActive(object sender, CancelEventArgs e)
        {
            ++this.preventUpdate;
            try
            {
                // Runs under the counter so selections made while reloading do not overwrite the
                // last-user-selected product setting.
                this.LoadFromSettings();
                this.EnableControls();
            }
            finally
            {
                --this.preventUpdate;
            }
        }

        private void UserNamePage_WizardNext(object sender, WizardPageEventArgs e)
        {
            if (!this.ValidateControls())
            {
                // Cancelling keeps the wizard on this page; the remaining pages are rebuilt only
                // after validation passes.
                e.Cancel = true;
                return;
            }

            this.AddRemainingPages(this.GetWizard());
        }

        private void UserDetails_Leave(object sender, EventArgs e)
        {
            // When no product is selected or it does not use a serial, 1 is stored instead of the
            // box value.
            this.configuration.Serial = this.configuration.SelectedProduct != null && this.configuration.SelectedProduct.UseSerial ? (int)this.numericUpDownSerial.Value : 1;
        }

        private void listViewProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only selections made by the user reach here with the counter at 0; clearing the
            // selection stores ProductId.None as the last choice.
            if (this.preventUpdate == 0)
            {
                this.UpdateSelectedProductFromUI();
                TelveTiaSettings.Default.LastUserSelectedProductId = this.configuration.SelectedProduct != null ? this.configuration.SelectedProduct.ProductId : ProductId.None;
            }
        }

        private void linkLabelFindSerialNumber_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(ParentForm, TelveTiaResources.InfoFindSerialNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void DeviceIdentification_PreActivate(object sender, CancelEventArgs e)
        {
            // On a skip request the following pages are built as if Next had been pressed, the
            // flag is reset so the skip happens only once, and activation of this page is
            // cancelled.
            if (this.model.SkipDeviceIdentification)
            {
                // Falls back to the sender when GetWizard returns null, which can happen before
                // the page is attached to a wizard.
                var wizard = this.GetWizard() ?? sender as WizardSheet;
                this.AddRemainingPages(wizard);
                wizard.SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
                this.model.SkipDeviceIdentification = false;
                e.Cancel = true;
            }
        }
    }
}
