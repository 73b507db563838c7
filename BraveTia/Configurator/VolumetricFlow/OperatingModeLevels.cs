/*
 * Implements a wizard page where the user picks a lift-station operating mode and a measurement
 * mode, then views, and in custom mode edits, that mode's list of level states in a grid.
 * PreActivate builds a ValidationInfo from the device configuration, which decides whether the
 * page is shown, which measure types are offered and what is forced. SetActive fills both combos
 * and loads a working copy (LocalData) through OperatingModeFactory. The grid is backed by a
 * virtual UltraDataSource: its row count comes from LocalData.Entries and every cell is pulled
 * through CellDataRequested, so each change to the entries must be followed by
 * UpdateDataSourceAndGrid. Next runs a chain of validators before writing LocalData into the
 * configuration; Back writes it without validating.
 */
using BriraRa.Common.Context;
using BriraRa.Common.Units.Converters;
using BriraRa.Common.Utilities;
using BriraRa.Project.Configuration;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Sensors;
using BriraRa.Project.VolumetricFlow;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Wizard.UI;
using VolumetricFlowResources = BriraRa.BraveTia.Configurator.VolumetricFlow.VolumetricFlowResources;
using Commands = BriraRa.Common.Commands;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using BriraRa.BraveTia.Models;

namespace BriraRa.BraveTia.Configurator.VolumetricFlow
{
    /// <summary>
    /// Wizard page whose state lives in LocalData until ValidateAndSave copies it into
    /// configuration.VolucalcConfiguration.OperationMode.
    /// </summary>
    public class OperatingModeLevels : InternalWizardPage
    {
        #region Internal types

        /// <summary>
        /// Flags computed by InitializeValidationInfo each time the page is about to show, then
        /// read by the combo fillers, LoadSettings and the validators.
        /// </summary>
        private class ValidationInfo
        {
            /// <summary>
            /// Together with AllowsVolumes, decides which of the two groups of three
            /// MeasureModeInfo items FillMeasurementTypeCombo adds.
            /// </summary>
            public bool AllowsLevels { get; set; }
            public bool AllowsVolumes { get; set; }
            /// <summary>
            /// When false after InitializeValidationInfo, PreActivate cancels and the page is
            /// skipped.
            /// </summary>
            public bool DisplayPage { get; set; }
            /// <summary>
            /// Passed to OperatingModeFactory.CreateAndAdjust in LoadSettings and always added to
            /// the operating mode combo, even when GetAvailableModes would leave it out.
            /// </summary>
            public LiftStationOperatingModeId? ForcedOperatingMode { get; set; }
            public LevelMeasurementMode? ForcedMeasurementMode { get; set; }
            public MeasureType? ForcedMeasureType { get; set; }
            /// <summary>
            /// Set together with ForcedOperatingMode (MermaidCompatible); it narrows
            /// GetAvailableModes to that single mode unless technician commands are enabled, and it
            /// bypasses the well depth requirement.
            /// </summary>
            public bool OnlyForMermaid { get; set; }
            /// <summary>
            /// Read only inside InitializeValidationInfo, where it forces AllowsLevels on when the
            /// geometry area cannot be computed.
            /// </summary>
            public bool NeedLevelsForSave { get; set; }
            public bool NeedVolumesForSave { get; set; }
            /// <summary>
            /// Checked before RequireSomeMeasures in ValidateRequiredLevels, so the
            /// auto-calibration span check runs only when this is false.
            /// </summary>
            public bool RequireAllMeasures { get; set; }
            public bool RequireSomeMeasures { get; set; }
        }

        /// <summary>
        /// Measurement combo item pairing a LevelMeasurementMode with a MeasureType; the combo
        /// shows ToString, so Name is the visible text and also the key for the combo's
        /// alphabetical sort.
        /// </summary>
        private class MeasureModeInfo
        {
            public MeasureModeInfo(LevelMeasurementMode measurementMode, MeasureType measureType, string name)
            {
                MeasurementMode = measurementMode;
                MeasureType = measureType;
                Name = name;
            }

            public LevelMeasurementMode MeasurementMode { get; private set; }
            public MeasureType MeasureType { get; private set; }
            public string Name { get; private set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Comparer attached to the hidden DefaultSort column; it reaches the entries through a
        /// delegate so it always reads the current LocalData, even after LocalData is replaced.
        /// </summary>
        private class DefaultSort : IComparer
        {
            private Func<LiftStationOperatingMode> getData;

            public DefaultSort(Func<LiftStationOperatingMode> getData)
            {
                this.getData = getData;
            }

            /// <summary>
            /// Cells are mapped back to entries through Row.ListIndex, which is the position in
            /// LocalData.Entries and not the displayed position.
            /// </summary>
            int IComparer.Compare(object x, object y)
            {
                var cellX = x as UltraGridCell;
                var cellY = y as UltraGridCell;

                var localData = getData();
                OperatingModeEntry entryX = localData.Entries[cellX.Row.ListIndex];
                OperatingModeEntry entryY = localData.Entries[cellY.Row.ListIndex];

                // The sign picks the direction of the measure comparison: -1 for TotalFromBottom,
                // +1 for TotalFromTop, and 0 for BetweenLevels, where measures are ignored and
                // only State decides the order.
                int invertMeasureDesc = 0;

                switch (localData.DataMeasurementMode)
                {
                    case LevelMeasurementMode.TotalFromBottom:
                        invertMeasureDesc = -1;
                        break;
                    case LevelMeasurementMode.TotalFromTop:
                        invertMeasureDesc = +1;
                        break;
                    case LevelMeasurementMode.BetweenLevels:
                    default:
                        break;
                }

                // With the column sorted ascending, TotalFromBottom measures 2.0 and 1.5 give -1 *
                // 1 = -1, so 2.0 is listed first; TotalFromTop lists the smaller measure first.
                int result = 0;
                if (invertMeasureDesc != 0)
                {
                    // If either measure is null, result stays 0 and the State tie-breaker decides.
                    if (entryX.Measure.HasValue)
                        if (entryY.Measure.HasValue)
                            result = invertMeasureDesc * entryX.Measure.Value.CompareTo(entryY.Measure.Value);
                }

                // The arguments are swapped, so the higher State sorts first: x = 0x4 and y = 0x1
                // give 1.CompareTo(4) = -1, which puts x ahead.
                if (result == 0)
                    result = entryY.State.CompareTo(entryX.State);

                return result;
            }
        }
        /// <summary>
        /// Operating mode combo item; the Custom mode is never added to the combo, so Custom is
        /// shown by an empty selection instead.
        /// </summary>
        private class OperatingModeInfo
        {
            private string name;

            public OperatingModeInfo(LiftStationOperatingModeId id, string name = null)
            {
                Id = id;
                this.name = name;
            }

            public bool CustomMode { get { return Id == LiftStationOperatingModeId.Custom; } }
            public LiftStationOperatingModeId Id { get; private set; }
            /// <summary>
            /// Looks up the display name lazily from OperationModeIdResources, keyed by the enum
            /// name, and caches it; a missing resource gives "[Key]", so the combo never shows an
            /// empty item.
            /// </summary>
            public string Name
            {
                get
                {
                    if (name == null)
                    {
                        var key = Id.ToString();
                        name = OperationModeIdResources.ResourceManager.GetString(key);
                        if (name == null)
                            name = string.Format("[{0}]", key);
                    }
                    return name;
                }
                private set
                {
                    name = value;
                }
            }

            public override string ToString()
            {
                return Name;
            }
        }
        #endregion

        #region Constants

        /// <summary>
        /// Minimum span between entered measures that auto-calibration needs in
        /// ValidateRequiredLevels; for volume data it is scaled by volumePerMeter.
        /// </summary>
        private const double minAutoCalibrationRange = 0.1;

        /// <summary>
        /// These keys must match the column keys created in InitializeComponent; CellDataRequested
        /// and GetColumn select columns by them.
        /// </summary>
        private const string keyColumnDefaultSort = "DefaultSort";
        private const string keyColumnDescription = "Description";
        private const string keyColumnFromStates = "FromStates";
        private const string keyColumnMeasure = "Measure";
        private const string keyColumnMeasureFrom = "MeasureFrom";
        private const string keyColumnPumpCount = "PumpCount";
        private const string keyColumnPumpMask = "PumpMask";
        private const string keyColumnState = "State";

        #endregion

        #region Fields

        /// <summary>
        /// Taken from the wizard model; its VolucalcConfiguration is read throughout and written
        /// only by ValidateAndSave and InitializeValidationInfo.
        /// </summary>
        private readonly DeviceConfiguration configuration;
        /// <summary>
        /// Working operating mode edited by the page; it is replaced wholesale by
        /// OperatingModeFactory calls, so always write it through LocalData to keep the description
        /// cache in step.
        /// </summary>
        private LiftStationOperatingMode localData;
        private ValidationInfo validationInfo;
        /// <summary>
        /// Lazily built over LocalData.Entries; null means it must be rebuilt.
        /// </summary>
        private StateDescriptionHelper stateDescriptionHelper;
        private LengthUnitConverter lengthConverter;
        /// <summary>
        /// Converter for the current DataMeasureType, used to show and read back the Measure column
        /// and to format the calibration range message; refreshed by UpdateMeasurementControls.
        /// </summary>
        private IUnitConverter measureColumnUnitConverter;
        /// <summary>
        /// A counter rather than a bool, so nested guarded sections keep the combo handlers
        /// suppressed until the outermost section finishes.
        /// </summary>
        private int preventUpdate;

        #endregion

        #region Properties

        /// <summary>
        /// The setter drops the description helper because that helper was built over the previous
        /// entries list.
        /// </summary>
        private LiftStationOperatingMode LocalData
        {
            get
            {
                return localData;
            }
            set
            {
                localData = value;
                stateDescriptionHelper = null;
            }
        }

        private bool CustomMode
        {
            get { return LocalData.Id == LiftStationOperatingModeId.Custom; }
        }

        private StateDescriptionHelper StateDescriptionHelper
        {
            get
            {
                if (stateDescriptionHelper == null)
                    stateDescriptionHelper = new StateDescriptionHelper(LocalData.Entries);
                return stateDescriptionHelper;
            }
        }

        /// <summary>
        /// True when ValidationInfo exists and the page is not both Mermaid-only and forced to a
        /// mode; InitializeValidationInfo sets those two together, so on a Mermaid-only page custom
        /// mode needs technician commands.
        /// </summary>
        private bool SupportCustomMode
        {
            get
            {
                if (validationInfo != null)
                    if (!validationInfo.OnlyForMermaid || !validationInfo.ForcedOperatingMode.HasValue)
                        return true;
                if (FormAppBase.ApplicationContext.IsCommandEnabled(Commands.CommandGroups.Technician))
                    return true;
                return false;
            }
        }

        private MeasureModeInfo SelectedMeasurementMode
        {
            get { return comboBoxMeasurementMode.SelectedItem as MeasureModeInfo; }
        }

        /// <summary>
        /// Returns the enum's zero value when no measurement mode is selected.
        /// </summary>
        private MeasureType SelectedMeasureType
        {
            get
            {
                var x = SelectedMeasurementMode;
                if (x == null)
                    return 0;
                return x.MeasureType;
            }
        }

        private OperatingModeInfo SelectedOperatingMode
        {
            get { return comboBoxOperatingMode.SelectedItem as OperatingModeInfo; }
        }

        /// <summary>
        /// The getter maps the first selected row to its entry by ListIndex; the setter clears the
        /// selection and selects the first row whose entry is == value, leaving nothing selected
        /// when no row matches.
        /// </summary>
        private OperatingModeEntry SelectedOperationModeEntry
        {
            get
            {
                var index = SelectedOperationModeEntryIndex;
                if (index.HasValue)
                    return LocalData.Entries[index.Value];
                return null;
            }
            set
            {
                if (value != SelectedOperationModeEntry)
                {
                    gridLevels.Selected.Rows.Clear();
                    foreach (var row in gridLevels.Rows)
                        if (LocalData.Entries[row.ListIndex] == value)
                        {
                            row.Selected = true;
                            gridLevels.ActiveRow = row;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// This is an index into LocalData.Entries (ListIndex), not a displayed row position,
        /// because the grid is sorted by DefaultSort.
        /// </summary>
        private int? SelectedOperationModeEntryIndex
        {
            get
            {
                var selectedRows = gridLevels.Selected.Rows;
                if (selectedRows.Count > 0)
                    return selectedRows[0].ListIndex;
                return null;
            }
        }

        #endregion

        #region Operations

        /// <summary>
        /// Only builds the controls and keeps the configuration; page data is loaded on SetActive.
        /// </summary>
        public OperatingModeLevels(IWizardConfigurationModel model)
        {
            InitializeComponent();
            this.configuration = model.Configuration;
        }

        /// <summary>
        /// Works only in custom mode; ShowEditor assigns the new entry's State.
        /// </summary>
        private void AddNewOperationState()
        {
            if (CustomMode)
            {
                var newEntry = new OperatingModeEntry();
                ShowEditor(newEntry);
            }
        }

        /// <summary>
        /// Yes/No/Cancel is offered only when removing the selection would leave another entry with
        /// no source state (FindFirstUnreachableEntry ignoring the selection's state): Yes also
        /// deletes entries that become unreachable, No deletes just the selection, Cancel does
        /// nothing. Otherwise a plain Yes/No is shown.
        /// </summary>
        private bool ConfirmDeleteOperationModeEntry(OperatingModeEntry selection, out bool recursiveDelete)
        {
            var firstUnreachableEntry = FindFirstUnreachableEntry(selection.State);
            bool doIt = false;
            recursiveDelete = false;

            string message;

            if (firstUnreachableEntry != null)
            {
                message = string.Format(VolumetricFlowResources.ConfirmRecursiveDelete, selection.State);
                DialogResult result = MessageBox.Show(ParentForm, message, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                switch (result)
                {
                    case DialogResult.Cancel:
                        break;
                    case DialogResult.Yes:
                        doIt = recursiveDelete = true;
                        break;
                    case DialogResult.No:
                        doIt = true;
                        break;
                }
            }
            else
            {
                message = string.Format(VolumetricFlowResources.ConfirmSimpleDelete, selection.State);
                DialogResult result = MessageBox.Show(ParentForm, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                switch (result)
                {
                    case DialogResult.Yes:
                        doIt = true;
                        break;
                    case DialogResult.No:
                        break;
                }
            }

            return doIt;
        }

        /// <summary>
        /// Removes the entry, then renumbers the remaining single-bit states so the bits stay
        /// packed; with recursive delete it repeats on any entry left without sources.
        /// </summary>
        private void DeleteOperationModeEntry(OperatingModeEntry selection)
        {
            int? selected = null;
            bool recursiveDelete = false;
            if (ConfirmDeleteOperationModeEntry(selection, out recursiveDelete))
            {
                // The loop starts with the chosen entry and, in recursive mode, continues with
                // each entry that the renumbering left unreachable.
                OperatingModeEntry firstUnreachableEntry = selection;
                do
                {
                    var mask = firstUnreachableEntry.State;
                    // mask - 1 sets all bits below the removed state, which assumes State holds
                    // exactly one bit.
                    var sourceMask = mask - 1;
                    int index = LocalData.Entries.IndexOf(firstUnreachableEntry);
                    LocalData.Entries.RemoveAt(index);

                    // selected keeps the index of the first removal, lowered for each later
                    // removal that lies before it, so the selection lands near where it started.
                    if (selected.HasValue)
                    {
                        if (index < selected.Value)
                            selected -= 1;
                    }
                    else
                    {
                        selected = index;
                    }

                    firstUnreachableEntry = null;
                    foreach (var entry in LocalData.Entries)
                    {
                        // Bits below the removed state are kept, bits above move down one place,
                        // and the removed bit is dropped. Removing 0x4 (sourceMask 0x3) from
                        // ComingFrom 0xD: extract = 0x1, move = 0x6 & ~0x3 = 0x4, new ComingFrom =
                        // 0x5.
                        var extractMask = entry.ComingFrom & sourceMask;
                        var moveMask = (LevelStates)(ushort)(((ushort)entry.ComingFrom) >> 1);
                        moveMask &= ~sourceMask;
                        // LevelStates.All is left as is, so "from any state" keeps its meaning
                        // after renumbering.
                        if (entry.ComingFrom != LevelStates.All)
                            entry.ComingFrom = moveMask | extractMask;

                        // States above the removed bit shift down one, matching the ComingFrom
                        // remapping above; for example 0x8 becomes 0x4 when 0x4 is removed.
                        if ((ushort)entry.State > (ushort)mask)
                            entry.State = (LevelStates)(ushort)(((ushort)entry.State) >> 1);
                    }

                    // After renumbering, any entry whose ComingFrom is now empty becomes the next
                    // to delete; the loop ends when none is found.
                    if (recursiveDelete)
                        firstUnreachableEntry = FindFirstUnreachableEntry();

                } while (firstUnreachableEntry != null);

                UpdateDataSourceAndGrid();
            }

            // When the delete was not confirmed, selected is still null and the selection is left
            // alone; otherwise the index is clamped to the last row, and an empty grid selects
            // nothing.
            if (selected.HasValue)
            {
                gridLevels.Selected.Rows.Clear();
                int index = Math.Min(selected.Value, gridLevels.Rows.Count - 1);
                if (index >= 0)
                {
                    var row = gridLevels.Rows[index];
                    row.Selected = true;
                    gridLevels.ActiveRow = row;
                }
            }
        }

        /// <summary>
        /// Delete only works in custom mode and needs a selected row.
        /// </summary>
        private void DeleteSelectedOperationState()
        {
            if (CustomMode)
            {
                var oldEntry = SelectedOperationModeEntry;
                if (oldEntry != null)
                    DeleteOperationModeEntry(oldEntry);
            }
        }

        /// <summary>
        /// Swaps two entries by list index, refreshes the virtual grid, and selects the grid row at
        /// newIndex.
        /// </summary>
        private void ExchangeItemsPositions(int selectedIndex, int newIndex)
        {
            var temp = LocalData.Entries[selectedIndex];
            LocalData.Entries[selectedIndex] = LocalData.Entries[newIndex];
            LocalData.Entries[newIndex] = temp;

            UpdateDataSourceAndGrid();

            gridLevels.Selected.Rows.Clear();
            var selected = gridLevels.Rows[newIndex];
            selected.Selected = true;
            gridLevels.ActiveRow = selected;
        }

        /// <summary>
        /// Adds three items per allowed measure type, up to six; the combo is Sorted, so the shown
        /// order follows the item names, not this insertion order.
        /// </summary>
        private void FillMeasurementTypeCombo()
        {
            comboBoxMeasurementMode.Items.Clear();
            if (validationInfo.AllowsLevels)
            {
                var info1 = new MeasureModeInfo(LevelMeasurementMode.TotalFromTop, MeasureType.Length, VolumetricFlowResources.MeasureType_TotalFromTop_Length);
                var info2 = new MeasureModeInfo(LevelMeasurementMode.TotalFromBottom, MeasureType.Length, VolumetricFlowResources.MeasureType_TotalFromBottom_Length);
                var info3 = new MeasureModeInfo(LevelMeasurementMode.BetweenLevels, MeasureType.Length, VolumetricFlowResources.MeasureType_BetweenLevels_Length);
                comboBoxMeasurementMode.Items.AddRange(new object[] { info1, info2, info3 });
            }
            if (validationInfo.AllowsVolumes)
            {
                var info1 = new MeasureModeInfo(LevelMeasurementMode.TotalFromTop, MeasureType.Volume, VolumetricFlowResources.MeasureType_TotalFromTop_Volume);
                var info2 = new MeasureModeInfo(LevelMeasurementMode.TotalFromBottom, MeasureType.Volume, VolumetricFlowResources.MeasureType_TotalFromBottom_Volume);
                var info3 = new MeasureModeInfo(LevelMeasurementMode.BetweenLevels, MeasureType.Volume, VolumetricFlowResources.MeasureType_BetweenLevels_Volume);
                comboBoxMeasurementMode.Items.AddRange(new object[] { info1, info2, info3 });
            }
        }

        /// <summary>
        /// Rebuilds the operating mode items from a SortedSet, which drops duplicates when the
        /// saved, forced and previously selected modes repeat an available one.
        /// </summary>
        private void FillOperatingModeCombo(bool keepComboSelection = false)
        {
            LiftStationOperatingModeId? comboSelection = null;
            if (keepComboSelection)
            {
                var opMode = SelectedOperatingMode;
                if (opMode != null)
                    comboSelection = opMode.Id;
            }

            comboBoxOperatingMode.Items.Clear();

            var useAllModes = FormAppBase.ApplicationContext.IsCommandEnabled(Commands.CommandGroups.Technician);
            var available = GetAvailableModes(useAllModes);
            // On the first fill the saved configuration mode is offered even if it is not
            // otherwise available; a refill (keepComboSelection) keeps only the previous selection
            // instead.
            if (!keepComboSelection)
                if (configuration.VolucalcConfiguration.OperationMode != null)
                    available.Add(configuration.VolucalcConfiguration.OperationMode.Id);
            if (validationInfo.ForcedOperatingMode.HasValue)
                available.Add(validationInfo.ForcedOperatingMode.Value);
            if (comboSelection.HasValue)
                available.Add(comboSelection.Value);

            // Custom is removed because custom mode is shown by an empty combo selection, which
            // UpdateCustomOperationModeControls sets.
            available.Remove(LiftStationOperatingModeId.Custom);
            var infoSet = new OperatingModeInfo[available.Count];
            int index = 0;
            foreach (var id in available)
                infoSet[index++] = new OperatingModeInfo(id);
            comboBoxOperatingMode.Items.AddRange(infoSet);

            // Restores the previous selection after Items.Clear emptied it; a mode missing from
            // the new list leaves nothing selected.
            if (comboSelection != null)
                SelectOperationMode(comboSelection.Value);
        }

        /// <summary>
        /// Returns the first entry whose ComingFrom has no bit outside statesToIgnore; with the
        /// default 0 that is the first entry whose ComingFrom is empty, or null if there is none.
        /// </summary>
        private OperatingModeEntry FindFirstUnreachableEntry(LevelStates statesToIgnore = 0)
        {
            var statesToLookup = ~statesToIgnore;
            foreach (var entry in LocalData.Entries)
            {
                var mask = entry.ComingFrom & statesToLookup;
                if (mask == 0)
                    return entry;
            }
            return null;
        }

        /// <summary>
        /// ORs all used states into one mask and offers a single bit from the 16-bit complement;
        /// for used states 0x1, 0x2 and 0x8 the free mask is 0xFFF4. When all 16 bits are taken it
        /// returns 0, which ShowEditor reports as too many states.
        /// </summary>
        private LevelStates FindNextAvailableState()
        {
            LevelStates mask = 0;
            foreach (var entry in LocalData.Entries)
                mask |= entry.State;

            var newState = 0xFFFF & ~(ushort)mask;
            LevelStates result = 0;
            if (newState != 0)
                result = (LevelStates)BinaryEncoding.RightMostBit((ushort)newState);
            return result;
        }

        /// <summary>
        /// With includeAllModes every mode except Custom is returned; otherwise a Mermaid-only page
        /// gets just MermaidCompatible and other pages get the three level-based modes.
        /// ValidateOperationMode always passes false, so a mode listed only for technicians fails
        /// validation.
        /// </summary>
        private SortedSet<LiftStationOperatingModeId> GetAvailableModes(bool includeAllModes)
        {
            var available = new SortedSet<LiftStationOperatingModeId>();
            if (includeAllModes || !validationInfo.OnlyForMermaid)
            {
                available.Add(LiftStationOperatingModeId.CommonStopLevel);
                available.Add(LiftStationOperatingModeId.SharedIntermediateLevels);
                available.Add(LiftStationOperatingModeId.DistinctStartsAndStops);
            }
            if (includeAllModes || validationInfo.OnlyForMermaid)
            {
                available.Add(LiftStationOperatingModeId.MermaidCompatible);
            }
            if (includeAllModes)
            {
                available.Add(LiftStationOperatingModeId.SmartMode);
            }
            return available;
        }

        private UltraGridColumn GetColumn(string key)
        {
            return gridLevels.DisplayLayout.Bands[0].Columns[key];
        }

        /// <summary>
        /// The Measure caption is not set here; it depends on the measurement mode and units and is
        /// set by UpdateDistanceColumns.
        /// </summary>
        private void InitializeColumnsCaptions()
        {
            var columns = gridLevels.DisplayLayout.Bands[0].Columns;
            columns[keyColumnDescription].Header.Caption = VolumetricFlowResources.CaptionColumnDescription;
            columns[keyColumnFromStates].Header.Caption = VolumetricFlowResources.CaptionColumnFromStates;
            columns[keyColumnMeasureFrom].Header.Caption = VolumetricFlowResources.CaptionColumnMeasureFrom;
            columns[keyColumnPumpCount].Header.Caption = VolumetricFlowResources.CaptionColumnPumpCount;
            columns[keyColumnPumpMask].Header.Caption = VolumetricFlowResources.CaptionColumnPumpMask;
            columns[keyColumnState].Header.Caption = VolumetricFlowResources.CaptionColumnState;
        }

        /// <summary>
        /// The page is considered only when there are pumps and well dimensions are enabled.
        /// Volumetric shows it and requires all measures; VolumetricWithLevel shows it only when
        /// the product uses the LevelAutoCalibrate sensor. Otherwise the Mermaid setting may show
        /// it with a forced mode. The geometry then decides whether levels, volumes, or neither are
        /// allowed, and neither hides the page.
        /// </summary>
        private void InitializeValidationInfo()
        {
            validationInfo = new ValidationInfo();

            var volucalcConfig = configuration.VolucalcConfiguration;
            if (volucalcConfig != null)
            {
                if (volucalcConfig.TotalPumps != 0 &&
                    volucalcConfig.WellDimensions.Enabled)
                {
                    var controlLevels = false;
                    switch (volucalcConfig.MainAlgorithm)
                    {
                        case FlowAlgorithm.Volumetric:
                            validationInfo.DisplayPage = true;
                            validationInfo.NeedVolumesForSave = true;
                            validationInfo.RequireAllMeasures = true;
                            validationInfo.RequireSomeMeasures = true;
                            break;
                        case FlowAlgorithm.VolumetricWithLevel:
                            controlLevels = true;
                            break;
                        default:
                            break;
                    }

                    // Volumetric also goes through the sensor check, so with an auto-calibrating
                    // level sensor it needs levels as well as volumes.
                    if (validationInfo.DisplayPage)
                        controlLevels = true;
                    if (controlLevels)
                        if (configuration.SelectedProduct.IsUsingSensor(SensorCode.LevelAutoCalibrate))
                        {
                            validationInfo.DisplayPage = true;
                            validationInfo.NeedLevelsForSave = true;
                            validationInfo.RequireSomeMeasures = true;
                        }

                    // The Mermaid fallback applies only when neither algorithm branch has already
                    // shown the page.
                    if (!validationInfo.DisplayPage)
                        if (ConfiguratorSettings.Default.ConfigureWellDimensionsForMermaid)
                        {
                            validationInfo.DisplayPage = true;
                            validationInfo.OnlyForMermaid = true;
                            validationInfo.ForcedOperatingMode = LiftStationOperatingModeId.MermaidCompatible;
                        }

                    if (validationInfo.DisplayPage)
                    {
                        var wDim = volucalcConfig.WellDimensions;
                        var area = wDim.ComputeGeometryArea();
                        // A known area converts between length and volume, so both measure types
                        // are allowed.
                        if (area.HasValue)
                        {
                            validationInfo.AllowsLevels = true;
                            validationInfo.AllowsVolumes = true;
                        }
                        else
                        {
                            var tipo = wDim.GeometryMeasureType;
                            switch (tipo)
                            {
                                case MeasureType.Length:
                                    // Length geometry allows levels except on a Mermaid-only page.
                                    validationInfo.AllowsLevels = !validationInfo.OnlyForMermaid;
                                    break;
                                case MeasureType.Area:
                                    validationInfo.AllowsLevels = true;
                                    break;
                                // Volume geometry allows only volumes; if the saved mode was
                                // entered in another measure type, the measurement mode is forced
                                // to BetweenLevels as well.
                                case MeasureType.Volume:
                                    validationInfo.AllowsVolumes = true;
                                    validationInfo.ForcedMeasureType = MeasureType.Volume;
                                    var mode = volucalcConfig.OperationMode;
                                    if (mode != null)
                                        if (mode.UserMeasureType != MeasureType.Volume)
                                            validationInfo.ForcedMeasurementMode = LevelMeasurementMode.BetweenLevels;
                                    break;
                                case MeasureType.RotationSpeed:
                                    break;
                                case MeasureType.Time:
                                    break;
                            }

                            // Requirements from the algorithm override what the geometry alone
                            // allowed.
                            if (validationInfo.NeedLevelsForSave)
                                validationInfo.AllowsLevels = true;
                            if (validationInfo.NeedVolumesForSave)
                                validationInfo.AllowsVolumes = true;
                        }
                        if (!validationInfo.AllowsLevels && !validationInfo.AllowsVolumes)
                            validationInfo.DisplayPage = false;
                    }
                }
                // The saved mode's ShouldSave follows DisplayPage here; ValidateAndSave sets it
                // again, taking the Mermaid setting into account.
                if (volucalcConfig.OperationMode != null)
                {
                    volucalcConfig.OperationMode.ShouldSave = validationInfo.DisplayPage;
                }
            }
        }

        /// <summary>
        /// The order matters: LocalData must exist before the combos are selected from it, and the
        /// converter must be set by UpdateMeasurementControls before the grid refresh pulls Measure
        /// cells. SetActive calls this inside preventUpdate, so the combo selections made here do
        /// not rebuild LocalData.
        /// </summary>
        private void LoadSettings()
        {
            var volucalcConfig = configuration.VolucalcConfiguration;

            LocalData = OperatingModeFactory.CreateAndAdjust(volucalcConfig, null, validationInfo.ForcedOperatingMode, validationInfo.ForcedMeasurementMode, validationInfo.ForcedMeasureType);
            SelectOperationMode(LocalData.Id);
            UpdateOperatingModeComboEnabling();

            SelectMeasurementMode(LocalData.DataMeasurementMode, LocalData.DataMeasureType);
            UpdateMeasurementControls();

            UpdateDataSourceAndGrid();
            // The sort is set after the rows exist and uses the current LocalData through its
            // delegate.
            SetDefaultSort();

            // In custom mode this also clears the operating mode combo selection.
            UpdateCustomOperationModeControls(CustomMode);
            linkLabelCustomize.Enabled = SupportCustomMode;
        }

        /// <summary>
        /// The editor gets a clone, so cancelling leaves the stored entry unchanged; on OK the
        /// clone replaces it at the same index.
        /// </summary>
        private void ModifySelectedOperationState()
        {
            if (CustomMode)
            {
                var index = SelectedOperationModeEntryIndex;
                if (index.HasValue)
                {
                    var oldEntry = LocalData.Entries[index.Value];
                    ShowEditor(oldEntry.Clone(), index);
                }
            }
        }

        /// <summary>
        /// Selects the first item matching both values; with no match the current selection is left
        /// unchanged.
        /// </summary>
        private void SelectMeasurementMode(LevelMeasurementMode measurementMode, MeasureType measureType)
        {
            foreach (var obj in comboBoxMeasurementMode.Items)
            {
                var item = obj as MeasureModeInfo;
                if (item != null)
                    if (item.MeasurementMode == measurementMode && item.MeasureType == measureType)
                    {
                        comboBoxMeasurementMode.SelectedItem = item;
                        break;
                    }
            }
        }

        /// <summary>
        /// Selects by Id; Custom is never in the combo, so a custom LocalData leaves the previous
        /// selection, which UpdateCustomOperationModeControls clears.
        /// </summary>
        private void SelectOperationMode(LiftStationOperatingModeId id)
        {
            foreach (var obj in comboBoxOperatingMode.Items)
            {
                var item = obj as OperatingModeInfo;
                if (item != null)
                    if (item.Id == id)
                    {
                        comboBoxOperatingMode.SelectedItem = item;
                        break;
                    }
            }
        }

        /// <summary>
        /// Sorts by the hidden DefaultSort column, whose comparer reads the entries rather than
        /// cell values; false means ascending.
        /// </summary>
        private void SetDefaultSort()
        {
            var band = gridLevels.DisplayLayout.Bands[0];
            var col = band.Columns[keyColumnDefaultSort];
            col.SortComparer = new DefaultSort(() => LocalData);
            band.SortedColumns.Clear();
            band.SortedColumns.Add(col, false);
        }

        /// <summary>
        /// For an added entry a fresh state bit is assigned first, and if none is left the editor
        /// is not shown. On OK the entry is appended or replaces the one at updateIndex; a new row
        /// is found by ListIndex because the sorted grid may not show it last.
        /// </summary>
        private void ShowEditor(OperatingModeEntry newEntry, int? updateIndex = null)
        {
            var add = !updateIndex.HasValue;

            var showEditor = true;
            if (add)
            {
                newEntry.State = FindNextAvailableState();
                if (newEntry.State == 0)
                {
                    MessageBox.Show(ParentForm, VolumetricFlowResources.WarningTooManyOperationStates, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    showEditor = false;
                }
            }

            if (showEditor)
            {
                using (var frm = new FormOperationLevelEditor(newEntry, localData, configuration.UnitManager, add))
                {
                    var result = frm.ShowDialog(ParentForm);
                    if (result == DialogResult.OK)
                    {
                        if (add)
                            LocalData.Entries.Add(newEntry);
                        else
                            LocalData.Entries[updateIndex.Value] = newEntry;

                        UpdateDataSourceAndGrid();

                        if (add)
                        {
                            gridLevels.Selected.Rows.Clear();
                            var lastRow = LocalData.Entries.Count - 1;
                            foreach (var row in gridLevels.Rows)
                            {
                                if (row.ListIndex == lastRow)
                                {
                                    row.Selected = true;
                                    gridLevels.ActiveRow = row;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Custom mode shows the edit panel and hides Description; State, sources, pump count and
        /// pump mask are hidden outside custom mode unless technician commands are enabled.
        /// </summary>
        private void UpdateCustomOperationModeControls(bool newCustomMode)
        {
            panelRight.Enabled = newCustomMode;
            panelRight.Visible = newCustomMode;
            // Setting SelectedIndex raises the combo's SelectedIndexChanged, so callers run this
            // inside preventUpdate or from that handler itself.
            if (newCustomMode)
                comboBoxOperatingMode.SelectedIndex = -1;
            var showCustomColumns = newCustomMode;
            var hideServiceColumns = (!newCustomMode && !FormAppBase.ApplicationContext.IsCommandEnabled(Commands.CommandGroups.Technician));

            GetColumn(keyColumnState).Hidden = hideServiceColumns;
            GetColumn(keyColumnFromStates).Hidden = hideServiceColumns;
            GetColumn(keyColumnPumpCount).Hidden = hideServiceColumns;
            GetColumn(keyColumnPumpMask).Hidden = hideServiceColumns;
            GetColumn(keyColumnDescription).Hidden = showCustomColumns;
        }

        /// <summary>
        /// The data source is virtual: SetCount sizes it to the entries, and clearing cached values
        /// makes every cell ask CellDataRequested again.
        /// </summary>
        private void UpdateDataSourceAndGrid()
        {
            ultraDataSourceLevels.Rows.SetCount(LocalData.Entries.Count);
            ultraDataSourceLevels.ResetCachedValues();
            gridLevels.Refresh();
        }

        /// <summary>
        /// Builds the Measure caption from the first resource found among
        /// "MeasureName_{mode}_{type}", "MeasureName_Default_{type}" and "MeasureName_Default",
        /// formatting {0} with the unit symbol; for TotalFromTop and Length the first key is
        /// "MeasureName_TotalFromTop_Length". If none exists the caption is empty.
        /// </summary>
        private void UpdateDistanceColumns()
        {
            UltraGridColumn column;
            var measurementMode = LocalData.DataMeasurementMode;
            var measureType = LocalData.DataMeasureType;

            var resourceKey = string.Format("MeasureName_{0}_{1}", measurementMode.ToString(), measureType.ToString());

            var resources = VolumetricFlowResources.ResourceManager;
            var text = resources.GetString(resourceKey);
            if (text == null)
            {
                var resourceKey2 = string.Format("MeasureName_Default_{0}", measureType.ToString());
                text = resources.GetString(resourceKey2);
                if (text == null)
                {
                    var resourceKey3 = "MeasureName_Default";
                    text = resources.GetString(resourceKey3);
                }
            }

            var resultText = string.Empty;
            if (text != null)
            {
                var units = configuration.UnitManager.GetConverter(measureType).UnitSymbol;
                resultText = string.Format(text, units);
            }
            column = GetColumn(keyColumnMeasure);
            column.Header.Caption = resultText;

            // MeasureFrom, which shows the previous entry's reference, is visible only for
            // BetweenLevels.
            var isVisible = (measurementMode == LevelMeasurementMode.BetweenLevels);
            column = GetColumn(keyColumnMeasureFrom);
            column.Hidden = !isVisible;
        }

        /// <summary>
        /// The converter is replaced before the caption, which reads the unit symbol for the same
        /// measure type.
        /// </summary>
        private void UpdateMeasurementControls()
        {
            var measureType = LocalData.DataMeasureType;
            measureColumnUnitConverter = configuration.UnitManager.GetConverter(measureType);
            UpdateDistanceColumns();
        }

        /// <summary>
        /// With a single item the combo stays enabled only while nothing is selected, so that one
        /// mode can be picked but not changed afterwards; with no items it is disabled.
        /// </summary>
        private void UpdateOperatingModeComboEnabling()
        {
            switch (comboBoxOperatingMode.Items.Count)
            {
                case 0:
                    comboBoxOperatingMode.Enabled = false;
                    break;
                case 1:
                    comboBoxOperatingMode.Enabled = (SelectedOperatingMode == null);
                    break;
                default:
                    comboBoxOperatingMode.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the entries for the chosen mode, passing the old LocalData to
        /// OperatingModeFactory; nothing happens until both combos have a selection.
        /// </summary>
        private void UpdateOperatingModeEntries()
        {
            var opMode = SelectedOperatingMode;
            var measureMode = SelectedMeasurementMode;
            if (opMode != null && measureMode != null)
            {
                LocalData = OperatingModeFactory.CreateAndAdjust(configuration.VolucalcConfiguration, LocalData, opMode.Id, measureMode.MeasurementMode, measureMode.MeasureType);
                UpdateDataSourceAndGrid();
            }
        }

        /// <summary>
        /// Validation uses &amp;&amp;, so the first failing check shows its own message and the
        /// rest are skipped. The state graph check runs only in custom mode, and the well depth
        /// read before validation is written back with LocalData only when everything passed.
        /// </summary>
        private bool ValidateAndSave(bool validate)
        {
            var result = true;

            var volucalcConfig = configuration.VolucalcConfiguration;
            var savedWellDepth = volucalcConfig.WellDepth;

            if (validate)
            {
                var mode = SelectedMeasurementMode;
                result =
                    ValidateOperationMode() &&
                    (
                        ValidateMeasurementMode(mode) &&
                        (!CustomMode || ValidateStates(true)) &&
                        ValidateRequiredLevels() &&
                        ValidateRequiredWellDepth(savedWellDepth, mode) &&
                        ValidateMeasures() &&
                        ValidateRelativeMeasures() &&
                        ValidateWellDepth(savedWellDepth, mode)
                    );
            }

            // With validate false (Back), result stays true, so LocalData is stored without any
            // checks.
            if (result)
            {
                volucalcConfig.WellDepth = savedWellDepth;
                volucalcConfig.OperationMode = LocalData;
            }

            // ShouldSave is refreshed whether or not validation passed.
            if (volucalcConfig.OperationMode != null)
            {
                volucalcConfig.OperationMode.ShouldSave = validationInfo.DisplayPage && (!validationInfo.OnlyForMermaid || ConfiguratorSettings.Default.ConfigureWellDimensionsForMermaid);
            }
            return result;
        }

        /// <summary>
        /// A missing selection shows a warning and moves focus to the measurement combo.
        /// </summary>
        private bool ValidateMeasurementMode(MeasureModeInfo mode)
        {
            var result = true;

            if (mode == null)
            {
                MessageBox.Show(ParentForm, VolumetricFlowResources.MustSelectMeasurementMode, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                result = false;
            }

            if (!result)
                comboBoxMeasurementMode.Focus();
            return result;
        }

        /// <summary>
        /// Converts each entry's measure into a value comparable with the level sensor range and
        /// fails at the first value outside it. For Length with TotalFromTop and a depth of 5, a
        /// measure of 1.2 gives 5 - 1.2 = 3.8; BetweenLevels sums measures in list order, so 0.5
        /// then 0.3 give 0.5 and 0.8; TotalFromBottom uses the measure itself.
        /// </summary>
        private bool ValidateMeasures()
        {
            var result = true;

            double? wellDepth = 0;
            double? lenToVol = null;
            switch (LocalData.DataMeasureType)
            {
                case MeasureType.Length:
                    lenToVol = 1;
                    break;
                // For Volume the factor is 1e-3 divided by the geometry area; a null area makes
                // the factor null and the whole range check is skipped.
                case MeasureType.Volume:
                    const double to_meters = 1e-3;
                    var geometryArea = configuration.VolucalcConfiguration.WellDimensions.ComputeGeometryArea();
                    lenToVol = to_meters / geometryArea;
                    break;
            }

            if (lenToVol != null)
            {
                var needToReverseSign = false;
                const int reverseSign = -1;
                switch (LocalData.DataMeasurementMode)
                {
                    case LevelMeasurementMode.BetweenLevels:
                        needToReverseSign = true;
                        break;
                    case LevelMeasurementMode.TotalFromTop:
                        // Also skipped when TotalFromTop has no well depth, because the null depth
                        // leaves wellDepth null.
                        wellDepth = configuration.VolucalcConfiguration.WellDepth * lenToVol;
                        lenToVol *= reverseSign;
                        break;
                    case LevelMeasurementMode.TotalFromBottom:
                        break;
                    default:
                        lenToVol = null;
                        break;
                }

                if (lenToVol != null && wellDepth != null)
                {
                    // Keyed by State, so each entry needs a distinct State, since Dictionary.Add
                    // throws on a repeated key; null measures give null targets, which the range
                    // loop skips.
                    var targetVolumes = new Dictionary<LevelStates, double?>();
                    double? accumulatedLen = 0;
                    foreach (var item in LocalData.Entries)
                    {
                        if (needToReverseSign)
                        {
                            accumulatedLen += item.Measure;
                            targetVolumes.Add(item.State, wellDepth + accumulatedLen * lenToVol);
                        }
                        else
                        {
                            targetVolumes.Add(item.State, wellDepth + item.Measure * lenToVol);
                        }
                    }

                    // Check Measure Ranges
                    double fromData;
                    double toData;
                    bool estimated;
                    // Only an exact, non-estimated sensor range is checked; otherwise every
                    // measure passes.
                    if (configuration.FindLevelSensorRange(out fromData, out toData, out estimated))
                    {
                        if (!estimated)
                        {
                            foreach (var stateMeasure in targetVolumes)
                            {
                                if (stateMeasure.Value != null
                                    && ((stateMeasure.Value < fromData) || (stateMeasure.Value > toData))
                                )
                                {
                                    MessageBox.Show(ParentForm, VolumetricFlowResources.WarningMeasureOutOfRange, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    result = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A selected mode must be in the non-technician available set; no selection is accepted
        /// only in custom mode, and only when custom mode is supported; anything else asks the user
        /// to select a mode.
        /// </summary>
        private bool ValidateOperationMode()
        {
            bool result = true;

            string message = null;
            var operationMode = SelectedOperatingMode;
            if (operationMode != null)
            {
                var availableModes = GetAvailableModes(false);
                if (!availableModes.Contains(operationMode.Id))
                    message = VolumetricFlowResources.WarningUnavailableOperatingMode;
            }
            else if (CustomMode)
            {
                if (!SupportCustomMode)
                    message = VolumetricFlowResources.WarningUnavailableOperatingMode;
            }
            else
            {
                message = VolumetricFlowResources.MustSelectOperationMode;
            }

            if (message != null)
            {
                MessageBox.Show(ParentForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                result = false;
            }

            if (!result)
                comboBoxOperatingMode.Focus();
            return result;
        }

        /// <summary>
        /// Uses a conflict limit of 0.01 for non-volume data and 100 for volume data. The user may
        /// accept the conflicts (No is the default); otherwise the entry of the first conflict is
        /// selected and focus moves to the grid.
        /// </summary>
        private bool ValidateRelativeMeasures()
        {
            const double commonLimitMeters = 0.01;
            const double commonLimitFeet = 100;
            var commonLimit = LocalData.DataMeasureType == MeasureType.Volume ? commonLimitFeet : commonLimitMeters;

            var validator = new OperationModeHeightValidator(LocalData.Entries, LocalData.DataMeasurementMode, configuration.VolucalcConfiguration.TotalPumps, commonLimit);
            var errorList = validator.FindHeightConflicts();
            if (errorList.Any())
            {
                switch (MessageBox.Show(ParentForm, VolumetricFlowResources.ConfirmHeightConflicts, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
                {
                    case DialogResult.Yes:
                        return true;
                    default:
                        SelectedOperationModeEntry = errorList.First().FromState;
                        gridLevels.Focus();
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Either every entry must have a measure, or, for auto-calibration, at least two measures
        /// spanning minAutoCalibrationRange. For Volume the span is scaled by 0.001 per square
        /// metre of area: an area of 2 gives 0.1 * 0.0005 = 0.00005. Other measure types, or a
        /// volume without area, fail with a geometry warning.
        /// </summary>
        private bool ValidateRequiredLevels()
        {
            var result = true;
            var volucalcConfig = configuration.VolucalcConfiguration;
            var requireAllMeasures = validationInfo.RequireAllMeasures;
            var requiredSomeMeasures = validationInfo.RequireSomeMeasures;
            if (requireAllMeasures)
            {
                // All measures must be entered, or an error message is shown
                foreach (var item in LocalData.Entries)
                {
                    if (item.Measure == null)
                    {
                        MessageBox.Show(ParentForm, VolumetricFlowResources.MustEnterAllMeasures, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        result = false;
                        break;
                    }
                }
            }
            else if (requiredSomeMeasures)
            {
                // Since Level will do automatic calibration, we must check if we have enough level span to do so.
                bool canAutoValidate = false;
                double volumePerMeter = 1.0;
                switch (LocalData.DataMeasureType)
                {
                    case MeasureType.Length:
                        canAutoValidate = true;
                        break;
                    case MeasureType.Volume:
                        var areaM2 = volucalcConfig.WellDimensions.ComputeGeometryArea();
                        if (areaM2 != null)
                        {
                            volumePerMeter = 0.001 / areaM2.Value;
                            canAutoValidate = true;
                        }
                        break;
                    default:
                        canAutoValidate = false;
                        break;
                }

                if (canAutoValidate)
                {
                    var validationRange = minAutoCalibrationRange * volumePerMeter;

                    int count;
                    var range = OperationModeValidationHelper.FindRange(LocalData.Entries, out count);
                    // A null range or fewer than two measures asks for more measures; two or more
                    // with too small a span reports the minimum in display units.
                    if (!(range != null && count >= 2 && range >= validationRange))
                    {
                        string message;
                        if (count >= 2)
                            message = string.Format(
                                VolumetricFlowResources.WarningAutoCalibarationRangeTooSmall,
                                this.measureColumnUnitConverter.ConvertTo(validationRange),
                                this.measureColumnUnitConverter.UnitSymbol);
                        else
                            message = VolumetricFlowResources.MustEnterMeasuresForCalibration;

                        MessageBox.Show(ParentForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        result = false;
                    }
                }
                else
                {
                    MessageBox.Show(ParentForm, VolumetricFlowResources.WarningBadGeometryForAutoCalibration, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// A null mode fails without a message, because ValidateMeasurementMode has already
        /// reported it. Mermaid-only pages and positive depths pass; otherwise the helper decides
        /// whether depth is needed for auto-calibration or for level validation, with
        /// auto-calibration reported first.
        /// </summary>
        private bool ValidateRequiredWellDepth(double? wellDepth, MeasureModeInfo mode)
        {
            var result = mode != null;
            if (result)
                if (!validationInfo.OnlyForMermaid)
                    if (wellDepth == null || wellDepth <= 0)
                    {
                        bool isWellDepthRequiredForAutoCalibration, isWellDepthRequiredForValidation;
                        OperationModeValidationHelper.IsWellDepthRequired(configuration, mode.MeasurementMode, mode.MeasureType, out isWellDepthRequiredForAutoCalibration, out isWellDepthRequiredForValidation);
                        string message = null;
                        if (isWellDepthRequiredForAutoCalibration)
                            message = VolumetricFlowResources.WarningWellDepthRequired_AutoCalibrate;
                        else if (isWellDepthRequiredForValidation)
                            message = VolumetricFlowResources.WarningWellDepthRequired_LevelValidation;
                        if (message != null)
                        {
                            result = false;
                            MessageBox.Show(ParentForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
            return result;
        }

        /// <summary>
        /// Fails only when both the depth and the required depth are known and the depth is
        /// smaller; any null value passes.
        /// </summary>
        private bool ValidateWellDepth(double? wellDepth, MeasureModeInfo mode)
        {
            var result = true;

            if (mode != null)
            {
                if (wellDepth != null)
                {
                    var requiredWellDepth = OperationModeValidationHelper.ComputeRequiredWellDepth(LocalData.Entries, mode.MeasurementMode, mode.MeasureType, configuration.VolucalcConfiguration.WellDimensions.ComputeGeometryArea());
                    if (requiredWellDepth != null && wellDepth.Value < requiredWellDepth.Value)
                    {
                        MessageBox.Show(ParentForm, VolumetricFlowResources.WarningWellDepthTooSmall, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Runs every state check, then joins all problems into one message with a blank line
        /// between sections. With displayConfirmation the user can accept and continue (Yes, No by
        /// default); without it the message has only OK and the result is false, so the caller sees
        /// true only when no problem was found.
        /// </summary>
        private bool ValidateStates(bool displayConfirmation)
        {
            var result = true;

            var validator = new OperationModeStatesValidationHelper(configuration.VolucalcConfiguration.TotalPumps, LocalData.Entries);
            LevelStates unreachableStates, deadEndStates, distinctStates, loopBackStates;
            List<LevelStates> distinctGroups;

            // Classify states to detect invalid groupment.
            validator.ClassifyStates(out unreachableStates, out deadEndStates, out distinctStates, out loopBackStates, out distinctGroups);

            // Search for conflictive transitions.
            var conflicts = new OperationModeConflictsFinder(LocalData.Entries, configuration.VolucalcConfiguration.TotalPumps).FindConflicts();

            var statesWithInvalidPumpsMasks = validator.FindStatesWithInvalidPumpsMask();
            var statesUsingTooManyPumps = validator.FindStatesUsingTooManyPumps();

            // Any non-zero state mask, more than one group or at least one conflict produces the
            // message; otherwise the method returns true silently.
            if (unreachableStates != 0 || deadEndStates != 0 || distinctStates != 0 || statesWithInvalidPumpsMasks != 0 || statesUsingTooManyPumps != 0 || loopBackStates != 0 || distinctGroups.Count > 1 || conflicts.Count >= 1)
            {
                var msg = new StringBuilder();
                if (unreachableStates != 0)
                {
                    // Every section starts with two line breaks unless it is the first text in the
                    // message.
                    if (msg.Length > 0)
                    {
                        msg.AppendLine();
                        msg.AppendLine();
                    }
                    msg.AppendFormat(VolumetricFlowResources.ValidationUnreachableStates, unreachableStates);
                }
                if (deadEndStates != 0)
                {
                    if (msg.Length > 0)
                    {
                        msg.AppendLine();
                        msg.AppendLine();
                    }
                    msg.AppendFormat(VolumetricFlowResources.ValidationDeadEnds, deadEndStates);
                }
                if (loopBackStates != 0)
                {
                    if (msg.Length > 0)
                    {
                        msg.AppendLine();
                        msg.AppendLine();
                    }
                    msg.AppendFormat(VolumetricFlowResources.ValidationLoopBack, loopBackStates);
                }
                if (statesWithInvalidPumpsMasks != 0)
                {
                    if (msg.Length > 0)
                    {
                        msg.AppendLine();
                        msg.AppendLine();
                    }
                    msg.AppendFormat(VolumetricFlowResources.ValidationInvalidPumpsMasks, statesWithInvalidPumpsMasks);
                }
                if (statesUsingTooManyPumps != 0)
                {
                    if (msg.Length > 0)
                    {
                        msg.AppendLine();
                        msg.AppendLine();
                    }
                    msg.AppendFormat(VolumetricFlowResources.ValidationUnavailablePumps, statesUsingTooManyPumps);
                }
                if (distinctStates != 0)
                {
                    if (msg.Length > 0)
                    {
                        msg.AppendLine();
                        msg.AppendLine();
                    }
                    msg.AppendFormat(VolumetricFlowResources.ValidationUndefinedStates, distinctStates);
                }
                if (distinctGroups.Count > 1)
                {
                    if (msg.Length > 0)
                    {
                        msg.AppendLine();
                        msg.AppendLine();
                    }
                    msg.Append(VolumetricFlowResources.ValidationDistinctGroups);
                    foreach (var distinctState in distinctGroups)
                        msg.AppendFormat(VolumetricFlowResources.ValidationDistinctGroupsFormat, distinctState);
                }
                if (conflicts.Count >= 1)
                {
                    if (msg.Length > 0)
                    {
                        msg.AppendLine();
                        msg.AppendLine();
                    }
                    msg.AppendLine(VolumetricFlowResources.ValidationConflictsFound);
                    foreach (var item in conflicts)
                    {
                        msg.AppendFormat(VolumetricFlowResources.ValidationConflictsFoundFormat,
                            item.SourceState, item.TargetStates, item.RunningPumpCount, item.RunningPumpsMask);
                        msg.AppendLine();
                    }
                }

                var buttons = MessageBoxButtons.OK;
                var defaultButton = MessageBoxDefaultButton.Button1;
                if (displayConfirmation)
                {
                    msg.AppendLine();
                    msg.AppendLine();
                    msg.Append(VolumetricFlowResources.ConfirmContinueAnyway);
                    buttons = MessageBoxButtons.YesNo;
                    defaultButton = MessageBoxDefaultButton.Button2;
                }

                DialogResult dialogResult = MessageBox.Show(ParentForm, msg.ToString(), Application.ProductName,
                    buttons, MessageBoxIcon.Warning, defaultButton);
                // Only Yes keeps the result true; OK, No and closing the box all fail.
                switch (dialogResult)
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.OK:
                        result = false;
                        break;
                    case DialogResult.No:
                        result = false;
                        break;
                    default:
                        result = false;
                        break;
                }
            }

            return result;
        }

        #endregion

        #region Events

        #region Wizard Page events

        /// <summary>
        /// ValidationInfo is rebuilt each time the page is about to show, so changes made on
        /// earlier pages are taken into account.
        /// </summary>
        private void OperatingModeLevels_PreActivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            InitializeValidationInfo();
            if (!validationInfo.DisplayPage)
                e.Cancel = true;
        }

        /// <summary>
        /// Each activation rebuilds the combos and LocalData from the configuration, so edits not
        /// saved by Next or Back are discarded. The first row becomes active while the selection
        /// stays empty, so selection-based actions need a click first.
        /// </summary>
        private void OperatingModeLevels_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (DesignMode) return;

            ++preventUpdate;
            try
            {
                BannerImage = configuration.BannerImage;

                FillOperatingModeCombo();
                FillMeasurementTypeCombo();

                LoadSettings();

                gridLevels.Selected.Rows.Clear();
                if (gridLevels.Rows.Count > 0)
                {
                    UltraGridRow selectedRow = gridLevels.Rows[0];
                    gridLevels.ActiveRow = selectedRow;
                }

            }
            finally
            {
                --preventUpdate;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// An empty selection means custom mode; the entries are rebuilt for a newly chosen
        /// predefined mode.
        /// </summary>
        private void comboBoxOperatingMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                UpdateCustomOperationModeControls(comboBoxOperatingMode.SelectedIndex == -1);
                UpdateOperatingModeEntries();
            }
        }

        /// <summary>
        /// Called for each cell the virtual grid shows; e.Row.Index is used as the index into
        /// LocalData.Entries. Measures are shown in display units, and MeasureFrom uses the entry
        /// before this one in list order, or null for the first.
        /// </summary>
        private void ultraDataSourceLevels_CellDataRequested(object sender, Infragistics.Win.UltraWinDataSource.CellDataRequestedEventArgs e)
        {
            var row = LocalData.Entries[e.Row.Index];
            switch (e.Column.Key)
            {
                case keyColumnState:
                    e.Data = OperatingModeLevelHelper.GetStateName(row);
                    break;
                case keyColumnFromStates:
                    e.Data = OperatingModeLevelHelper.GetComingFromText(row);
                    break;
                case keyColumnMeasure:
                    e.Data = measureColumnUnitConverter.ConvertTo(row.Measure);
                    break;
                case keyColumnMeasureFrom:
                    var previous = (e.Row.Index > 0) ? LocalData.Entries[e.Row.Index - 1] : null;
                    e.Data = OperatingModeLevelHelper.GetMeasureFrom(previous, SelectedMeasurementMode?.MeasurementMode);
                    break;
                case keyColumnPumpCount:
                    e.Data = row.RunningPumpsCount;
                    break;
                case keyColumnPumpMask:
                    e.Data = OperatingModeLevelHelper.GetPumpMaskText(row, configuration.VolucalcConfiguration.TotalPumps);
                    break;
                case keyColumnDescription:
                    e.Data = StateDescriptionHelper.GetDescription(row);
                    break;
            }
        }

        /// <summary>
        /// The mode becomes Custom even when custom mode is not supported; only the edit controls
        /// depend on SupportCustomMode. The guard keeps the combo clearing from rebuilding the
        /// entries.
        /// </summary>
        private void linkLabelCustomize_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LocalData.Id = LiftStationOperatingModeId.Custom;

            ++preventUpdate;
            try
            {
                if (SupportCustomMode)
                    UpdateCustomOperationModeControls(true);
            }
            finally
            {
                --preventUpdate;
            }
        }

        /// <summary>
        /// Subscribes to unit and command changes; PreDispose removes these handlers.
        /// </summary>
        private void OperatingModeLevels_Load(object sender, EventArgs e)
        {
            InitializeColumnsCaptions();

            lengthConverter = configuration.UnitManager.LengthUnitConverter;

            configuration.UnitManager.OnUnitChanged += UnitManager_OnUnitChanged;
            configuration.UnitManager.OnUnitChanging += UnitManager_OnUnitChanging;
            FormAppBase.ApplicationContext.CommandsChanged += ApplicationContext_CommandsChanged;
        }

        /// <summary>
        /// Commits a pending grid edit while the old converter is still in place, so the value is
        /// read back in the units it was typed in.
        /// </summary>
        private void UnitManager_OnUnitChanging(object sender, EventArgs e)
        {
            gridLevels.UpdateData();
        }

        /// <summary>
        /// Rebuilds the converter and caption for the new unit, then reloads every cell through
        /// CellDataRequested.
        /// </summary>
        private void UnitManager_OnUnitChanged(object sender, EventArgs e)
        {
            ++preventUpdate;
            try
            {
                UpdateMeasurementControls();
                UpdateDataSourceAndGrid();
            }
            finally
            {
                --preventUpdate;
            }
        }

        /// <summary>
        /// A change of technician rights can change the allowed modes, the custom link and the
        /// combo enabling.
        /// </summary>
        private void ApplicationContext_CommandsChanged(object sender, EventArgs e)
        {
            linkLabelCustomize.Enabled = SupportCustomMode;
            FillOperatingModeCombo(true);
            UpdateOperatingModeComboEnabling();
        }

        /// <summary>
        /// Converts the existing measures to the new mode and type using the well depth and area
        /// before the converter and caption are updated.
        /// </summary>
        private void comboBoxMeasurementMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (preventUpdate == 0)
            {
                var mode = SelectedMeasurementMode;
                if (mode != null)
                {
                    LocalData = OperatingModeFactory.AdjustMeasures(LocalData, mode.MeasurementMode, mode.MeasureType, configuration.VolucalcConfiguration.WellDepth, configuration.VolucalcConfiguration.WellDimensions.ComputeGeometryArea());
                    UpdateMeasurementControls();
                    UpdateDataSourceAndGrid();
                }
            }
        }

        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            AddNewOperationState();
        }

        /// <summary>
        /// The clone goes through the add path, so it receives a new free State bit and is
        /// appended.
        /// </summary>
        private void buttonDuplicate_Click(object sender, System.EventArgs e)
        {
            var selected = SelectedOperationModeEntry;
            if (selected != null)
            {
                var newEntry = selected.Clone();
                ShowEditor(newEntry);
            }
        }

        private void buttonModify_Click(object sender, System.EventArgs e)
        {
            ModifySelectedOperationState();
        }

        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            DeleteSelectedOperationState();
        }

        /// <summary>
        /// Moves the entry one place up in the list; the first entry cannot move.
        /// </summary>
        private void linkLabelUp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var currentIndex = this.SelectedOperationModeEntryIndex;
            if (currentIndex.HasValue && currentIndex.Value > 0)
            {
                var selectedIndex = currentIndex.Value;
                var newIndex = currentIndex.Value - 1;
                ExchangeItemsPositions(selectedIndex, newIndex);
            }
        }

        /// <summary>
        /// Moves the entry one place down unless it is already last in the grid's row count.
        /// </summary>
        private void linkLabelDown_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var currentIndex = this.SelectedOperationModeEntryIndex;
            if (currentIndex != null)
            {
                var selectedIndex = currentIndex.Value;
                var lastIndex = gridLevels.Rows.Count - 1;
                if (selectedIndex < lastIndex)
                {
                    var newIndex = currentIndex.Value + 1;
                    ExchangeItemsPositions(selectedIndex, newIndex);
                    UpdateDataSourceAndGrid();
                }
            }
        }

        /// <summary>
        /// No continue option here, so the information box appears only when no state problem was
        /// found.
        /// </summary>
        private void linkLabelValidate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ValidateStates(false))
                MessageBox.Show(ParentForm, VolumetricFlowResources.InfoValidationDone, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Cancelling keeps the wizard on this page when any check fails.
        /// </summary>
        private void OperatingModeLevels_WizardNext(object sender, WizardPageEventArgs e)
        {
            if (!ValidateAndSave(true))
                e.Cancel = true;
        }

        /// <summary>
        /// Stores LocalData without validation when going back.
        /// </summary>
        private void OperatingModeLevels_WizardBack(object sender, WizardPageEventArgs e)
        {
            ValidateAndSave(false);
        }

        /// <summary>
        /// Only a changed Measure cell is written back: an empty cell becomes null, and other
        /// values are converted from display units to stored units.
        /// </summary>
        private void gridLevels_BeforeRowUpdate(object sender, Infragistics.Win.UltraWinGrid.CancelableRowEventArgs e)
        {
            UltraGridRow row = e.Row;

            var cell = row.Cells[keyColumnMeasure];
            if (cell.DataChanged)
            {
                double? data = null;
                if (cell.Value.ToString() != String.Empty)
                    data = cell.Value as double?;

                LocalData.Entries[row.ListIndex].Measure = measureColumnUnitConverter.ConvertFrom(data);
            }
        }

        /// <summary>
        /// Leaving edit mode commits any pending cell edit through BeforeRowUpdate before Next or
        /// Back reads LocalData.
        /// </summary>
        private void OperatingModeLevels_PreChangePage(object sender, WizardPreChangePageArgs e)
        {
            gridLevels.PerformAction(UltraGridAction.ExitEditMode);
        }

        /// <summary>
        /// Delete, Insert and Alt+Enter act only in custom mode, mirroring the delete, add and
        /// modify buttons.
        /// </summary>
        private void gridLevels_KeyDown(object sender, KeyEventArgs e)
        {
            if (CustomMode)
                switch (e.KeyData)
                {
                    case Keys.Delete:
                        DeleteSelectedOperationState();
                        e.Handled = true;
                        break;
                    case Keys.Insert:
                        AddNewOperationState();
                        e.Handled = true;
                        break;
                    case Keys.Enter | Keys.Alt:
                        ModifySelectedOperationState();
                        e.Handled = true;
                        break;
                    default:
                        break;
                }
        }

        /// <summary>
        /// Only the read-only columns use RowSelect, so a double-click on the editable Measure cell
        /// edits the cell instead of opening the editor.
        /// </summary>
        private void gridLevels_DoubleClickCell(object sender, Infragistics.Win.UltraWinGrid.DoubleClickCellEventArgs e)
        {
            if (e.Cell.Column.CellClickAction == CellClickAction.RowSelect)
            {
                ModifySelectedOperationState();
            }
        }
        #endregion

        #endregion

        #region Clean up

        /// <summary>
        /// Unhooks the events subscribed in Load so the unit manager and application context stop
        /// calling a disposed page.
        /// </summary>
        private void PreDispose()
        {
            FormAppBase.ApplicationContext.CommandsChanged -= ApplicationContext_CommandsChanged;
            configuration.UnitManager.OnUnitChanged -= UnitManager_OnUnitChanged;
            configuration.UnitManager.OnUnitChanging -= UnitManager_OnUnitChanging;
        }

        /// <summary>
        /// PreDispose runs only on explicit disposal, before the designer components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PreDispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Virtual data source: it holds no row data, and each cell value is supplied by
        /// ultraDataSourceLevels_CellDataRequested.
        /// </summary>
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSourceLevels;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonDuplicate;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Label labelOperatingMode;
        private System.Windows.Forms.Label labelMeasurementMode;
        private System.Windows.Forms.ComboBox comboBoxOperatingMode;
        private System.Windows.Forms.ComboBox comboBoxMeasurementMode;
        /// <summary>
        /// Shows the entries sorted by the hidden DefaultSort column, so displayed row positions
        /// can differ from entry indexes.
        /// </summary>
        private BriraRa.Controls.Grid.Grid gridLevels;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelRight;
        private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelSave;
        private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelValidate;
        private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelDown;
        private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelUp;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelCustomize;
        private System.Windows.Forms.Label labelStates;

        /// <summary>
        /// Builds the controls and wires the handlers: the data source declares Measure as double
        /// and allows no grid add or delete, the DefaultSort column is hidden, and every column
        /// except Measure and MeasureFrom is read-only with RowSelect click action.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatingModeLevels));
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("State");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Measure");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("FromStates");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("PumpMask");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("PumpCount");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Description");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("MeasureFrom");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("DefaultSort");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("State");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Measure");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FromStates");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PumpMask");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PumpCount");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasureFrom");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DefaultSort", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(16453722);
            Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(20856601);
            Infragistics.Win.ValueList valueList3 = new Infragistics.Win.ValueList(27721316);
            this.ultraDataSourceLevels = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDuplicate = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.labelOperatingMode = new System.Windows.Forms.Label();
            this.labelMeasurementMode = new System.Windows.Forms.Label();
            this.comboBoxOperatingMode = new System.Windows.Forms.ComboBox();
            this.comboBoxMeasurementMode = new System.Windows.Forms.ComboBox();
            this.gridLevels = new BriraRa.Controls.Grid.Grid();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.linkLabelSave = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.linkLabelValidate = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.linkLabelDown = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.linkLabelUp = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelStates = new System.Windows.Forms.Label();
            this.linkLabelCustomize = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceLevels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLevels)).BeginInit();
            this.panelLeft.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // ultraDataSourceLevels
            // 
            this.ultraDataSourceLevels.Band.AllowAdd = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDataSourceLevels.Band.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn2.DataType = typeof(double);
            ultraDataColumn5.DataType = typeof(int);
            this.ultraDataSourceLevels.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4,
            ultraDataColumn5,
            ultraDataColumn6,
            ultraDataColumn7,
            ultraDataColumn8});
            this.ultraDataSourceLevels.CellDataRequested += new Infragistics.Win.UltraWinDataSource.CellDataRequestedEventHandler(this.ultraDataSourceLevels_CellDataRequested);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonDuplicate
            // 
            resources.ApplyResources(this.buttonDuplicate, "buttonDuplicate");
            this.buttonDuplicate.Name = "buttonDuplicate";
            this.buttonDuplicate.UseVisualStyleBackColor = true;
            this.buttonDuplicate.Click += new System.EventHandler(this.buttonDuplicate_Click);
            // 
            // buttonModify
            // 
            resources.ApplyResources(this.buttonModify, "buttonModify");
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.UseVisualStyleBackColor = true;
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // labelOperatingMode
            // 
            resources.ApplyResources(this.labelOperatingMode, "labelOperatingMode");
            this.labelOperatingMode.Name = "labelOperatingMode";
            // 
            // labelMeasurementMode
            // 
            resources.ApplyResources(this.labelMeasurementMode, "labelMeasurementMode");
            this.labelMeasurementMode.Name = "labelMeasurementMode";
            // 
            // comboBoxOperatingMode
            // 
            resources.ApplyResources(this.comboBoxOperatingMode, "comboBoxOperatingMode");
            this.comboBoxOperatingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOperatingMode.FormattingEnabled = true;
            this.comboBoxOperatingMode.Name = "comboBoxOperatingMode";
            this.comboBoxOperatingMode.Sorted = true;
            this.comboBoxOperatingMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxOperatingMode_SelectedIndexChanged);
            // 
            // comboBoxMeasurementMode
            // 
            resources.ApplyResources(this.comboBoxMeasurementMode, "comboBoxMeasurementMode");
            this.comboBoxMeasurementMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMeasurementMode.FormattingEnabled = true;
            this.comboBoxMeasurementMode.Name = "comboBoxMeasurementMode";
            this.comboBoxMeasurementMode.Sorted = true;
            this.comboBoxMeasurementMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeasurementMode_SelectedIndexChanged);
            // 
            // gridLevels
            // 
            resources.ApplyResources(this.gridLevels, "gridLevels");
            this.gridLevels.DataSource = this.ultraDataSourceLevels;
            this.gridLevels.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeaderLines = 2;
            ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn9.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            resources.ApplyResources(appearance7, "appearance7");
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            appearance7.ForceApplyResources = "FontData|";
            ultraGridColumn9.CellAppearance = appearance7;
            ultraGridColumn9.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn9.Header.VisiblePosition = 0;
            ultraGridColumn9.MaxWidth = 50;
            ultraGridColumn9.MinWidth = 50;
            ultraGridColumn9.TabStop = false;
            ultraGridColumn9.Width = 50;
            ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(appearance8, "appearance8");
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            appearance8.ForceApplyResources = "FontData|";
            ultraGridColumn10.CellAppearance = appearance8;
            resources.ApplyResources(ultraGridColumn10, "ultraGridColumn10");
            ultraGridColumn10.Header.VisiblePosition = 5;
            ultraGridColumn10.MaxWidth = 70;
            ultraGridColumn10.MinWidth = 70;
            ultraGridColumn10.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Null;
            ultraGridColumn10.Width = 70;
            ultraGridColumn10.ForceApplyResources = "";
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn11.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            ultraGridColumn11.CellAppearance = appearance9;
            ultraGridColumn11.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn11.Header.VisiblePosition = 3;
            ultraGridColumn11.MaxWidth = 200;
            ultraGridColumn11.MinWidth = 70;
            ultraGridColumn11.TabStop = false;
            ultraGridColumn11.Width = 71;
            ultraGridColumn12.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn12.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance10.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            ultraGridColumn12.CellAppearance = appearance10;
            ultraGridColumn12.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn12.Header.VisiblePosition = 2;
            ultraGridColumn12.MaxWidth = 120;
            ultraGridColumn12.MinWidth = 70;
            ultraGridColumn12.TabStop = false;
            ultraGridColumn12.Width = 71;
            ultraGridColumn13.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn13.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            resources.ApplyResources(appearance11, "appearance11");
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            appearance11.ForceApplyResources = "FontData|";
            ultraGridColumn13.CellAppearance = appearance11;
            ultraGridColumn13.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn13.Header.VisiblePosition = 1;
            ultraGridColumn13.MaxWidth = 70;
            ultraGridColumn13.MinWidth = 70;
            ultraGridColumn13.TabStop = false;
            ultraGridColumn13.Width = 70;
            ultraGridColumn14.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn14.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance12.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            ultraGridColumn14.CellAppearance = appearance12;
            ultraGridColumn14.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn14.Header.VisiblePosition = 4;
            ultraGridColumn14.MinWidth = 70;
            ultraGridColumn14.TabStop = false;
            ultraGridColumn14.Width = 71;
            ultraGridColumn15.Header.VisiblePosition = 6;
            ultraGridColumn15.MaxWidth = 70;
            ultraGridColumn15.MinWidth = 70;
            ultraGridColumn15.Width = 70;
            ultraGridColumn16.Header.VisiblePosition = 7;
            ultraGridColumn16.Hidden = true;
            ultraGridColumn16.Width = 8;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16});
            this.gridLevels.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridLevels.DisplayLayout.MaxColScrollRegions = 1;
            this.gridLevels.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridLevels.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.gridLevels.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.gridLevels.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridLevels.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance13.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|";
            this.gridLevels.DisplayLayout.Override.CellAppearance = appearance13;
            this.gridLevels.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.gridLevels.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance14.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            this.gridLevels.DisplayLayout.Override.RowAppearance = appearance14;
            this.gridLevels.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridLevels.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            this.gridLevels.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridLevels.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridLevels.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            valueList1.Key = "Functions";
            valueList1.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            valueList2.Key = "Sensors";
            valueList2.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            valueList3.Key = "IOs";
            this.gridLevels.DisplayLayout.ValueLists.AddRange(new Infragistics.Win.ValueList[] {
            valueList1,
            valueList2,
            valueList3});
            this.gridLevels.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridLevels.Name = "gridLevels";
            this.gridLevels.TabNavigationNextCellInEditMode = true;
            this.gridLevels.ToggleEditionModeWithF2 = true;
            this.gridLevels.BeforeRowUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.gridLevels_BeforeRowUpdate);
            this.gridLevels.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.gridLevels_DoubleClickCell);
            this.gridLevels.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridLevels_KeyDown);
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.gridLevels);
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Name = "panelLeft";
            // 
            // panelRight
            // 
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Controls.Add(this.linkLabelSave);
            this.panelRight.Controls.Add(this.linkLabelValidate);
            this.panelRight.Controls.Add(this.linkLabelDown);
            this.panelRight.Controls.Add(this.linkLabelUp);
            this.panelRight.Controls.Add(this.buttonAdd);
            this.panelRight.Controls.Add(this.buttonDuplicate);
            this.panelRight.Controls.Add(this.buttonDelete);
            this.panelRight.Controls.Add(this.buttonModify);
            this.panelRight.Name = "panelRight";
            // 
            // linkLabelSave
            // 
            resources.ApplyResources(this.linkLabelSave, "linkLabelSave");
            this.linkLabelSave.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelSave.Name = "linkLabelSave";
            this.linkLabelSave.TabStop = true;
            // 
            // linkLabelValidate
            // 
            this.linkLabelValidate.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            resources.ApplyResources(this.linkLabelValidate, "linkLabelValidate");
            this.linkLabelValidate.Name = "linkLabelValidate";
            this.linkLabelValidate.TabStop = true;
            this.linkLabelValidate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelValidate_LinkClicked);
            // 
            // linkLabelDown
            // 
            this.linkLabelDown.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            resources.ApplyResources(this.linkLabelDown, "linkLabelDown");
            this.linkLabelDown.Name = "linkLabelDown";
            this.linkLabelDown.TabStop = true;
            this.linkLabelDown.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDown_LinkClicked);
            // 
            // linkLabelUp
            // 
            this.linkLabelUp.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            resources.ApplyResources(this.linkLabelUp, "linkLabelUp");
            this.linkLabelUp.Name = "linkLabelUp";
            this.linkLabelUp.TabStop = true;
            this.linkLabelUp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUp_LinkClicked);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panelRight, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelLeft, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelStates, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelStates
            // 
            resources.ApplyResources(this.labelStates, "labelStates");
            this.labelStates.Name = "labelStates";
            // 
            // linkLabelCustomize
            // 
            resources.ApplyResources(this.linkLabelCustomize, "linkLabelCustomize");
            this.linkLabelCustomize.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelCustomize.Name = "linkLabelCustomize";
            this.linkLabelCustomize.TabStop = true;
            this.linkLabelCustomize.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCustomize_LinkClicked);
            // 
            // OperatingModeLevels
            // 
            this.Controls.Add(this.comboBoxOperatingMode);
            this.Controls.Add(this.labelOperatingMode);
            this.Controls.Add(this.linkLabelCustomize);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.labelMeasurementMode);
            this.Controls.Add(this.comboBoxMeasurementMode);
            this.Name = "OperatingModeLevels";
            resources.ApplyResources(this, "$this");
            this.PreActivate += new System.ComponentModel.CancelEventHandler(this.OperatingModeLevels_PreActivate);
            this.PreChangePage += new System.EventHandler<Wizard.UI.WizardPreChangePageArgs>(this.OperatingModeLevels_PreChangePage);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.OperatingModeLevels_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.OperatingModeLevels_WizardNext);
            this.WizardBack += new Wizard.UI.WizardPageEventHandler(this.OperatingModeLevels_WizardBack);
            this.Load += new System.EventHandler(this.OperatingModeLevels_Load);
            this.Controls.SetChildIndex(this.comboBoxMeasurementMode, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.labelMeasurementMode, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.linkLabelCustomize, 0);
            this.Controls.SetChildIndex(this.labelOperatingMode, 0);
            this.Controls.SetChildIndex(this.comboBoxOperatingMode, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceLevels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLevels)).EndInit();
            this.panelLeft.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
