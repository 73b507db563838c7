/*
 * These tests drive the device-configuration wizard end to end through WizardDriver, which runs
 * the wizard, records each dialog it shows in Messages and answers each one with a supplied
 * callback. Files are made with WizardDriver.Create in a fresh folder and read back with
 * WizardDriver.Load, so each test checks both what the pages show and what ends up on disk. The
 * tests cover creating, reopening, templating, password checks, validation modes, name rejection
 * and report options. Only the validation-mode test changes global settings, and it restores them
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BriraRa.BraveTia;
using BriraRa.BraveTia.Configurator;
using BriraRa.DevicesConfigurator;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using Xunit;

namespace BriraRa.Tests.Wizard
{
    public class WizardMainPathTests
    {
        /// <summary>
        /// Each row pairs a product with the page sequence it is expected to show; for example,
        /// EE400 goes through three pages, ending at SelectFolder.
        /// </summary>
        [Theory]
        [InlineData(ProductId.EE400, 150123, "GeneralInfo ReportOptionsPage SelectFolder")]
        [InlineData(ProductId.PressureMaid, 154123, "GeneralInfo LCDSetup HardwareIO AlarmsPage Communication SelectFolder")]
        public void ANewConfigurationGoesThroughItsProductsPagesAndIsSavedInTheChosenFolder(ProductId product, int serial, string pages)
        {
            string folder = WizardDriver.NewFolder();
            var shown = new List<string>();

            // The callback records the type name of every page shown, so the whole order can be
            // compared as one space-joined string.
            string fileName = WizardDriver.Create(product, serial, "North", folder, page => shown.Add(page.GetType().Name));

            Assert.Equal(pages, string.Join(" ", shown));
            DeviceConfiguration saved = WizardDriver.Load(fileName);
            Assert.Equal(product, saved.ProductId);
            Assert.Equal(serial, saved.Serial);
            Assert.Equal("North", saved.DeviceName);
        }

        [Fact]
        public void AnOpenedFileShowsItsValuesAndSavesItsChanges()
        {
            string folder = WizardDriver.NewFolder();
            string fileName = WizardDriver.Create(ProductId.EE400, 150123, "North", folder);

            // Answering "Yes" to every dialog accepts the overwrite prompt that saving onto the
            // existing file raises, and the last message is then checked for it.
            using (var driver = new WizardDriver(fileName, form => "Yes"))
            {
                driver.WaitFor<GeneralInfo>();
                Assert.Equal("North", driver.Get<TextBox>("textBoxDeviceName").Text);
                driver.Get<TextBox>("textBoxDeviceName").Text = "South";
                driver.NextUpTo<CompletePage>(folder);
                Assert.Contains("already exists", driver.Messages.Last());
            }

            Assert.Equal("South", WizardDriver.Load(fileName).DeviceName);
        }

        [Fact]
        public void AFileUsedAsATemplateGivesANewFileWithItsValues()
        {
            string folder = WizardDriver.NewFolder();
            // The template is saved with the AC adapter option checked, a non-default value whose
            // copying can be observed.
            string template = WizardDriver.Create(ProductId.EE400, 150123, "North", folder, page =>
            {
                if (page is GeneralInfo)
                    WizardDriver.Find<RadioButton>(page, "radioButtonACAdapter").Checked = true;
            });

            // Each dialog answer chooses the template file, which is how the create-from-existing
            // link gets its source.
            using (var driver = new WizardDriver(null, form => WizardDriver.Choose(form, template)))
            {
                driver.Follow("linkLabelCreateFromExistingFile");
                driver.WaitFor<DeviceIdentification>();
                // The serial starts at zero rather than the template's, so a new one has to be
                // entered before moving on.
                Assert.Equal(0, driver.Get<NumericUpDown>("numericUpDownSerial").Value);
                driver.Get<NumericUpDown>("numericUpDownSerial").Value = 150124;
                driver.Next();
                Assert.True(driver.Get<RadioButton>("radioButtonACAdapter").Checked);
                driver.NextUpTo<CompletePage>(folder);
            }

            DeviceConfiguration created = WizardDriver.Load(Path.Combine(folder, "EE150124.mlcfg"));
            Assert.Equal(PowerSources.ACAdaptor, created.SelectedProduct.SelectedPowerSource);
            // The template file itself keeps its original serial.
            Assert.Equal(150123, WizardDriver.Load(template).Serial);
        }

        [Fact]
        public void APasswordProtectedFileOpensOnlyWithItsPassword()
        {
            string fileName = WizardDriver.Create(ProductId.PressureMaid, 154123, "North", WizardDriver.NewFolder(), WizardDriver.Password("12341"));

            string password = "11111";
            // The lambda reads the captured password when a form appears, so reassigning the
            // variable below changes what the second driver types.
            Func<Form, string> answer = form =>
            {
                if (form is FormCheckPassword)
                    WizardDriver.Find<TextBox>(form, "textBoxPassword").Text = password;
                return "OK";
            };
            using (var driver = new WizardDriver(fileName, answer))
            {
                // With the wrong password, the test waits for two messages, expects the first to
                // be the password form, and expects the wizard to stay on WelcomePage.
                driver.PumpUntil(() => driver.Messages.Count == 2);
                Assert.Equal("FormCheckPassword", driver.Messages[0]);
                Assert.IsType<WelcomePage>(driver.Page);
            }
            password = "12341";
            using (var driver = new WizardDriver(fileName, answer))
            {
                driver.WaitFor<GeneralInfo>();
                Assert.Equal("North", driver.Get<TextBox>("textBoxDeviceName").Text);
            }
        }

        [Theory]
        [InlineData(DeviceConfigurationValidationMode.Default, false)]
        [InlineData(DeviceConfigurationValidationMode.Confirm, true)]
        public void AFileWithAnUnknownBlockIsRefusedOrOpenedAsTheValidationModeSays(DeviceConfigurationValidationMode mode, bool opened)
        {
            string fileName = WizardDriver.Create(ProductId.EE400, 150123, "North", WizardDriver.NewFolder());
            // Six extra bytes are appended after the saved content, so the file no longer ends
            // where the writer left it.
            File.WriteAllBytes(fileName, File.ReadAllBytes(fileName).Concat(new byte[] { 0x40, 0x00, 0x06, 0x00, 1, 2 }).ToArray());
            // ValidationMode is a shared setting, so the finally block puts it back to Default for
            // other tests.
            ConfiguratorSettings.Default.ValidationMode = mode;
            try
            {
                using (var driver = new WizardDriver(fileName, form => opened ? "No" : "OK"))
                {
                    // Because && binds tighter than ||, this stops when GeneralInfo appears, or
                    // after the first message when refusal is expected.
                    driver.PumpUntil(() => driver.Page is GeneralInfo || driver.Messages.Count == 1 && !opened);

                    Assert.Single(driver.Messages);
                    Assert.Equal(opened ? typeof(GeneralInfo) : typeof(WelcomePage), driver.Page.GetType());
                }
            }
            finally
            {
                ConfiguratorSettings.Default.ValidationMode = DeviceConfigurationValidationMode.Default;
            }
        }

        [Fact]
        public void ADeviceNameGeneralInfoRefusesKeepsThePage()
        {
            using (var driver = new WizardDriver())
            {
                driver.Identify(ProductId.EE400, 150123);
                // A name containing '#' is expected to be rejected, with the message naming that
                // character.
                driver.Get<TextBox>("textBoxDeviceName").Text = "North#1";

                driver.Next();

                Assert.Contains("#", driver.Messages.Single());
                Assert.IsType<GeneralInfo>(driver.Page);
            }
        }

        [Fact]
        public void TheReportOptionsAreSaved()
        {
            string fileName = WizardDriver.Create(ProductId.EE400, 150123, "North", WizardDriver.NewFolder(), page =>
            {
                if (!(page is ReportOptionsPage)) return;
                var picker = WizardDriver.Find<DateTimePicker>(page, "dateTimePickerMinimumEventDuration");
                picker.Focus();
                // A time of 0:02:30 is 150 seconds, which is the value expected in
                // minEventDurationInReports.
                picker.Value = new DateTime(2000, 1, 1, 0, 2, 30);
            });

            Assert.Equal(150u, WizardDriver.Load(fileName).dSettings.minEventDurationInReports);
        }
    }
}
