/*
 * Backs a wizard page that edits a device configuration's language, time zone, backlight
 * brightness, backlight-off and LCD-off delays, and an optional password. SetActive loads values
 * from the shared DeviceConfiguration into the controls. Leave writes everything but the password
 * back. WizardNext validates the time zone and password, then saves the password. The
 * preventUpdate counter mutes the change handlers while code moves selections itself, so the two
 * delay combos correct each other only after user edits and the backlight delay stays at or below
 * the LCD delay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using BriraRa.BraveTia.Configurator;

namespace BriraRa.DevicesConfigurator
{
    /// <summary>
    /// Class that reperesents in the Wizard mode the LCD and Back light features 
    /// </summary>
    public class LCDSetup : Wizard.UI.InternalWizardPage
    {
        /// <summary>
        /// Pairs a DeviceLanguage with its display text. ToString returns the text so the combo
        /// shows it. The combo is Sorted, so item order follows the names, which is why
        /// SetSelectedLanguage searches by Language instead of assuming an index.
        /// </summary>
        class LanguageItem
        {
            public DeviceLanguage Language { get; set; }
            public string Name { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Taken from the wizard model and shared with it: read in SetActive, written in Leave and
        /// WizardNext.
        /// </summary>
        readonly DeviceConfiguration configuration;
        /// <summary>
        /// A non-zero value makes the SelectedIndexChanged and CheckedChanged handlers do nothing.
        /// It is a counter so nested increments, such as Reduce running inside a guarded load,
        /// unwind correctly.
        /// </summary>
        int preventUpdate;
        
        public LCDSetup(BriraRa.BraveTia.Models.IWizardConfigurationModel model)
        {
            InitializeComponent();

            this.configuration = model.Configuration;
            if (DesignMode == false)
            {
                FillLanguageCombo();
                FillTimeZoneCombo();
            }
        }

        void FillLanguageCombo()
        {
            LanguageItem[] items = new LanguageItem[] 
            {
                new LanguageItem
                {
                    Language = DeviceLanguage.English,
                    Name = TelveTiaResources.EnglishString
                },
                new LanguageItem
                {
                    Language = DeviceLanguage.French,
                    Name = TelveTiaResources.FrenchString
                }
            };
            comboBoxLanguage.Items.AddRange(items);
        }

        void FillTimeZoneCombo()
        {
            // GetSystemTimeZones returns a read-only collection, so it is copied to an array for
            // AddRange. The items stay TimeZoneInfo objects, which GetSelectedTimeZone casts back.
            var zones = TimeZoneInfo.GetSystemTimeZones();
            TimeZoneInfo[] zonesArray = new TimeZoneInfo[zones.Count];
            zones.CopyTo(zonesArray, 0);
            comboBoxTimeZone.Items.AddRange(zonesArray);
        }

        uint GetBackLightDelay()
        {
            // Parses the selected item's text as an unsigned number, so a selection must exist and
            // its resource text must be numeric.
            return Convert.ToUInt32(comboBoxBacklightDelay.SelectedItem.ToString());
        }

        uint GetLcdDelay()
        {
            return Convert.ToUInt32(comboBoxLCDDelay.SelectedItem.ToString());
        }

        DeviceLanguage GetSelectedLanguage()
        {
            // Requires a selected item; every item is a LanguageItem because FillLanguageCombo
            // adds only those.
            return (comboBoxLanguage.SelectedItem as LanguageItem).Language;
        }

        TimeZoneInfo GetSelectedTimeZone()
        {
            // Yields null when no zone is selected, the case ValidateTimeZone rejects.
            return comboBoxTimeZone.SelectedItem as TimeZoneInfo;
        }

        /// <summary>
        /// Assumes LCD items are in ascending order and steps the LCD selection forward until it
        /// reaches the backlight delay or the last item. For example, with backlight 30 and LCD
        /// items 10, 20, 60 starting at 10, the index moves to 60. The guard stops the LCD handler
        /// from pulling the backlight back down in turn.
        /// </summary>
        void IncreaseLcdDelayIfNecessary()
        {
            uint backLightDelay = GetBackLightDelay();
            preventUpdate++;
            try
            {
                for (int latestDelayIndex = comboBoxLCDDelay.Items.Count - 1;
                     comboBoxLCDDelay.SelectedIndex < latestDelayIndex &&
                             GetLcdDelay() < backLightDelay;
                     comboBoxLCDDelay.SelectedIndex++);
            }
            finally
            {
                preventUpdate--;
            }
        }

        void LoadPasswordFromSettings()
        {
            bool hasPassword = configuration.dSettings.userOptions.HasPassword;
            // Setting Checked raises CheckedChanged, which is muted during load, so enabling is
            // applied explicitly at the end.
            checkBoxPassword.Checked = hasPassword;
            if (hasPassword)
            {
                // Both boxes get the stored password, so an unchanged page passes the mismatch
                // check in ValidatePassword.
                textBoxConfirmPassword.Text = textBoxPassword.Text = configuration.dSettings.userOptions.Password;
            }
            else
            {
                textBoxPassword.Clear();
                textBoxConfirmPassword.Clear();
            }
            UpdatePasswordControlsEnabling();
        }

        void LoadFromSettings()
        {
            SetSelectedLanguage(configuration.RegionalConfiguration.CurrentLanguage);
            SetSelectedTimeZone(configuration.RegionalConfiguration.CurrentTimeZone);

            // Picks the first item not below the stored value, falling back to index 1.
            SelectItem(comboBoxBacklightPercent, configuration.dSettings.userOptions.backlightPercent, 1);            

            uint backLightDelay = configuration.dSettings.userOptions.backlightOff;
            uint lcdDelay = configuration.dSettings.userOptions.LCDOff;

            // The LCD delay is selected first because the backlight value below is derived from it
            // and then bounded by it.
            SelectItem(comboBoxLCDDelay, lcdDelay, 1);
            // Get the option for back light in all cases. For example, if the backlight delay is greater 
            // or equal to the LCD delay, the backLight feature is disabled.
            lcdDelay = GetLcdDelay();

            // uint.MaxValue is the marker that LCDSetup_Leave stores when the backlight delay is
            // not below the LCD delay, so it maps back to an equal selection here.
            if (backLightDelay == uint.MaxValue)
            {
                // Back light is not turned off automatically.
                backLightDelay = lcdDelay;
            }

            LoadPasswordFromSettings();

            // SelectItem rounds up and may exceed the LCD delay; the next call pulls it back down.
            SelectItem(comboBoxBacklightDelay, backLightDelay, 1);
            ReduceBackLightDelayIfNecessary();
        }

        void ReduceBackLightDelayIfNecessary()
        {
            uint lcdDelay = GetLcdDelay();
            // Steps the backlight selection down until it is no longer above the LCD delay. Index
            // 0 is the floor even if that item is still larger.
            while (comboBoxBacklightDelay.SelectedIndex > 0 &&
                    GetBackLightDelay() > lcdDelay)
                comboBoxBacklightDelay.SelectedIndex--;
        }

        void SavePasswordToSettings()
        {
            if (checkBoxPassword.Checked)
                configuration.dSettings.userOptions.Password = textBoxPassword.Text;
            else
                configuration.dSettings.userOptions.Password = null;
        }

        /// <summary>
        /// Assumes numeric items in ascending order and selects the first one at or above value.
        /// For example, 45 against items 30, 60, 120 selects index 1. The default applies only when
        /// the combo has no selection; on a later activation with no match, the earlier selection
        /// stays.
        /// </summary>
        void SelectItem(ComboBox combo, uint value , int defaultIndex)
        {
            for (int index = 0; index != combo.Items.Count; index++)
                if (uint.Parse(combo.Items[index].ToString()) >= value)
                {
                    combo.SelectedIndex = index;
                    break;
                }
            if (combo.SelectedIndex < 0)
                combo.SelectedIndex = defaultIndex;
        }

        void SetSelectedLanguage(DeviceLanguage deviceLanguage)
        {
            // When no item has the requested language, the current selection is left unchanged.
            for (int index = 0, count = comboBoxLanguage.Items.Count;
                     index != count;
                     index++)
            {
                var item = comboBoxLanguage.Items[index] as LanguageItem;
                if (item.Language == deviceLanguage)
                {
                    comboBoxLanguage.SelectedIndex = index;
                    break;
                }
            }
        }

        void SetSelectedTimeZone(TimeZoneInfo timeZoneInfo)
        {
            // A null zone clears the selection, so ValidateTimeZone will ask the user to choose
            // one.
            if (timeZoneInfo == null)
            {
                comboBoxTimeZone.SelectedIndex = -1;
                return;
            }

            for (int index = 0, count = comboBoxTimeZone.Items.Count; index != count; index++)
            {
                var info = comboBoxTimeZone.Items[index] as TimeZoneInfo;
                // Matches on Id because the configured zone is a different object from the system
                // list entries.
                if (info.Id == timeZoneInfo.Id)
                {
                    comboBoxTimeZone.SelectedIndex = index;
                    break;
                }
            }
        }

        void UpdatePasswordControlsEnabling()
        {
            bool enabled = checkBoxPassword.Checked;
            textBoxPassword.Enabled = enabled;
            labelConfirmPassword.Enabled = enabled;
            textBoxConfirmPassword.Enabled = enabled;
            labelPasswordInfo.Enabled = enabled;
        }

        /// <summary>
        /// Checks that the entries match before checking the format, so only one message appears.
        /// On failure with showMessage set, it clears both boxes so the user retypes both. With the
        /// box unchecked, it always passes.
        /// </summary>
        bool ValidatePassword(bool showMessage)
        {
            bool valid = true;
            if (checkBoxPassword.Checked)
            {
                string message = null;
                if (textBoxPassword.Text != textBoxConfirmPassword.Text)
                {
                    message = TelveTiaResources.PasswordMismatch;
                }
                else if (!UserOptions.IsValidPassword(textBoxPassword.Text))
                {
                    message = TelveTiaResources.InvalidPasswordFormat;
                }

                if (message != null)
                {
                    if (showMessage)
                    {
                        MessageBox.Show(
                            this.ParentForm, message, Application.ProductName, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        textBoxPassword.Clear();
                        textBoxConfirmPassword.Clear();
                        textBoxPassword.Focus();
                    }

                    valid = false;
                }
            }

            return valid;
        }
        
        /// <summary>
        /// A missing zone always blocks. An unsupported zone blocks only if the user declines the
        /// OK/Cancel prompt.
        /// </summary>
        bool ValidateTimeZone()
        {
            var zone = GetSelectedTimeZone();
            if (zone == null)
            {
                MessageBox.Show(
                    this.ParentForm,
                    TelveTiaResources.MustSelectTimeZone,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                comboBoxTimeZone.Focus();

                return false;
            }

            if (configuration.RegionalConfiguration.IsSupportedTimeZone(zone) == false)
            {
                var result = MessageBox.Show(
                    this.ParentForm,
                    TelveTiaResources.ConfirmUnsupportedTimeZone,
                    Application.ProductName,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning);
                if (result != DialogResult.OK)
                {
                    comboBoxTimeZone.Focus();
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Saves the selections on leaving the page. The password is not saved here; only
        /// WizardNext saves it after validation.
        /// </summary>
        void LCDSetup_Leave(object sender, EventArgs e)
        {
            configuration.RegionalConfiguration.CurrentLanguage = GetSelectedLanguage();
            configuration.RegionalConfiguration.CurrentTimeZone = GetSelectedTimeZone();

            // The percent text is parsed as a number and then narrowed to a byte.
            configuration.dSettings.userOptions.backlightPercent =
                (byte)Convert.ToUInt32(comboBoxBacklightPercent.SelectedItem.ToString());

            uint backLightDelay = GetBackLightDelay();
            uint lcdDelay = GetLcdDelay();
            
            // If the back light delay is greater or equal to the LCD delay, there is no need to turn off the back light when the LCD 
            // delay elapses.
            if (backLightDelay >= lcdDelay) backLightDelay = uint.MaxValue;

            // For example, with backlight 60 and LCD 60, MaxValue is stored here, and
            // LoadFromSettings turns it back into 60.
            configuration.dSettings.userOptions.backlightOff = backLightDelay;
            configuration.dSettings.userOptions.LCDOff = lcdDelay;
        }

        /// <summary>
        /// The time zone is checked first. The password is validated, and saved only if it passes,
        /// once the time zone is accepted; any failure cancels navigation.
        /// </summary>
        private void LCDSetup_WizardNext(object sender, Wizard.UI.WizardPageEventArgs e)
        {
            if (ValidateTimeZone() == false)
            {
                e.Cancel = true;
            }
            else if (ValidatePassword(true))
            {
                SavePasswordToSettings();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Loading runs under the guard so programmatic selections neither trigger the delay
        /// cross-adjustment nor clear the password boxes.
        /// </summary>
        private void LCDSetup_SetActive(object sender, CancelEventArgs e)
        {
            if (this.DesignMode) return;

            this.BannerImage = configuration.BannerImage;

            preventUpdate++;
            try
            {
                LoadFromSettings();
            }
            finally
            {
                preventUpdate--;
            }
        }

        /// <summary>
        /// A user-raised backlight delay pushes the LCD delay up to match.
        /// </summary>
        private void comboBoxBacklightDelay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                IncreaseLcdDelayIfNecessary();
            }
        }

        /// <summary>
        /// A user-lowered LCD delay pulls the backlight delay down, completing the rule that the
        /// backlight delay never exceeds the LCD delay.
        /// </summary>
        private void comboBoxLCDDelay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                ReduceBackLightDelayIfNecessary();
            }
        }

        /// <summary>
        /// Unchecking clears both boxes, so a discarded password is not kept or re-validated.
        /// </summary>
        private void checkBoxPassword_CheckedChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                if (checkBoxPassword.Checked == false)
                {
                    textBoxConfirmPassword.Text = textBoxPassword.Text = string.Empty;
                }
                UpdatePasswordControlsEnabling();
            }
        }

        /// <summary>
        /// Cancels activation when the configurator setting hides this page or the selected product
        /// lacks the UserInteraction feature.
        /// </summary>
        void LCDSetup_PreActivate(object sender, CancelEventArgs e)
        {
            if (ConfiguratorSettings.Default.DisplayConfigurationPage == false ||
                configuration.SelectedProduct.SupportFeatures(DeviceFeatures.UserInteraction) == false)
            {
                e.Cancel = true;
            }
        }

        IContainer components = null;

        /// <summary>
        /// Disposes the designer component container along with the page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The delay and percent items come from resource strings, so the numeric parsing and the
        /// ascending-order search in SelectItem depend on those strings. The page's wizard events
        /// and the combo and checkbox handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LCDSetup));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.comboBoxBacklightPercent = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.labelBacklightDelayUnit = new System.Windows.Forms.Label();
            this.comboBoxBacklightDelay = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxLCDDelay = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBoxPassword = new System.Windows.Forms.GroupBox();
            this.labelPasswordInfo = new System.Windows.Forms.Label();
            this.textBoxConfirmPassword = new System.Windows.Forms.TextBox();
            this.labelConfirmPassword = new System.Windows.Forms.Label();
            this.checkBoxPassword = new System.Windows.Forms.CheckBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.groupBoxRegionalSettings = new System.Windows.Forms.GroupBox();
            this.comboBoxTimeZone = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxPassword.SuspendLayout();
            this.groupBoxRegionalSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.comboBoxBacklightPercent);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // comboBoxBacklightPercent
            // 
            this.comboBoxBacklightPercent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBacklightPercent.FormattingEnabled = true;
            this.comboBoxBacklightPercent.Items.AddRange(new object[] {
            resources.GetString("comboBoxBacklightPercent.Items"),
            resources.GetString("comboBoxBacklightPercent.Items1"),
            resources.GetString("comboBoxBacklightPercent.Items2"),
            resources.GetString("comboBoxBacklightPercent.Items3"),
            resources.GetString("comboBoxBacklightPercent.Items4"),
            resources.GetString("comboBoxBacklightPercent.Items5")});
            resources.ApplyResources(this.comboBoxBacklightPercent, "comboBoxBacklightPercent");
            this.comboBoxBacklightPercent.Name = "comboBoxBacklightPercent";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // labelBacklightDelayUnit
            // 
            resources.ApplyResources(this.labelBacklightDelayUnit, "labelBacklightDelayUnit");
            this.labelBacklightDelayUnit.Name = "labelBacklightDelayUnit";
            // 
            // comboBoxBacklightDelay
            // 
            this.comboBoxBacklightDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBacklightDelay.FormattingEnabled = true;
            this.comboBoxBacklightDelay.Items.AddRange(new object[] {
            resources.GetString("comboBoxBacklightDelay.Items"),
            resources.GetString("comboBoxBacklightDelay.Items1"),
            resources.GetString("comboBoxBacklightDelay.Items2")});
            resources.ApplyResources(this.comboBoxBacklightDelay, "comboBoxBacklightDelay");
            this.comboBoxBacklightDelay.Name = "comboBoxBacklightDelay";
            this.comboBoxBacklightDelay.SelectedIndexChanged += new System.EventHandler(this.comboBoxBacklightDelay_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // comboBoxLCDDelay
            // 
            this.comboBoxLCDDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLCDDelay.FormattingEnabled = true;
            this.comboBoxLCDDelay.Items.AddRange(new object[] {
            resources.GetString("comboBoxLCDDelay.Items"),
            resources.GetString("comboBoxLCDDelay.Items1"),
            resources.GetString("comboBoxLCDDelay.Items2"),
            resources.GetString("comboBoxLCDDelay.Items3")});
            resources.ApplyResources(this.comboBoxLCDDelay, "comboBoxLCDDelay");
            this.comboBoxLCDDelay.Name = "comboBoxLCDDelay";
            this.comboBoxLCDDelay.SelectedIndexChanged += new System.EventHandler(this.comboBoxLCDDelay_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.comboBoxBacklightDelay);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.labelBacklightDelayUnit);
            this.groupBox1.Controls.Add(this.comboBoxLCDDelay);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBoxPassword
            // 
            resources.ApplyResources(this.groupBoxPassword, "groupBoxPassword");
            this.groupBoxPassword.Controls.Add(this.labelPasswordInfo);
            this.groupBoxPassword.Controls.Add(this.textBoxConfirmPassword);
            this.groupBoxPassword.Controls.Add(this.labelConfirmPassword);
            this.groupBoxPassword.Controls.Add(this.checkBoxPassword);
            this.groupBoxPassword.Controls.Add(this.textBoxPassword);
            this.groupBoxPassword.Name = "groupBoxPassword";
            this.groupBoxPassword.TabStop = false;
            // 
            // labelPasswordInfo
            // 
            this.labelPasswordInfo.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(this.labelPasswordInfo, "labelPasswordInfo");
            this.labelPasswordInfo.Name = "labelPasswordInfo";
            // 
            // textBoxConfirmPassword
            // 
            resources.ApplyResources(this.textBoxConfirmPassword, "textBoxConfirmPassword");
            this.textBoxConfirmPassword.Name = "textBoxConfirmPassword";
            this.textBoxConfirmPassword.UseSystemPasswordChar = true;
            // 
            // labelConfirmPassword
            // 
            resources.ApplyResources(this.labelConfirmPassword, "labelConfirmPassword");
            this.labelConfirmPassword.Name = "labelConfirmPassword";
            // 
            // checkBoxPassword
            // 
            resources.ApplyResources(this.checkBoxPassword, "checkBoxPassword");
            this.checkBoxPassword.Name = "checkBoxPassword";
            this.checkBoxPassword.UseVisualStyleBackColor = true;
            this.checkBoxPassword.CheckedChanged += new System.EventHandler(this.checkBoxPassword_CheckedChanged);
            // 
            // textBoxPassword
            // 
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // groupBoxRegionalSettings
            // 
            resources.ApplyResources(this.groupBoxRegionalSettings, "groupBoxRegionalSettings");
            this.groupBoxRegionalSettings.Controls.Add(this.comboBoxTimeZone);
            this.groupBoxRegionalSettings.Controls.Add(this.label4);
            this.groupBoxRegionalSettings.Controls.Add(this.comboBoxLanguage);
            this.groupBoxRegionalSettings.Controls.Add(this.labelLanguage);
            this.groupBoxRegionalSettings.Name = "groupBoxRegionalSettings";
            this.groupBoxRegionalSettings.TabStop = false;
            // 
            // comboBoxTimeZone
            // 
            resources.ApplyResources(this.comboBoxTimeZone, "comboBoxTimeZone");
            this.comboBoxTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeZone.DropDownWidth = 350;
            this.comboBoxTimeZone.FormattingEnabled = true;
            this.comboBoxTimeZone.Name = "comboBoxTimeZone";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // comboBoxLanguage
            // 
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Sorted = true;
            // 
            // labelLanguage
            // 
            resources.ApplyResources(this.labelLanguage, "labelLanguage");
            this.labelLanguage.Name = "labelLanguage";
            // 
            // LCDSetup
            // 
            this.Controls.Add(this.groupBoxRegionalSettings);
            this.Controls.Add(this.groupBoxPassword);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "LCDSetup";
            resources.ApplyResources(this, "$this");
            this.PreActivate += new System.ComponentModel.CancelEventHandler(this.LCDSetup_PreActivate);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.LCDSetup_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.LCDSetup_WizardNext);
            this.Leave += new System.EventHandler(this.LCDSetup_Leave);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBoxPassword, 0);
            this.Controls.SetChildIndex(this.groupBoxRegionalSettings, 0);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxPassword.ResumeLayout(false);
            this.groupBoxPassword.PerformLayout();
            this.groupBoxRegionalSettings.ResumeLayout(false);
            this.groupBoxRegionalSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        private GroupBox groupBox2;
        private Label label6;
        private Label label24;
        private Label label18;
        private Label labelBacklightDelayUnit;
        private ComboBox comboBoxBacklightPercent;
        private ComboBox comboBoxBacklightDelay;
        private Label label8;
        private Label label9;
        private ComboBox comboBoxLCDDelay;
        private GroupBox groupBox1;
        private GroupBox groupBoxPassword;
        private Label labelConfirmPassword;
        private CheckBox checkBoxPassword;
        private TextBox textBoxPassword;
        private Label labelPasswordInfo;
        private TextBox textBoxConfirmPassword;
        private GroupBox groupBoxRegionalSettings;
        private ComboBox comboBoxTimeZone;
        private Label label4;
        private ComboBox comboBoxLanguage;
        private Label labelLanguage;
    }
}
