/*
 * Shows a wizard page whose grid has one row per entry of the selected product's ActualDeviceIOs,
 * where the user picks each I/O's function, sensor and I/O type. Each time the page becomes
 * active, LoadSettings sets the data source's row count and refreshes the rows; InitializeRow then
 * reads the matching device I/O from the configuration, stores it in the row's Tag and writes
 * every cell from the model. Drop-down lists are filled only when one is about to open, and
 * opening is cancelled when there is at most one choice. A selected item writes its code back into
 * the model, and the row is refreshed so InitializeRow redraws it. Range cells of custom sensors
 * show a link that opens a range dialog, and on Next ValidateIOs can block the wizard.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinGrid;
using BriraRa.Common.Units.Converters;
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.Configurator.CustomSensors;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using BriraRa.Project.Sensors;
using Wizard.UI;
using BriraRa.Project.Products;
using Appearance = Infragistics.Win.Appearance;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using LinkClickedEventArgs = Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs;

namespace BriraRa.DevicesConfigurator
{
    public partial class HardwareIO : InternalWizardPage
    {
        #region Constants

        /// <summary>
        /// Keys shared with InitializeComponent, which creates the appearances, columns and value
        /// lists under these names. PostInit looks the same objects up by these keys, so a key must
        /// stay identical on both sides or the lookup finds nothing.
        /// </summary>
        private const String keyAppearanceCustomSensor = "CustomSensor";

        private const String keyAppearanceCustomSensorDisabled = "CustomSensorDisabled";

        private const String keyAppearanceDisabled = "Disabled";

        private const String keyAppearanceGenericFunction = "GenericFunction";

        private const String keyAppearanceGenericFunctionDisabled = "GenericFunctionDisabled";

        private const String keyAppearanceUnusedFunction = "UnusedFunction";

        private const String keyColumnDirection = "Direction";

        private const String keyColumnFunction = "Function";

        private const String keyColumnIO = "IO";

        private const String keyColumnHardware = "Hardware";

        private const String keyColumnHardware2 = "Hardware2";

        private const String keyColumnRange = "Range";

        private const String keyColumnSensor = "Sensor";

        private const String keyValueListFunctions = "Functions";

        private const String keyValueListIOs = "IOs";

        private const String keyValueListSensors = "Sensors";

        /// <summary>
        /// Appended to a hardware category name to form the resource key of that category's tooltip
        /// text in InitializeDirection.
        /// </summary>
        private const String tooltipSuffix = "_Tooltip";

        #endregion Constants

        #region Fields

        /// <summary>
        /// The appearance fields hold the objects InitializeComponent added to the grid's
        /// Appearances collection; PostInit assigns them, so they stay null when the page is built
        /// in design mode.
        /// </summary>
        private Appearance appearanceCustomSensor;

        private Appearance appearanceCustomSensorDisabled;

        private Appearance appearanceDisabled;

        private Appearance appearanceGenericFunction;

        private Appearance appearanceGenericFunctionDisabled;

        private Appearance appearanceUnusedFunction;

        /// <summary>
        /// Column fields, taken from band 0 by PostInit; handlers compare a cell's column with
        /// these references to tell which column raised an event.
        /// </summary>
        private UltraGridColumn columnDirection;

        private UltraGridColumn columnFunction;

        private UltraGridColumn columnIO;

        private UltraGridColumn columnHardware;

        private UltraGridColumn columnHardware2;

        private UltraGridColumn columnRange;

        private UltraGridColumn columnSensor;

        /// <summary>
        /// Nesting counter rather than a flag, so nested calls to SetSelectionNoUpdate keep
        /// CellListSelect muted until the outermost one has finished.
        /// </summary>
        private int preventUpdate;

        /// <summary>
        /// A single value list per column serves every row: it is cleared and refilled for the cell
        /// whose drop-down is about to open, so its content only matches that row.
        /// </summary>
        private ValueList valueListFunctions;

        private ValueList valueListIOs;

        private ValueList valueListSensors;

        /// <summary>
        /// The wizard's shared device configuration; every cell value is read from it and every
        /// selection is written back into it, so other pages see the changes.
        /// </summary>
        private readonly DeviceConfiguration configuration;

        #endregion Fields

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareIO"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public HardwareIO(IWizardConfigurationModel model)
        {
            // InitializeComponent has to run before PostInit, because PostInit looks up the grid
            // objects it creates.
            InitializeComponent();
            configuration = model.Configuration;
            PostInit();
        }

        #endregion Construction

        #region Handlers

        /// <summary>
        /// Handles the SetActive event of the HardwareIO control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void HardwareIO_SetActive(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Everything is reloaded on each activation, so choices made on other wizard pages,
            // such as a different product, show up here.
            BannerImage = configuration.BannerImage;

            LoadSettings();

            // clear any current selection
            gridIO.Selected.Rows.Clear();

            // set the focus to the first cell, if any
            if (gridIO.Rows.Count > 0)
            {
                // Only the first row is made active; on an empty grid there is nothing to focus
                // and no row is touched.
                gridIO.ActiveRow = gridIO.Rows[0];
            }
        }

        /// <summary>
        /// Handles the InitializeRow event of the ultraGridIO control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinGrid.InitializeRowEventArgs"/> instance containing the event data.</param>
        private void ultraGridIO_InitializeRow(Object sender, InitializeRowEventArgs e)
        {
            // ListIndex is the row's position in the data source, whose row count LoadInputs set
            // to the length of ActualDeviceIOs, so it maps the row to its device I/O.
            Int32 index = e.Row.ListIndex;
            AbstractDeviceIO deviceIo = configuration.SelectedProduct.ActualDeviceIOs[index];
            // The Tag lets later handlers, such as the drop-down filling, style adjustment and
            // link opening, get the device I/O straight from a cell's row.
            e.Row.Tag = deviceIo;

            // Hidden I/Os keep their row so list indexes still match ActualDeviceIOs; the row is
            // only hidden and its cells are not filled.
            if (deviceIo.Visible)
            {
                InitializeDirection(e, deviceIo);
                InitializeLabelCell(e, deviceIo);
                InitializeSecondaryLabelCell(e, deviceIo);
                InitializeFunctions(e, deviceIo);
                InitializeSensors(e, deviceIo);
                InitializeRange(e, deviceIo);
                InitializeIOTypes(e, deviceIo);
            }
            else
            {
                e.Row.Hidden = true;
            }
        }

        /// <summary>
        /// Handles the BeforeCellListDropDown event of the ultraGridIO control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinGrid.CancelableCellEventArgs"/> instance containing the event data.</param>
        private void ultraGridIO_BeforeCellListDropDown(Object sender, CancelableCellEventArgs e)
        {
            // The cast gives null if the row was never initialized; the fill methods are then
            // handed a null device I/O.
            AbstractDeviceIO deviceIo = e.Cell.Row.Tag as AbstractDeviceIO;

            UltraGridColumn column = e.Cell.Column;

            int itemCount = 0;

            if (column == columnFunction)
            {
                FillFunctionsDropDownList(deviceIo, e.Cell, out itemCount);
            }
            else if (column == columnIO)
            {
                FillIOsDropDownList(deviceIo, e.Cell, out itemCount);
            }
            else if (column == columnSensor)
            {
                FillSensorsDropDownList(deviceIo, e.Cell, out itemCount);
            }

            // With zero or one item there is nothing to choose, so the list does not open; for
            // example a function cell with one compatible function never shows a drop-down. Cells
            // of other columns keep itemCount at 0 and are cancelled too.
            e.Cancel = itemCount <= 1;
        }

        /// <summary>
        /// Handles the CellListSelect event of the ultraGridIO control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinGrid.CellEventArgs"/> instance containing the event data.</param>
        private void ultraGridIO_CellListSelect(Object sender, CellEventArgs e)
        {
            // prevent any update if our own code changes the selection
            if (preventUpdate > 0)
            {
                // SetSelectionNoUpdate raises preventUpdate while it sets a value list selection,
                // so a selection our own code makes is not written back into the model.
                return;
            }

            // ignore the event if nothing selected
            int indexCurrentSelection = e.Cell.ValueListResolved.SelectedItemIndex;
            // The selected item's data value is the model object the fill methods passed to
            // ValueListItem: a DeviceIOFunction, SensorIOInfo or HardwareIOInfo depending on the
            // column.
            Object currentSelection = e.Cell.ValueListResolved.GetValue(indexCurrentSelection);
            if (currentSelection == null)
            {
                return;
            }

            int index = e.Cell.Row.ListIndex;
            // The device I/O is found again from the list index rather than from the row's Tag;
            // both point into ActualDeviceIOs.
            AbstractDeviceIO deviceIo = configuration.SelectedProduct.ActualDeviceIOs[index];
            bool refreshRow = false;

            if (e.Cell.Column == columnFunction)
            {
                DeviceIOFunction deviceIOFunction = currentSelection as DeviceIOFunction;
                // Only a real change is written back, so choosing the item that is already current
                // neither touches the model nor refreshes the row.
                if (deviceIOFunction != null && deviceIo.CurrentFunctionCode != deviceIOFunction.Function.Code)
                {
                    deviceIo.CurrentFunctionCode = deviceIOFunction.Function.Code;
                    refreshRow = true;
                }
            }
            else if (e.Cell.Column == columnSensor)
            {
                SensorIOInfo sensorIOInfo = currentSelection as SensorIOInfo;
                // The sensor is stored on the current function, so a sensor choice belongs to
                // whichever function the row shows at that moment.
                if (sensorIOInfo != null && deviceIo.CurrentFunction.CurrentSensorCode != sensorIOInfo.Info.Code)
                {
                    deviceIo.CurrentFunction.CurrentSensorCode = sensorIOInfo.Info.Code;
                    refreshRow = true;
                }
            }
            else if (e.Cell.Column == columnIO)
            {
                HardwareIOInfo hardwareIOInfo = currentSelection as HardwareIOInfo;
                SensorIOInfo currentSensorIOInfo = GetSelectedSensorIOInfo(deviceIo);
                // The I/O type is stored on the current sensor of the current function, found
                // through GetSelectedSensorIOInfo.
                if (hardwareIOInfo != null && currentSensorIOInfo.CurrentIOType != hardwareIOInfo.Code)
                {
                    currentSensorIOInfo.CurrentIOType = hardwareIOInfo.Code;
                    refreshRow = true;
                }
            }
            if (refreshRow)
            {
                // Changing the function can change the compatible sensors, the I/O types and the
                // range, so the whole row is rebuilt through InitializeRow instead of just this
                // cell.
                e.Cell.Row.Refresh(RefreshRow.FireInitializeRow, true);
            }
        }

        /// <summary>
        /// Handles the MouseEnterElement event of the ultraGridIO control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UIElementEventArgs"/> instance containing the event data.</param>
        private void ultraGridIO_MouseEnterElement(Object sender, UIElementEventArgs e)
        {
            // Only cell elements that have a cell are handled; headers and other grid parts
            // entering under the mouse are ignored.
            CellUIElement cell = e.Element as CellUIElement;
            if (cell != null && cell.HasCell)
            {
                UltraGridColumn column = cell.Column;
                if (column == columnFunction)
                {
                    AdjustFunctionCellStyle(cell.Cell);
                }
                else if (column == columnIO)
                {
                    AdjustIOCellStyle(cell.Cell);
                }
                else if (column == columnSensor)
                {
                    AdjustSensorCellStyle(cell.Cell);
                }
            }
        }
        #endregion Handlers

        #region Methods

        /// <summary>
        /// Default leaves tabbing to the column's own setting, while False makes Tab skip the cell,
        /// so cells offering no choice are passed over during keyboard navigation.
        /// </summary>
        private static void AdjustCellTabStop(UltraGridCell cell, Boolean multipleChoices)
        {
            cell.TabStop = multipleChoices ? DefaultableBoolean.Default : DefaultableBoolean.False;
        }

        private void AdjustFunctionCellStyle(UltraGridCell cell)
        {
            AbstractDeviceIO deviceIo = cell.Row.Tag as AbstractDeviceIO;
            if (deviceIo != null)
            {
                // Skip(1).Any() is true when there are at least two compatible functions, without
                // counting the whole sequence; with exactly one function the cell is shown as
                // plain formatted text.
                bool multipleChoices = deviceIo.GetCompatibleFunctions(configuration.SelectedProduct).Skip(1).Any();
                // Unlike the I/O and sensor cells, a function cell with several choices goes back
                // to the Default style, which lets the column's DropDownList style apply.
                cell.Style = multipleChoices ? ColumnStyle.Default : ColumnStyle.FormattedText;
            }
        }

        private void AdjustIOCellStyle(UltraGridCell cell)
        {
            AbstractDeviceIO deviceIo = cell.Row.Tag as AbstractDeviceIO;
            if (deviceIo != null)
            {
                // When the current function has no current sensor there is no I/O type choice and
                // the cell is drawn as formatted text.
                SensorIOInfo sensorIOInfo = deviceIo.CurrentFunction.CurrentSensor;
                bool multipleChoices = sensorIOInfo != null && sensorIOInfo.AvailableIOTypes.Count > 1;
                cell.Style = multipleChoices ? ColumnStyle.DropDownList : ColumnStyle.FormattedText;
            }
        }

        private void AdjustSensorCellStyle(UltraGridCell cell)
        {
            AbstractDeviceIO deviceIo = cell.Row.Tag as AbstractDeviceIO;
            if (deviceIo != null)
            {
                // Same rule as for functions: two or more compatible sensors give a drop-down
                // list, one gives plain text.
                bool multipleChoices = deviceIo.CurrentFunction.GetCompatibleSensors().Skip(1).Any();
                cell.Style = multipleChoices ? ColumnStyle.DropDownList : ColumnStyle.FormattedText;
            }
        }

        /// <summary>
        /// Builds a string containing an HTML tag, to display a text as a link within an UltraGrid cell
        /// </summary>
        /// <param name="index">Index of the <see cref="Infragistics.Win.UltraWinGrid.UltraGridRow">row</see> containing the cell
        /// where the text is displayed</param>
        /// <param name="cellText">Text to be displayed</param>
        /// <returns>The parameter <i>cellText</i> as a hypelink</returns>
        private object BuildLinkValue(Int32 index, String cellText)
        {
            // For row index 3 and text "abc" the result is <a href="link_3">abc</a>, which the
            // Range column's formatted-text editor draws as a clickable link. The text is appended
            // as given.
            StringBuilder link = new StringBuilder();
            link.Append("<a href=\"link_");
            link.Append(index);
            link.Append("\">");
            link.Append(cellText);
            link.Append("</a>");
            return link.ToString();
        }

        /// <summary>
        /// Shows a confirmation message to make sure a user wants a particular device function available but disabled
        /// </summary>
        /// <param name="message">Message to be shown in the confirmation message box</param>
        /// <returns><tt>true</tt> if the user confirmed he really wants this function disabled,
        /// or <tt>false</tt> if user changed his mind</returns>
        private bool ConfirmUsedFunction(String message)
        {
            // The default button is No (Button2), so pressing Enter keeps the page open; only an
            // explicit Yes returns true.
            DialogResult confirmation = MessageBox.Show(ParentForm, message,
                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            return confirmation == DialogResult.Yes;
        }

        private Form CreateCustomRangeFormFor(DeviceIOFunction deviceIOFunction, SensorIOInfo sensorIOInfo)
        {
            // Analog range is tested first, so a function that reports both an analog range and a
            // value per pulse opens the sensor range form. A function with neither returns null
            // and OpenLink shows nothing.
            if (deviceIOFunction.Function.HasAnalogRange)
            {
                return new CustomSensor(configuration, deviceIOFunction, sensorIOInfo);
            }
            if (deviceIOFunction.Function.HasValuePerPulse)
            {
                return new CustomPulse(configuration, deviceIOFunction, sensorIOInfo);
            }
            return null;
        }

        /// <summary>
        /// Loads the functions drop down list in the cell.
        /// </summary>
        /// <param name="deviceIo">The device io.</param>
        /// <param name="cell">The cell.</param>
        /// <param name="itemCount">The item count.</param>
        private void FillFunctionsDropDownList(AbstractDeviceIO deviceIo, UltraGridCell cell, out Int32 itemCount)
        {
            // The list is shared by all rows and still holds the previous cell's items, so it is
            // cleared before being refilled for this device I/O.
            valueListFunctions.ValueListItems.Clear();
            ValueListItem selection = null;

            foreach (DeviceIOFunction deviceIOFunction in deviceIo.GetCompatibleFunctions(configuration.SelectedProduct))
            {
                String displayName = deviceIOFunction.GetDisplayName(configuration.SelectedProduct);
                // The DeviceIOFunction itself is the item's data value; CellListSelect reads it
                // back and casts it to get the chosen function code.
                var valueListItem = new ValueListItem(deviceIOFunction, displayName);
                valueListItem.Appearance = GetAppearanceForFunction(deviceIOFunction);
                valueListItem.Tag = deviceIOFunction;
                valueListFunctions.ValueListItems.Add(valueListItem);
                // The item whose function code equals the device I/O's current code becomes the
                // selection; if none matches, selection stays null and SetSelectionNoUpdate leaves
                // the list unchanged.
                if (deviceIOFunction.Function.Code == deviceIo.CurrentFunctionCode)
                {
                    selection = valueListItem;
                }
            }
            SetSelectionNoUpdate(valueListFunctions, selection);

            itemCount = valueListFunctions.ValueListItems.Count;
        }

        private void FillIOsDropDownList(AbstractDeviceIO deviceIo, UltraGridCell cell, out Int32 itemCount)
        {
            valueListIOs.ValueListItems.Clear();
            ValueListItem selection = null;

            // The current sensor of the current function supplies both the available I/O types and
            // the one in use.
            DeviceIOFunction deviceIOFunction = GetSelectedDeviceIOFunction(deviceIo);
            SensorIOInfo sensorIOInfo = GetSelectedSensorIOInfo(deviceIo);
            HardwareIOType ioType = sensorIOInfo.CurrentIOType;
            foreach (HardwareIOType availableIOType in sensorIOInfo.AvailableIOTypes)
            {
                HardwareIOInfo hardwareIOInfo = HardwareIOInfo.GetHardwareIOInfo(availableIOType);
                ValueListItem valueListItem = new ValueListItem(hardwareIOInfo, hardwareIOInfo.Name);
                // Every item gets the appearance for the function, so all entries look alike; in
                // the list they use the multiple-choice default.
                valueListItem.Appearance = GetAppearanceForIO(deviceIOFunction, ioType);
                valueListItem.Tag = availableIOType;
                valueListIOs.ValueListItems.Add(valueListItem);
                if (availableIOType == ioType)
                {
                    selection = valueListItem;
                }
            }
            SetSelectionNoUpdate(valueListIOs, selection);

            itemCount = valueListIOs.ValueListItems.Count;
        }

        /// <summary>
        /// Loads the sensors drop down list in the cell.
        /// </summary>
        /// <param name="deviceIo">The device io.</param>
        /// <param name="cell">The cell.</param>
        /// <param name="itemCount">The item count.</param>
        private void FillSensorsDropDownList(AbstractDeviceIO deviceIo, UltraGridCell cell, out Int32 itemCount)
        {
            valueListSensors.ValueListItems.Clear();

            // Sensors are listed for the current function only, so after a function change the
            // list reflects the new function's sensors.
            DeviceIOFunction deviceIOFunction = deviceIo.CurrentFunction;
            SensorCode currentSensor = deviceIOFunction.CurrentSensorCode;

            ValueListItem selection = null;

            foreach (SensorIOInfo sensorIOInfo in deviceIOFunction.GetCompatibleSensors())
            {
                ValueListItem valueListItem = new ValueListItem(sensorIOInfo, sensorIOInfo.Name);
                valueListItem.Appearance = GetAppearanceForSensor(deviceIOFunction, sensorIOInfo);
                valueListItem.Tag = sensorIOInfo;
                valueListSensors.ValueListItems.Add(valueListItem);
                if (sensorIOInfo.Info.Code == currentSensor)
                {
                    selection = valueListItem;
                }
            }
            SetSelectionNoUpdate(valueListSensors, selection);

            itemCount = valueListSensors.ValueListItems.Count;
        }

        private Appearance GetAppearanceForFunction(DeviceIOFunction deviceIOFunction, Boolean multipleChoices = true)
        {
            // Checked in order: a disabled function always uses the unused look. Otherwise, with
            // several choices a generic function gets its own look and any other function gets
            // null, the grid's default; with a single choice the cell is greyed, as the
            // generic-disabled look for generic functions and the plain disabled look for the
            // rest.
            if (deviceIOFunction.IsDisabled)
            {
                return appearanceUnusedFunction;
            }
            if (multipleChoices)
            {
                return deviceIOFunction.Function.IsGenericFunction ? appearanceGenericFunction : null;
            }
            return deviceIOFunction.Function.IsGenericFunction ? appearanceGenericFunctionDisabled : appearanceDisabled;
        }

        private Appearance GetAppearanceForIO(DeviceIOFunction deviceIOFunction, HardwareIOType selectedIOType, Boolean multipleChoices = true)
        {
            // For an enabled function, a single I/O type gives the greyed disabled look and
            // several give the default look; a disabled function always gets the unused look.
            if (!deviceIOFunction.IsDisabled)
            {
                return multipleChoices ? null : appearanceDisabled;
            }
            return appearanceUnusedFunction;
        }

        private Appearance GetAppearanceForSensor(DeviceIOFunction deviceIOFunction, SensorIOInfo sensorIOInfo, Boolean multipleChoices = true)
        {
            // Same order as for functions, with custom sensors taking the place of generic
            // functions: custom sensors get their own look, greyed when they are the only choice.
            if (deviceIOFunction.IsDisabled)
            {
                return appearanceUnusedFunction;
            }
            if (multipleChoices)
            {
                return sensorIOInfo.Info.IsCustom ? appearanceCustomSensor : null;
            }
            return sensorIOInfo.Info.IsCustom ? appearanceCustomSensorDisabled : appearanceDisabled;
        }

        private DeviceIOFunction GetSelectedDeviceIOFunction(AbstractDeviceIO deviceIo)
        {
            // All lookups of the current function, sensor and I/O go through these helpers, each
            // walking one step further down function, sensor, I/O info.
            return deviceIo.CurrentFunction;
        }

        private HardwareIOInfo GetSelectedHardwareIOInfo(AbstractDeviceIO deviceIo)
        {
            SensorIOInfo currentSensorIOInfo = GetSelectedSensorIOInfo(deviceIo);
            return currentSensorIOInfo.CurrentIOInfo;
        }

        private SensorIOInfo GetSelectedSensorIOInfo(AbstractDeviceIO deviceIo)
        {
            DeviceIOFunction deviceIOFunction = GetSelectedDeviceIOFunction(deviceIo);
            return deviceIOFunction.CurrentSensor;
        }

        /// <summary>
        /// Initializes the captions for all the grid columns
        /// </summary>
        private void InitializeColumnsCaptions()
        {
            // Captions come from resources at load time rather than from the designer, so they
            // follow the resource text.
            columnDirection.Header.Caption = TelveTiaResources.CaptionDirection;
            columnFunction.Header.Caption = TelveTiaResources.CaptionFunction;
            columnHardware.Header.Caption = TelveTiaResources.CaptionHardware1;
            columnHardware2.Header.Caption = TelveTiaResources.CaptionHardware2;
            columnIO.Header.Caption = TelveTiaResources.CaptionIO;
            columnRange.Header.Caption = TelveTiaResources.CaptionRange;
            columnSensor.Header.Caption = TelveTiaResources.CaptionSensor;
        }

        private void InitializeDirection(InitializeRowEventArgs e, AbstractDeviceIO deviceIo)
        {
            UltraGridCell cell = e.Row.Cells[columnDirection];
            // The category is turned into its name, which serves as a resource key; a category
            // named X reads key X for the text and X_Tooltip for the tooltip.
            String hardware = deviceIo.CurrentFunction.CurrentSensor.CurrentIOInfo.Category.ToString();
            cell.Value = HardwareIOCategoryResources.ResourceManager.GetString(hardware);
            cell.ToolTipText = HardwareIOCategoryResources.ResourceManager.GetString(hardware + tooltipSuffix);
        }

        private void InitializeFunctions(InitializeRowEventArgs e, AbstractDeviceIO deviceIo)
        {
            UltraGridCell cell = e.Row.Cells[columnFunction];
            DeviceIOFunction deviceIOFunction = deviceIo.CurrentFunction;
            // The function cell shows the display name as plain text; the choice count only
            // decides its appearance and whether Tab stops on it.
            bool multipleChoices = deviceIo.GetCompatibleFunctions(configuration.SelectedProduct).Skip(1).Any();
            cell.Appearance = GetAppearanceForFunction(deviceIOFunction, multipleChoices);
            cell.Value = deviceIOFunction.GetDisplayName(configuration.SelectedProduct);
            AdjustCellTabStop(cell, multipleChoices);
        }

        private void InitializeIOTypes(InitializeRowEventArgs e, AbstractDeviceIO deviceIo)
        {
            UltraGridCell cell = e.Row.Cells[columnIO];

            DeviceIOFunction deviceIOFunction = deviceIo.CurrentFunction;
            SensorIOInfo sensorIOInfo = GetSelectedSensorIOInfo(deviceIo);
            HardwareIOInfo hardwareIOInfo = GetSelectedHardwareIOInfo(deviceIo);
            // A missing current sensor counts as a single choice; the I/O type shown still comes
            // from GetSelectedHardwareIOInfo.
            bool multipleChoices = sensorIOInfo != null && sensorIOInfo.AvailableIOTypes.Count > 1;
            cell.Appearance = GetAppearanceForIO(deviceIo.CurrentFunction, hardwareIOInfo.Code, multipleChoices);
            cell.Value = hardwareIOInfo.Name;
            AdjustCellTabStop(cell, multipleChoices);
        }

        private void InitializeLabelCell(InitializeRowEventArgs e, AbstractDeviceIO deviceIo)
        {
            UltraGridCell cell = e.Row.Cells[columnHardware];
            cell.Value = deviceIo.MainLabel.Text;
            // Color.Empty means the label sets no color, so the cell keeps the column's appearance
            // for that property.
            if (deviceIo.MainLabel.Color != Color.Empty)
            {
                cell.Appearance.BackColor = deviceIo.MainLabel.Color;
            }
            if (deviceIo.MainLabel.TextColor != Color.Empty)
            {
                cell.Appearance.ForeColor = deviceIo.MainLabel.TextColor;
            }
        }

        private void InitializeSecondaryLabelCell(InitializeRowEventArgs e, AbstractDeviceIO deviceIo)
        {
            UltraGridCell cell = e.Row.Cells[columnHardware2];
            // This column is hidden unless the product uses two-level hardware identification, but
            // its value is filled either way.
            cell.Value = deviceIo.SecondaryLabel.Text;
            if (deviceIo.SecondaryLabel.Color != Color.Empty)
            {
                cell.Appearance.BackColor = deviceIo.SecondaryLabel.Color;
            }
            if (deviceIo.SecondaryLabel.TextColor != Color.Empty)
            {
                cell.Appearance.ForeColor = deviceIo.SecondaryLabel.TextColor;
            }
        }

        private void InitializeRange(InitializeRowEventArgs e, AbstractDeviceIO deviceIo)
        {
            UltraGridCell cell = e.Row.Cells[columnRange];

            SensorIOInfo sensorIOInfo = GetSelectedSensorIOInfo(deviceIo);
            string baseMessage = null;
            // A field-calibrated sensor shows the calibration text, which takes priority over the
            // analog range and value-per-pulse texts.
            if (sensorIOInfo.FieldCalibrate)
            {
                baseMessage = TelveTiaResources.RangeFieldCalibrate;
            }
            else
            {
                IOFunction selectedFunction = GetSelectedDeviceIOFunction(deviceIo).Function;
                if (selectedFunction.HasAnalogRange)
                {
                    // Reversed sensors use a different text for the same min and max values, so
                    // the wording can reflect the reversed direction.
                    baseMessage = sensorIOInfo.IsReverseDirection ? TelveTiaResources.CustomRangeValuesReversed : TelveTiaResources.CustomRangeValues;
                }
                else if (selectedFunction.HasValuePerPulse)
                {
                    baseMessage = TelveTiaResources.CustomValuePerPulse;
                }
            }

            // A null base message means no range applies, for instance a function with neither an
            // analog range nor a value per pulse; the cell is then cleared and skipped by Tab.
            if (baseMessage != null)
            {
                Boolean isCustom = sensorIOInfo.Info.IsCustom;
                MeasureType measureType = sensorIOInfo.CurrentMeasureType;
                IUnitConverter uc = this.configuration.UnitManager.GetConverter(measureType);
                // Min and max are converted into the unit chosen in the unit manager, which is why
                // a unit change refreshes all rows.
                double min = uc.ConvertTo(sensorIOInfo.MinValue);
                double max = uc.ConvertTo(sensorIOInfo.MaxValue);
                String unitSymbol = this.configuration.UnitManager.GetMeasureUnitSymbol(measureType);
                // The base text receives min as {0}, max as {1} and the unit symbol as {2}; the
                // resource text decides which of them appear.
                String message = String.Format(baseMessage, min, max, unitSymbol);
                if (isCustom)
                {
                    // Only custom sensors get a link, since only their range can be edited through
                    // the dialog that OpenLink opens; the tab stop follows the same rule.
                    cell.Value = BuildLinkValue(e.Row.Index, message);
                }
                else
                {
                    cell.Value = message;
                }
                AdjustCellTabStop(cell, isCustom);
            }
            else
            {
                cell.Value = null;
                AdjustCellTabStop(cell, false);
            }
        }

        private void InitializeSensors(InitializeRowEventArgs e, AbstractDeviceIO deviceIo)
        {
            UltraGridCell cell = e.Row.Cells[columnSensor];
            var deviceIOFunction = deviceIo.CurrentFunction;
            SensorIOInfo currentSensor = deviceIOFunction.CurrentSensor;
            // The sensor cell shows the current sensor's name; its appearance and tab stop depend
            // on whether the function offers two or more sensors.
            bool multipleChoices = deviceIOFunction.GetCompatibleSensors().Skip(1).Any();
            cell.Appearance = GetAppearanceForSensor(deviceIOFunction, currentSensor, multipleChoices);
            cell.Value = currentSensor.Name;
            AdjustCellTabStop(cell, multipleChoices);
        }

        /// <summary>
        /// Loads the inputs.
        /// </summary>
        private void LoadInputs()
        {
            AbstractDevicesFeatures selectedProduct = this.configuration.SelectedProduct;
            // The data source only holds a row count; the cell values come from InitializeRow,
            // which the refresh below fires for every row.
            this.ultraDataSourceIO.Rows.SetCount(selectedProduct.ActualDeviceIOs.Length, true);
            this.gridIO.Rows.Refresh(RefreshRow.FireInitializeRow);
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        private void LoadSettings()
        {
            // Called on each activation, so the visibility of the second hardware column follows
            // the product currently selected.
            AbstractDevicesFeatures selectedProduct = this.configuration.SelectedProduct;

            // update existing secondary label of hardware
            columnHardware2.Hidden = !selectedProduct.UseTwoLevelHardwareIOIdentification;

            // by default, every hardware uses the preferences defined for the product
            this.LoadInputs();
        }

        private void OpenLink(UltraGridCell cell)
        {
            // The device I/O comes from the row's Tag, which InitializeRow set; the form works on
            // that I/O's current function and sensor.
            AbstractDeviceIO deviceIo = cell.Row.Tag as AbstractDeviceIO;
            DeviceIOFunction deviceIOFunction = GetSelectedDeviceIOFunction(deviceIo);
            SensorIOInfo sensorIOInfo = GetSelectedSensorIOInfo(deviceIo);

            // The using block disposes the dialog after it closes; a null form is allowed by using
            // and nothing is shown.
            using (Form customSensor = CreateCustomRangeFormFor(deviceIOFunction, sensorIOInfo))
            {
                if (customSensor != null)
                {
                    customSensor.ShowDialog(this.ParentForm);
                    // The dialog can change the range values, so the row is rebuilt to show the
                    // new range text.
                    cell.Row.Refresh(RefreshRow.FireInitializeRow, true);
                }
            }
        }

        private void PostInit()
        {
            // In the designer the grid objects are not looked up, so every field filled below
            // stays null.
            if (DesignMode)
            {
                return;
            }

            // InitializeComponent keeps these objects in local variables, so they are looked up
            // here by the shared keys and stored in fields.
            AppearancesCollection appearances = gridIO.DisplayLayout.Appearances;
            this.appearanceCustomSensor = appearances[HardwareIO.keyAppearanceCustomSensor];
            this.appearanceCustomSensorDisabled = appearances[HardwareIO.keyAppearanceCustomSensorDisabled];
            this.appearanceDisabled = appearances[HardwareIO.keyAppearanceDisabled];
            this.appearanceGenericFunction = appearances[HardwareIO.keyAppearanceGenericFunction];
            this.appearanceGenericFunctionDisabled = appearances[HardwareIO.keyAppearanceGenericFunctionDisabled];
            this.appearanceUnusedFunction = appearances[HardwareIO.keyAppearanceUnusedFunction];

            ColumnsCollection columns = gridIO.DisplayLayout.Bands[0].Columns;
            this.columnDirection = columns[HardwareIO.keyColumnDirection];
            this.columnFunction = columns[HardwareIO.keyColumnFunction];
            this.columnIO = columns[HardwareIO.keyColumnIO];
            this.columnHardware = columns[HardwareIO.keyColumnHardware];
            this.columnHardware2 = columns[HardwareIO.keyColumnHardware2];
            this.columnRange = columns[HardwareIO.keyColumnRange];
            this.columnSensor = columns[HardwareIO.keyColumnSensor];

            ValueListsCollection valueLists = this.gridIO.DisplayLayout.ValueLists;
            this.valueListFunctions = valueLists[HardwareIO.keyValueListFunctions];
            this.valueListIOs = valueLists[HardwareIO.keyValueListIOs];
            this.valueListSensors = valueLists[HardwareIO.keyValueListSensors];

            // The Range column's editor gets the link click handler; if the editor is not a
            // FormattedLinkEditor, links in range cells do nothing when clicked.
            FormattedLinkEditor editor = this.columnRange.Editor as FormattedLinkEditor;
            if (editor != null)
            {
                editor.LinkClicked += this.editor_LinkClicked;
                editor.UnderlineLinks = UnderlineLink.Both;
            }
        }

        /// <summary>
        /// A null selection is ignored, leaving whatever the list had; the finally block restores
        /// the counter even if setting the selection throws.
        /// </summary>
        private void SetSelectionNoUpdate(ValueList valueList, ValueListItem selection)
        {
            if (selection != null)
            {
                preventUpdate++;
                try
                {
                    valueList.SelectedItem = selection;
                }
                finally
                {
                    preventUpdate--;
                }
            }
        }

        /// <summary>
        /// Checks if the current device configuration is valid, regarding the I/Os
        /// </summary>
        /// <param name="focusOnGrid">if set to <tt>true</tt> if the error shows up,
        /// but it must be corrected on the I/Os grid. This is used to know if the focus must be set on the grid.</param>
        /// <returns><tt>true</tt> if the devices is valid, or <tt>false</tt> if it is not
        /// and the wizard should not proceed</returns>
        private Boolean ValidateIOs(out Boolean focusOnGrid)
        {
            // Every failure below is about the I/O setup, so the flag is set once and never
            // cleared.
            focusOnGrid = true;
            AbstractDevicesFeatures selectedProduct = this.configuration.SelectedProduct;

            // by default, volucalc doesn't use or need to use any feature
            Boolean usesVolucalcFeatures = (configuration.VolucalcConfiguration != null)
                && selectedProduct.SupportFeatures(DeviceFeatures.LiftStationFlow);

            if (usesVolucalcFeatures)
            {
                // Each algorithm needs its input: an external flow algorithm needs the measured
                // volume out function, and volumetric flow with level needs the level function.
                if (configuration.VolucalcConfiguration.MainAlgorithm == FlowAlgorithm.External
                    && !selectedProduct.IsFunctionAvailable(FunctionCode.MeasuredVolumeOut))
                {
                    MessageBox.Show(ParentForm, TelveTiaResources.WarningRequiredFlowInput,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (configuration.VolucalcConfiguration.MainAlgorithm == FlowAlgorithm.VolumetricWithLevel
                    && !selectedProduct.IsFunctionAvailable(FunctionCode.Level))
                {
                    MessageBox.Show(ParentForm, TelveTiaResources.WarningLevelSensorRequiredForVolumetricFlowWithLevel,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // Auto-calibrated level is only allowed with volumetric flow with level; in every
            // other case, including no flow features, using that sensor blocks the wizard.
            if (!usesVolucalcFeatures || configuration.VolucalcConfiguration.MainAlgorithm != FlowAlgorithm.VolumetricWithLevel)
            {
                if (selectedProduct.IsUsingSensor(SensorCode.LevelAutoCalibrate))
                {
                    MessageBox.Show(ParentForm, TelveTiaResources.WarningLevelSensorAutoCalibrationNotAvailable,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            // Blocking flow computation through a digital input also needs a level input.
            if (selectedProduct.IsFunctionAvailable(FunctionCode.DigitalInPreventFlowComputation)
                && !selectedProduct.IsFunctionAvailable(FunctionCode.Level))
            {
                MessageBox.Show(ParentForm, TelveTiaResources.WarningConditionalFlowRequireLevelInput,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // A flow and its matching volume cannot both be measured: inflow with volume in,
            // outflow with volume out, or generic flow with generic volume each block the wizard.
            if ((selectedProduct.IsFunctionAvailable(FunctionCode.MeasuredInflow)
                    && selectedProduct.IsFunctionAvailable(FunctionCode.MeasuredVolumeIn))
                || (selectedProduct.IsFunctionAvailable(FunctionCode.MeasuredOutflow)
                    && selectedProduct.IsFunctionAvailable(FunctionCode.MeasuredVolumeOut))
                || (selectedProduct.IsFunctionAvailable(FunctionCode.MeasuredFlowGeneric)
                    && selectedProduct.IsFunctionAvailable(FunctionCode.MeasuredVolumeGeneric)))
            {
                MessageBox.Show(ParentForm, TelveTiaResources.WarningCannotMeasureRelatedFlowAndVolume,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Pressure is assumed needed whenever flow features are used, then each algorithm
            // corrects it: volumetric and external need none, pump curves need level and pressure
            // for temperature, volumetric with level needs level. An algorithm not in the switch
            // keeps pressure needed and nothing else.
            Boolean needsPressureSensor = usesVolucalcFeatures;
            Boolean needsLevelSensor = false;
            Boolean needsPressureSensorForTemperature = false;
            if (usesVolucalcFeatures)
            {
                switch (configuration.VolucalcConfiguration.MainAlgorithm)
                {
                    case FlowAlgorithm.Volumetric:
                    case FlowAlgorithm.External:
                        {
                            needsPressureSensor = false;
                        }
                        break;
                    case FlowAlgorithm.PumpCurves:
                        {
                            needsPressureSensorForTemperature = true;
                            needsLevelSensor = true;
                        }
                        break;
                    case FlowAlgorithm.VolumetricWithLevel:
                        {
                            needsLevelSensor = true;
                        }
                        break;
                }
            }

            // These prompts ask before keeping sensors that are not needed; for example with
            // volumetric with level only the pump input pressure prompt can appear, and with pump
            // curves none can. Answering No to a prompt blocks the wizard.
            if (needsPressureSensor
                && !needsLevelSensor
                && selectedProduct.IsFunctionAvailable(FunctionCode.Level)
                && !ConfirmUsedFunction(TelveTiaResources.ConfirmUnneededLevelSensor))
            {
                return false;
            }

            if (needsPressureSensor
                && !needsLevelSensor
                && selectedProduct.IsFunctionAvailable(FunctionCode.PressurePumpOutput)
                && !ConfirmUsedFunction(TelveTiaResources.ConfirmUnneededPressureSensor))
            {
                return false;
            }


            if (needsPressureSensor
                && !needsPressureSensorForTemperature
                && selectedProduct.IsFunctionAvailable(FunctionCode.PressurePumpInput)
                && !ConfirmUsedFunction(TelveTiaResources.ConfirmUnneededPressureSensor))
            {
                return false;
            }

            // Analog output depends on the power source: an external battery asks, and No blocks;
            // internal batteries always block; any other source, or none chosen, passes.
            if (selectedProduct.HasEnabledAnalogOutput)
            {
                PowerSources? selectedPowerSource = this.configuration.SelectedProduct.SelectedPowerSource;
                if (selectedPowerSource.HasValue)
                {
                    switch (selectedPowerSource.Value)
                    {
                        case PowerSources.ExternalBattery:
                            {
                                String message = TelveTiaResources.WarningNoAnalogOutputOnBattery;
                                Boolean disabled = MessageBox.Show(ParentForm, message,
                                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No;
                                if (disabled)
                                {
                                    return false;
                                }
                            }
                            break;
                        case PowerSources.InternalBatteries:
                            {
                                String message = TelveTiaResources.CannotUseAnalogOutputOnBattery;
                                MessageBox.Show(ParentForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                    }
                }
            }

            return true;
        }
        #endregion Methods

        #region Event Handling

        private void editor_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The link's context is the cell that was clicked, so OpenLink can reach its row and
            // device I/O.
            UltraGridCell cell = e.Context as UltraGridCell;
            OpenLink(cell);
            // make the grid remains in edit mode
            e.OpenLink = false;
        }

        private void HardwareIO_Load(object sender, EventArgs e)
        {
            InitializeColumnsCaptions();
            // Subscribed on Load and removed in Dispose; without the removal the unit manager
            // would keep calling into a disposed page.
            this.configuration.UnitManager.OnUnitChanged += UnitManager_OnUnitChanged;
        }

        private void UnitManager_OnUnitChanged(object sender, EventArgs e)
        {
            // Range texts hold converted values, so all rows are rebuilt to show them in the new
            // unit.
            this.gridIO.Rows.Refresh(RefreshRow.FireInitializeRow);
        }
        private void HardwareIO_WizardNext(Object sender, WizardPageEventArgs e)
        {
            Boolean focusOnGrid;
            // A failed validation cancels the page change; the flag then moves focus back to the
            // grid.
            if (!ValidateIOs(out focusOnGrid))
            {
                e.Cancel = true;
                if (focusOnGrid)
                {
                    gridIO.Focus();
                }
            }
        }

        private void gridIO_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Space opens the link of the active cell, giving keyboard access to what otherwise
            // needs a mouse click.
            if (e.KeyChar == ' ') // space: check for links to open
            {
                UltraGridCell cell = gridIO.ActiveCell;

                // A cell with TabStop False offers nothing to open, such as a non-custom range, so
                // space is left to the grid there.
                if (cell != null && cell.TabStop != DefaultableBoolean.False)
                {
                    ColumnStyle columnStyle = cell.StyleResolved;
                    if (columnStyle == ColumnStyle.FormattedText)
                    {
                        this.OpenLink(cell);
                        e.Handled = true;
                    }
                }
            }
        }
        #endregion Event Handling

        private void HardwareIO_WizardBack(object sender, WizardPageEventArgs e)
        {

        }

        private void HardwareIO_PreChangePage(object sender, WizardPreChangePageArgs e)
        {
            // Any edit still pending in the active cell is discarded before the page changes, so
            // it is not committed later.
            UltraGridCell cell = this.gridIO.ActiveCell;
            if (cell != null)
            {
                cell.CancelUpdate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Fields are null when PostInit stopped early in design mode, so each one is
                // checked before use.
                if (this.columnRange != null)
                {
                    FormattedLinkEditor editor = this.columnRange.Editor as FormattedLinkEditor;
                    if (editor != null)
                    {
                        editor.LinkClicked -= this.editor_LinkClicked;
                    }
                }

                if (this.configuration != null)
                {
                    // Removes the handler added in HardwareIO_Load.
                    this.configuration.UnitManager.OnUnitChanged -= UnitManager_OnUnitChanged;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
