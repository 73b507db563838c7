/*
 * Lets the user give each of the device's eleven inputs a name and unit, stored in the
 * configuration's customization section as fixed-size ASCII fields. The constructor builds the
 * grid and caches its three columns. Load makes sure the customization section exists, fills
 * eleven fixed rows with input labels, sets the header captions and copies in any stored values.
 * Each finished row edit is cut to 30 and 10 characters, and moving to the next page writes every
 * row back.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using BriraRa.Project.Configuration;
using BriraRa.BraveTia.Models;
using Wizard.UI;

namespace BriraRa.BraveTia.Configurator
{
    public partial class CustomNamesSetup: InternalWizardPage
    {
        #region Defines

        private const string keyColumnInput      = "Input";
        private const string keyColumnCustomName = "CustomName";
        private const string keyColumnCustomUnit = "CustomUnit";

        #endregion Defines

        #region Fields

        private readonly DeviceConfiguration configuration;

        private UltraGridColumn columnInput;
        private UltraGridColumn columnCustomName;
        private UltraGridColumn columnCustomUnit;

        #endregion Fields

        #region Constructors

        public CustomNamesSetup(IWizardConfigurationModel model)
        {
            InitializeComponent();

            this.configuration = model.Configuration;            
            PostInit();
        }

        #endregion

        #region Event handlers

        private void CustomNamesSetup_Load(object sender, EventArgs e)
        {
            // Created on first use so that LoadValues and SaveCustomNames do not find it null.
            if(configuration.CustomizationConfiguration == null)
                configuration.CustomizationConfiguration = new CustomizationConfiguration();

            // LoadNames must run first, because it creates the eleven rows that LoadValues indexes
            // from 0 to 10.
            LoadNames();
            InitializeColumnsCaptions();
            LoadValues();
        }

        #endregion

        #region Methods

        private void PostInit()
        {
            // Skipped in the designer. Otherwise the fields are looked up by key in the grid's
            // first band, which InitializeComponent has just filled.
            if(this.DesignMode)
                return;

            ColumnsCollection columns = gridCustomNames.DisplayLayout.Bands[0].Columns;

            columnInput      = columns[keyColumnInput];
            columnCustomName = columns[keyColumnCustomName];
            columnCustomUnit = columns[keyColumnCustomUnit];
        }

        private void InitializeColumnsCaptions()
        {
            columnInput.Header.Caption      = TelveTiaResources.CaptionIO;
            columnCustomName.Header.Caption = TelveTiaResources.CaptionCustomName;
            columnCustomUnit.Header.Caption = TelveTiaResources.CaptionCustomUnit;
        }

        private void LoadNames()
        {
            _ = configuration.dSettings;
            ultraDataSourceNames.Rows.SetCount(11, true);
            // Indexes 1 to 6 label rows 0 to 5 as analog 1 to 6, and indexes 7 to 11 become
            // digital 1 to 5; for example, index 8 fills row 7 as digital 2.
            for (byte index = 1; index < 12; index++)
            {
                if (index < 7)
                {
                    ultraDataSourceNames.Rows[index - 1][keyColumnInput] = TelveTiaResources.CaptionAnalog + index;
                }
                else
                {
                    ultraDataSourceNames.Rows[index - 1][keyColumnInput] =
                    TelveTiaResources.CaptionDigital + (index - 6);
                }
            }
            gridCustomNames.Rows.Refresh(RefreshRow.FireInitializeRow);
        }

        private void LoadValues()
        {
          var val = configuration.CustomizationConfiguration.Config.NamesConfig;

          // Without stored data, the name and unit cells stay empty. Each field is decoded byte
          // for byte and its trailing zero padding is dropped.
          if (configuration.CustomizationConfiguration.HasData)
          {
            for (byte cont = 0; cont < 11; cont++)
            {
                this.ultraDataSourceNames.Rows[cont][keyColumnCustomName] = System.Text.Encoding.ASCII.GetString(val[cont].customName).TrimEnd('\0');
            }

            for (byte cont = 0; cont < 11; cont++)
            {
                this.ultraDataSourceNames.Rows[cont][keyColumnCustomUnit] = System.Text.Encoding.ASCII.GetString(val[cont].customUnit).TrimEnd('\0');
            }
          }
        }

        private void CustomNamesSetup_KeyPress(object sender, Infragistics.Win.UltraWinDataSource.RowEndEditEventArgs e)
        {
          // Runs when a row edit ends; a 35-character name keeps only its first 30 characters.
          // Cell indexes 1 and 2 are the name and unit columns, by their order in the data
          // source's band.
          if (((Infragistics.Win.UltraWinDataSource.UltraDataRowEventArgs)e).Row[keyColumnCustomName].ToString().Length > 30)
          {
            ((Infragistics.Win.UltraWinDataSource.UltraDataRowEventArgs)e).Row.SetCellValue(1, ((Infragistics.Win.UltraWinDataSource.UltraDataRowEventArgs)e).Row[keyColumnCustomName].ToString().Substring(0, 30));
          }

          if (((Infragistics.Win.UltraWinDataSource.UltraDataRowEventArgs)e).Row[keyColumnCustomUnit].ToString().Length > 10)
          {
            ((Infragistics.Win.UltraWinDataSource.UltraDataRowEventArgs)e).Row.SetCellValue(2, ((Infragistics.Win.UltraWinDataSource.UltraDataRowEventArgs)e).Row[keyColumnCustomUnit].ToString().Substring(0, 10));
          }
        }

        private void SaveCustomNames()
        {
            for (byte cont = 0; cont < 11; cont++)
            {
                var cName = this.ultraDataSourceNames.Rows[cont][keyColumnCustomName];
                var cUnit = this.ultraDataSourceNames.Rows[cont][keyColumnCustomUnit];

                byte[] customName = System.Text.Encoding.ASCII.GetBytes(cName.ToString());
                byte[] customUnit = System.Text.Encoding.ASCII.GetBytes(cUnit.ToString());

                // Shorter values are padded with zero bytes and longer ones are cut, so each field
                // is exactly 30 or 10 bytes; "Temp" becomes 4 letters plus 26 zeros. The ASCII
                // encoder has already turned non-ASCII characters into '?'.
                Array.Resize(ref customName, 30);
                Array.Resize(ref customUnit, 10);

                // The flag is true for the name field and false for the unit field of input cont.
                this.configuration.CustomizationConfiguration.SetValue(cont, true,  customName);
                this.configuration.CustomizationConfiguration.SetValue(cont, false, customUnit);
            }
        }
    

        #endregion Methods

        #region UI Eventhandlers

        private void CustomNamesSetup_WizardNext(object sender, WizardPageEventArgs e)
        {
            // Rows are written to the configuration when the user moves forward from this page.
            SaveCustomNames();
        }

        private void gridCustomNames_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {

        }

        #endregion UI Eventhandlers
    }
}
