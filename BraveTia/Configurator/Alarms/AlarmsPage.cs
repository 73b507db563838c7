/*
 * Lets the user review and edit the device's alarm list as one wizard page. Each activation copies
 * the configuration's alarms into localList and adds a virtual overflow alarm, any missing
 * predefined alarms and, once per configuration, an external-battery alarm. It then sizes the
 * unbound data source to that list, so CellDataRequested reads localList by row position and the
 * row count must always match the list. Add, modify, duplicate and delete change localList first
 * and then resize the data source or reset its cached values. Moving back or forward in the wizard
 * writes the alarms to save, and the overflow threshold, back to the configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using BriraRa.Project.Alarms;
using BriraRa.Project.Events;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Configuration;
using BriraRa.Common.Commands;
using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;

namespace BriraRa.BraveTia.Configurator.Alarms
{
   using static BriraRa.Common.Context.FormAppBase;

   public partial class AlarmsPage : Wizard.UI.InternalWizardPage
   {
      /// <summary>
      /// Keys tie each data-source column to its grid column, since both are built from these
      /// constants in InitializeComponent. They also choose the case in CellDataRequested and
      /// MouseEnterElement, so a key must stay the same in all of these places.
      /// </summary>
      private const string keyColumnAcknowledge = "Acknowledge";
      private const string keyColumnActive = "Active";
      private const string keyColumnAlert = "Alert";
      private const string keyColumnCritical = "Critical";
      private const string keyColumnDelays = "Delays";
      private const string keyColumnDisplayName = "DisplayName";
      private const string keyColumnFastReading = "FastReading";
      private const string keyColumnMileTec = "MileTec";
      private const string keyColumnPredefined = "Predefined";
      private const string keyColumnRelays = "Relays";
      private const string keyColumnSlotIndex = "SlotIndex";
      private const string keyColumnStatus = "Status";
      private const string keyColumnThresholds = "Thresholds";
      /// <summary>
      /// Key of the named grid appearance, with a Silver foreground, that gridAlarms_InitializeRow
      /// gives to predefined alarm rows.
      /// </summary>
      private const string keyRowAppearancePredefined = "RowPredefined";
      /// <summary>
      /// Bit mask tested against configuration.dSettings.flags. When that bit is set, alarms
      /// carrying the MileTec flag get a warning status image and tooltip line.
      /// </summary>
      private const int flagMileTecUnavailable = 4;

      /// <summary>
      /// Taken from the wizard model at construction. The page reads alarms, units, relays and
      /// settings from it and writes the saved alarms and overflow threshold back to it.
      /// </summary>
      private readonly DeviceConfiguration configuration;

      /// <summary>
      /// Nesting counter raised around code that sets the Active header check box. While it is
      /// above zero, gridAlarms_AfterHeaderCheckStateChanged ignores the event, so a state set by
      /// code is not pushed onto every alarm.
      /// </summary>
      private int preventUpdate;
      /// <summary>
      /// Copy of ConfiguratorSettings.Default.PredefinedAlarms. It decides whether predefined alarm
      /// rows are visible and whether the Active header check box counts and changes them.
      /// UpdatePredefinedAlarmsVisibility compares the live setting against it to detect a change.
      /// </summary>
      private bool showPredefinedAlarms;
      /// <summary>
      /// Set when the FastReadingBeforeOverflow alarm is removed, so SaveOverflowThreshold still
      /// clears the stored margin after no such alarm remains. ResetCachedValues clears it on every
      /// activation.
      /// </summary>
      private bool isOverflowAlarmDeleted = false;

      // Variables auxiliares para evitar hacer LINQ en el accésor del DataSource
      private List<AlarmItem> localList;
      /// <summary>
      /// Created lazily by GetAlarmInfo, GetEventInfo and GenerateRandomAlarms. ResetCachedValues
      /// nulls them on activation so they are rebuilt from the current configuration.
      /// </summary>
      private AlarmTypeInfoList alarmTypes;
      private AlarmEventTypeList eventsTypes;
      /// <summary>
      /// Rebuilt in ResetCachedValues on every activation. They must exist before LoadAlarms
      /// resizes the data source, because CellDataRequested and UpdateAvailableRelays use them.
      /// </summary>
      private AlarmNameHelper alarmNameHelper;
      private RelayMappingHelper relayMappingHelper;

      /// <summary>
      /// Cell whose ToolTipText was last set by gridAlarms_MouseEnterElement. ResetLastTooltip
      /// clears it after data changes so the old text is not shown again.
      /// </summary>
      private UltraGridCell lastTooltipCell = null;
      /// <summary>
      /// Relay bits that UpdateAvailableRelays finds available for the selected product. An alarm
      /// that uses any relay bit outside this set gets a warning status.
      /// </summary>
      private AlarmRelays availableRelays = 0;

      /// <summary>
      /// InitializeComponent must run before PostInit, because PostInit configures grid columns and
      /// headers that InitializeComponent creates.
      /// </summary>
      public AlarmsPage(IWizardConfigurationModel model)
      {
         InitializeComponent();

         configuration = model.Configuration;

         PostInit();
      }

      /// <summary>
      /// Appends a virtual FastReadingBeforeOverflow alarm built from the external battery
      /// configuration's ThresholdMargin, marked Active and FastRead. SaveOverflowThreshold later
      /// writes this alarm's Threshold1 back into ThresholdMargin.
      /// </summary>
      private void AddLocalAlarms(List<AlarmItem> alarms)
      {

         // Analog overflow must be on and a threshold must be set; if either is false the list is
         // left untouched.
         if (configuration.dSettings.openChannelFlowSettings.AnalogOverflow == false || configuration.ExternalBatteryConfiguration.IsThresholdSet == false)
            return;

         if (configuration.ExternalBatteryConfiguration.ThresholdMargin != null)
         {
            // Hay que agregar la alarma virtual
            AlarmItem item = new AlarmItem()
            {
               AlarmType = AlarmType.FastReadingBeforeOverflow,
               EventType = ValraVexExtendedEvent.From(ValraVexEvent.OverflowAnalogStart),
               Flags = AlarmFlags.Active | AlarmFlags.FastRead,
               Threshold1 = configuration.ExternalBatteryConfiguration.ThresholdMargin,
            };
            alarms.Add(item);
         }
      }

      private void AddMissingPredefinedAlarms(List<AlarmItem> alarmList)
      {
         AlarmTypeInfoList list = new AlarmTypeInfoList(configuration);
         var hashSet = CreateAlarmSetFrom(alarmList);

         // Each type offered for this configuration is considered, and the set built above makes
         // the check for an existing type a lookup. A second call on the same list therefore adds
         // nothing.
         foreach (var alarmInfo in list.AvailableAlarmType)
         {
            if (alarmInfo.Enabled == false || alarmInfo.IsPredefinedAlarm == false || alarmInfo.AlarmType == AlarmType.Invalid || hashSet.Contains(alarmInfo.AlarmType) == true)
               continue;

            // New predefined alarms start with a 10 second start delay, a 1 minute end delay and
            // the Displayed and Acknowledge flags. Active is added only when the type's
            // DefaultActive is true.
            var item = new AlarmItem()
            {
               AlarmType = alarmInfo.AlarmType,
               EventType = alarmInfo.ForcedEventType ?? ValraVexExtendedEvent.Invalid,
               EndDelay = new TimeSpan(0, 1, 0),
               Flags = AlarmFlags.Displayed | AlarmFlags.Acknowledge,
               StartDelay = new TimeSpan(0, 0, 10),
            };

            if (alarmInfo.DefaultActive == true)
            {
               item.Flags |= AlarmFlags.Active;
            }

            alarmList.Add(item);
         }
      }

      /// <summary>
      /// Opens the edit dialog for a new alarm, optionally filled in from model as
      /// DuplicateSelectedAlarm does. ExternalFilter offers a type only if it is not unique or is
      /// not already in localList. On OK the alarm is appended, the data source is resized, and the
      /// grid row whose ListIndex is the last list index is selected and activated. The loop
      /// searches because sorting makes grid position differ from list index.
      /// </summary>
      private void AddNewAlarm(AlarmItem model = null)
      {
         using (var form = new FormEditAlarm(configuration, model, false, localList))
         {
            form.ExternalFilter = info => { return info.IsUnique == false || HasAlarmOfThisType(info) == false; };

            if (form.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
               // The active row and selection are cleared first, so only the new row ends up
               // selected.
               this.gridAlarms.ActiveRow = null;
               this.gridAlarms.Selected.Rows.Clear();
               this.localList.Add(form.UpdatedAlarm);
               UpdateDataSourceCount();

               foreach (UltraGridRow row in this.gridAlarms.Rows)
               {
                  if (row.ListIndex == (this.localList.Count - 1))
                  {
                     row.Selected = true;
                     this.gridAlarms.ActiveRow = row;
                     break;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Adds a default low-voltage alarm on the external battery event when the product uses an
      /// external battery and no alarm uses that event yet. Its values are a threshold of 11.5, a
      /// start delay of 1800 s (30 min), an end delay of 23.5 h, and the Active, Displayed,
      /// Acknowledge, MileTec and StartAlert flags.
      /// </summary>
      private void AddNewConfigurationAlarms(List<AlarmItem> alarmsList)
      {
         if (IsUsingExternalBattery == true && HasExternalBatteryAlarm(alarmsList) == false)
         {
            AlarmItem battery = new AlarmItem
            {
               AlarmType = AlarmType.Low,
               EndDelay = TimeSpan.FromHours(23.5),
               EventType = ValraVexExtendedEvent.From(ValraVexEvent.VoltBatteryExternal),
               Flags = AlarmFlags.Active | AlarmFlags.Displayed | AlarmFlags.Acknowledge | AlarmFlags.MileTec | AlarmFlags.StartAlert,
               StartDelay = TimeSpan.FromSeconds(1800.0),
               Threshold1 = 11.5,
            };
            alarmsList.Add(battery);
         }
      }

      /// <summary>
      /// Command group changes can show or hide the SlotIndex column and the debug generator link.
      /// </summary>
      private void ApplicationContext_CommandsChanged(object sender, EventArgs e)
      {
         UpdateColumnsVisibility();
         UpdateCommandsVisibility();
      }

      /// <summary>
      /// Returns false when a threshold that has a value lies beyond a bound the event defines. A
      /// null threshold or a null bound is not checked. Example with min 0 and max 100, Threshold1
      /// 50 and Threshold2 120: both pass the min check, Threshold1 passes the max check, then
      /// Threshold2 120 &gt; 100 gives false.
      /// </summary>
      private static bool AreThresholdsInSensorRange(AlarmItem item, AlarmEventType eventInfo)
      {
         bool inRange = true;

         if (eventInfo.ThresholdRangeMin != null)
         {
            if (item.Threshold1 != null && item.Threshold1.Value < eventInfo.ThresholdRangeMin.Value)
            {
               inRange = false;
            }
            else if (item.Threshold2 != null && item.Threshold2.Value < eventInfo.ThresholdRangeMin.Value)
            {
               inRange = false;
            }
         }

         if (inRange == true && eventInfo.ThresholdRangeMax != null)
         {
            if (item.Threshold1 != null && item.Threshold1.Value > eventInfo.ThresholdRangeMax.Value)
            {
               inRange = false;
            }
            else if (item.Threshold2 != null && item.Threshold2.Value > eventInfo.ThresholdRangeMax.Value)
            {
               inRange = false;
            }
         }

         return inRange;
      }

      /// <summary>
      /// The grid cell uses false for the last argument, while gridAlarms_MouseEnterElement builds
      /// the tooltip for the same delays with true.
      /// </summary>
      private String BuildDelaysText(AlarmItem item)
      {
         return DelaysDescriptionHelper.GetDescription(item.StartDelay, item.EndDelay, item.InactiveDelay, false);
      }

      private String BuildDisplayName(AlarmItem item)
      {
         return alarmNameHelper.GetAlarmName(item);
      }

      private String BuildRelayText(AlarmRelays alarmRelays)
      {
         return RelaysDescriptionHelper.BuildRelayText(configuration, relayMappingHelper, alarmRelays);
      }

      private String BuildRelayTooltip(AlarmRelays alarmRelays)
      {
         return RelaysDescriptionHelper.BuildRelayTooltip(configuration, relayMappingHelper, alarmRelays);
      }

      /// <summary>
      /// Event info is looked up only for a valid event type; otherwise the helper gets null. Text
      /// is formatted with the current unit manager, and UnitManager_OnUnitChanged resets this
      /// column's cache so the text is rebuilt after a unit change.
      /// </summary>
      private String BuildThresholdText(AlarmItem item)
      {
         AlarmEventType eventInfo = null;

         if (item.EventType != ValraVexExtendedEvent.Invalid)
         {
            eventInfo = GetEventInfo(item.EventType);
         }

         return ThresholdsDescriptionHelper.BuildDescription(item, eventInfo, this.configuration.UnitManager);
      }

      /// <summary>
      /// Counts only entries whose ShouldSaveAlarm is true, so others don't use up the limit. At
      /// 250 or more it shows a warning with the count and refuses. For example, 249 such alarms
      /// allow one more, and 250 block it.
      /// </summary>
      private Boolean CanAddAlarm()
      {
         // Hay que validar que no se hayan agregado más de 250 alarmas
         int allShouldSaveAlarms = this.localList.Where(x => x.ShouldSaveAlarm == true).Count();

         if (allShouldSaveAlarms >= 250)
         {
            var message = String.Format(TelveTiaResources.WarningMaximumAlarmsCount, allShouldSaveAlarms);
            MessageBox.Show(this.ParentForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
         }

         return true;
      }

      /// <summary>
      /// Deletes the selected rows: one row that is not the add row goes to DeleteSingleAlarm,
      /// several rows go to DeleteMultipleAlarms. When something was removed, rows are resized and
      /// the selection moves to the same grid position, or to the last row if that position is now
      /// past the end. Example: with 6 rows and the row at position 5 deleted, 5 rows remain, 5 is
      /// not below 5, so row 4 is selected.
      /// </summary>
      private void ConfirmAndDeleteSelection()
      {
         int count = this.gridAlarms.Selected.Rows.Count;

         if (count > 0)
         {
            UltraGridRow firstSelectedRow = this.gridAlarms.Selected.Rows[0];
            // This is the row's grid position, which is what the selection code below uses after
            // the delete.
            int firstSelectedRowListIndex = firstSelectedRow.Index;

            Boolean deleted = false;
            if (count == 1) // Si tiene una fila, calculamos el índice en el listado y obtenemos el custom model
            {
               if (firstSelectedRow.IsAddRow == false)
               {
                  deleted = DeleteSingleAlarm(firstSelectedRow);
               }
            }
            else
            {
               deleted = DeleteMultipleAlarms(this.gridAlarms.Selected.Rows);
            }

            if (deleted == true)
            {
               this.UpdateDataSourceCount();

               // Actualizamos la selección para que quede sobre la fila que estábamos modificando o la última
               int newRowsCount = this.gridAlarms.Rows.Count;
               if (newRowsCount > 0)
               {
                  int newIndex = firstSelectedRowListIndex < newRowsCount ? firstSelectedRowListIndex : newRowsCount - 1;

                  this.gridAlarms.Selected.Rows.Clear();
                  this.gridAlarms.Rows[newIndex].Selected = true;
               }
            }
         }
      }

      /// <summary>
      /// Confirms deletion of one alarm with a message naming it through the same name helper the
      /// grid uses.
      /// </summary>
      private Boolean ConfirmDeleteAlarm(AlarmItem item)
      {
         var name = BuildDisplayName(item);
         var message = String.Format(TelveTiaResources.ConfirmDeleteAlarm, name);

         return ConfirmDeleteAlarms(message);
      }

      /// <summary>
      /// The set holds ListIndex values into localList. One index gives the named single-alarm
      /// message; any other count gives the message with the number of alarms.
      /// </summary>
      private Boolean ConfirmDeleteAlarms(SortedSet<int> indexesToDelete)
      {
         if (indexesToDelete.Count == 1)
         {
            var item = localList[indexesToDelete.First()];

            return this.ConfirmDeleteAlarm(item);
         }
         else
         {
            var message = String.Format(TelveTiaResources.ConfirmDeleteMultipleAlarms, indexesToDelete.Count);

            return this.ConfirmDeleteAlarms(message);
         }
      }

      /// <summary>
      /// Only Yes confirms. Any other result, including closing the box, counts as No.
      /// </summary>
      private Boolean ConfirmDeleteAlarms(String message)
      {
         switch (MessageBox.Show(this.ParentForm, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
         {
            case System.Windows.Forms.DialogResult.Yes:
               return true;
            case System.Windows.Forms.DialogResult.No:
            default:
               return false;
         }
      }

      /// <summary>
      /// Button2 (No) is the default, so pressing Enter does not deactivate predefined alarms.
      /// </summary>
      private Boolean ConfirmDisablePredefinedAlarms()
      {
         switch (MessageBox.Show(this.ParentForm, TelveTiaResources.ConfirmDisablePredefinedAlarms,
            Application.ProductName,
            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
         {
            case System.Windows.Forms.DialogResult.Yes:
               return true;
            case System.Windows.Forms.DialogResult.No:
            default:
               return false;
         }
      }

      /// <summary>
      /// Distinct alarm types in the list, leaving out Invalid. Callers use it to check whether a
      /// type is already present.
      /// </summary>
      private static SortedSet<AlarmType> CreateAlarmSetFrom(List<AlarmItem> alarmList)
      {
         return new SortedSet<AlarmType>(
            alarmList.Where(x => x.AlarmType != AlarmType.Invalid).Select(x => x.AlarmType)
            );
      }

      /// <summary>
      /// Every removal goes through here so that deleting the overflow alarm is recorded for
      /// SaveOverflowThreshold.
      /// </summary>
      private void DeleteAlarmAtIndex(int index)
      {
         if (localList[index].AlarmType == AlarmType.FastReadingBeforeOverflow)
         {
            isOverflowAlarmDeleted = true;
         }

         localList.RemoveAt(index);
      }

      /// <summary>
      /// Splits visible rows that are not the add row into predefined alarms, which are only
      /// deactivated, and other alarms, which are removed. If there are deletions and the user
      /// declines them, deactivation is dropped as well. If there are no deletions, deactivation is
      /// asked on its own. Returns true only when rows were removed, which tells the caller to
      /// resize the data source.
      /// </summary>
      private Boolean DeleteMultipleAlarms(SelectedRowsCollection rowsCollection)
      {
         SortedSet<int> indexesToDelete = new SortedSet<int>();
         SortedSet<int> indexesToDisable = new SortedSet<int>();

         foreach (UltraGridRow row in rowsCollection)
         {
            if (row.Hidden == false && row.IsAddRow == false)
            {
               if (ItemFromRow(row).IsPredefinedAlarm == true)
               {
                  indexesToDisable.Add(row.ListIndex);
               }
               else
               {
                  indexesToDelete.Add(row.ListIndex);
               }
            }
         }

         bool delete = true;
         Boolean disable = indexesToDisable.Count > 0;
         bool deleted = false;

         if (indexesToDelete.Count == 0)
         {
            delete = false;
         }
         else if (ConfirmDeleteAlarms(indexesToDelete) == true)
         {
            deleted = true;
         }
         else
         {
            delete = false;
            disable = false;
         }

         if (disable == true && ConfirmDisablePredefinedAlarms() == true)
         {
            foreach (var index in indexesToDisable)
            {
               localList[index].IsActive = false;
               // Clearing the cached Active value makes the data source ask CellDataRequested for
               // it again from localList.
               this.ultraDataSourceAlarms.Rows[index].ResetCachedValue(keyColumnActive);
            }

            // When rows are also removed, the caller's UpdateDataSourceCount refreshes everything,
            // so an explicit refresh is only needed here.
            if (delete == false)
            {
               // Hace que se refesque la pantalla si sólamente deshabilitó alarmas predefinidas
               this.gridAlarms.Refresh();
               ResetLastTooltip();
            }
         }

         // Si está confirmado, borramos
         if (deleted == true)
         {
            // Highest index first, so a removal does not shift the indexes still to remove.
            // Removing 2 and 5 removes 5 and then 2; removing 2 first would move the old 5 to 4.
            foreach (var index in indexesToDelete.Reverse())
            {
               DeleteAlarmAtIndex(index);
            }
         }

         return delete;
      }

      private Boolean DeleteSingleAlarm(UltraGridRow row)
      {
         var item = ItemFromRow(row);
         var listIndex = row.ListIndex;

         return DeleteSingleAlarm(item, listIndex);
      }

      /// <summary>
      /// A predefined alarm is only offered deactivation and returns false, because the row count
      /// does not change. Any other alarm is removed after confirmation and returns true.
      /// </summary>
      private Boolean DeleteSingleAlarm(AlarmItem item, int listIndex)
      {
         if (item.IsPredefinedAlarm == true)
         {
            // Si es predefinido, pregunta si se quiere desactivar
            if (ConfirmDisablePredefinedAlarms() == true)
            {
               item.IsActive = false;
               this.ultraDataSourceAlarms.Rows[listIndex].ResetCachedValue(keyColumnActive);
               this.gridAlarms.Refresh();
               this.ResetLastTooltip();
            }
         }
         else if (ConfirmDeleteAlarm(item) == true)
         {
            DeleteAlarmAtIndex(listIndex);
            return true;
         }

         return false;
      }

      /// <summary>
      /// Clones the single selected visible alarm, clears its slot index, and opens the add dialog
      /// with the copy. If the type is unknown, unique or disabled, or its event is disabled, the
      /// copy's type and event are set to invalid so the user picks new ones. Nothing happens
      /// unless exactly one data row is selected.
      /// </summary>
      private void DuplicateSelectedAlarm()
      {
         AlarmItem item = null;
         if (this.gridAlarms.Selected.Rows.Count == 1)
         {
            UltraGridRow row = this.gridAlarms.Selected.Rows[0];
            
            var hidden = row.Hidden;
            var isAddRow = row.IsAddRow;

            if (hidden == false && isAddRow == false)
            {
               var currentItem = ItemFromRow(row);
               if (currentItem != null)
               {
                  item = currentItem.Clone();
                  item.ResetSlotIndex();

                  AlarmTypeInfo info = GetAlarmInfo(currentItem.AlarmType);
                  Boolean overrideAlarmType = false;

                  if (info == null || info.IsUnique == true || info.Enabled == false)
                  {
                     overrideAlarmType = true;
                  }
                  else
                  {
                     var eventInfo = GetEventInfo(currentItem.EventType);

                     overrideAlarmType = eventInfo != null && eventInfo.Enabled == false;
                  }

                  if (overrideAlarmType == true)
                  {
                     item.AlarmType = AlarmType.Invalid;
                     item.EventType = ValraVexExtendedEvent.From(ValraVexEvent.InvalidEvent);
                  }
               }
            }
         }
         if (item != null)
         {
            AddNewAlarm(item);
         }
      }

      /// <summary>
      /// Runs only with the Debug command group enabled and fewer than 250 alarms. The generator
      /// gets the set of types present and the predefined visibility, and appends to localList. The
      /// link handler then resizes the data source.
      /// </summary>
      private void GenerateRandomAlarms()
      {
         if (ApplicationContext.IsCommandEnabled(CommandGroups.Debug) && this.localList.Count < 250)
         {
            var allShouldSaveAlarms = CreateAlarmSetFrom(this.localList);

            if (this.alarmTypes == null)
            {
               this.alarmTypes = new AlarmTypeInfoList(this.configuration);
            }

            if (this.eventsTypes == null)
            {
               this.eventsTypes = new AlarmEventTypeList(this.configuration, true);
            }

            var generator = new RandomAlarmsGenerator(this.configuration, this.alarmTypes, this.eventsTypes, allShouldSaveAlarms, this.showPredefinedAlarms);

            generator.Fill(this.localList);
         }
      }

      /// <summary>
      /// Lazy cache; GetAlarmOrDefault can return null, which callers check.
      /// </summary>
      private AlarmTypeInfo GetAlarmInfo(AlarmType alarmType)
      {
         if (this.alarmTypes == null)
         {
            this.alarmTypes = new AlarmTypeInfoList(this.configuration);
         }

         return this.alarmTypes.GetAlarmOrDefault(alarmType);
      }

      /// <summary>
      /// Parses the cell's display text as a Boolean, ignoring case. Any other text, such as empty,
      /// gives null, and the caller then leaves the alarm unchanged.
      /// </summary>
      private static Boolean? GetBooleanCellState(UltraGridCell cell)
      {
         Boolean value;
         if (Boolean.TryParse(cell.Text, out value) == true)
         {
            return value;
         }

         return null;
      }

      private AlarmEventType GetEventInfo(ValraVexExtendedEvent eventType)
      {
         if (this.eventsTypes == null)
         {
            this.eventsTypes = new AlarmEventTypeList(this.configuration, true);
         }

         return this.eventsTypes.GetEventTypeOrDefault(eventType);
      }

      /// <summary>
      /// Checks run in order and the first match wins. An unknown or disabled type, or a missing
      /// required event or a disabled event, gives the unavailable image. Relays outside
      /// availableRelays, MileTec set while the configuration bit is on, or thresholds out of the
      /// sensor range give the warning image. Null means no problem. Relay example: Relays 0b0110
      /// with available 0b0010 gives 0b0010, which is not 0b0110, so the warning is shown.
      /// </summary>
      private Bitmap GetStatusImage(AlarmItem item)
      {
         // El objetivo es calcular si hay alguna parte de la configuración que esté usando una característica o comportamiento configurado de forma que no se pueda mostrar la alarma
         // Ejemplos de posibles problemas: Alarma fuera de rango, Relay no configurado para la alarma, MileTec (celular) configurado pero no disponible, etc.

         var alarmInfo = GetAlarmInfo(item.AlarmType);

         if (alarmInfo == null || alarmInfo.Enabled == false)
         {
            return BriraRa.BraveTia.Properties.Resources.Likely_unavail;
         }

         var eventInfo = GetEventInfo(item.EventType);

         // With no event info, this is a problem only if the type requires an event. With event
         // info, it is a problem if that event is disabled.
         if (eventInfo == null ? alarmInfo.EventTypeRequired == true : eventInfo.Enabled == false)
         {
            return BriraRa.BraveTia.Properties.Resources.Likely_unavail;
         }

         if ((item.Relays & this.availableRelays) != item.Relays)
         {
            return BriraRa.BraveTia.Properties.Resources.Warning_32x42_72;
         }

         if ((item.Flags & AlarmFlags.MileTec) == AlarmFlags.MileTec && ((int)configuration.dSettings.flags & flagMileTecUnavailable) == flagMileTecUnavailable)
         {
            return BriraRa.BraveTia.Properties.Resources.Warning_32x42_72;
         }

         if (eventInfo != null && AreThresholdsInSensorRange(item, eventInfo) == false)
         {
            return BriraRa.BraveTia.Properties.Resources.Warning_32x42_72;
         }

         return null;
      }

      /// <summary>
      /// Runs the same checks as GetStatusImage and must be kept in step with it. Unlike the image,
      /// it lists every warning found, each on its own line. It returns an empty string when there
      /// is none, and MouseEnterElement treats that as no tooltip.
      /// </summary>
      private String GetStatusTooltip(AlarmItem item)
      {
         var alarmInfo = GetAlarmInfo(item.AlarmType);

         if (alarmInfo == null || alarmInfo.Enabled == false)
         {
            return TelveTiaResources.TooltipAlarmUnavailable;
         }

         var eventInfo = GetEventInfo(item.EventType);

         if (eventInfo == null ? alarmInfo.EventTypeRequired == true : eventInfo.Enabled == false)
         {
            return TelveTiaResources.TooltipAlarmUnavailable;
         }

         StringBuilder builder = new StringBuilder();

         if ((item.Relays & this.availableRelays) != item.Relays)
         {
            builder.AppendLine(TelveTiaResources.TooltipRelayNotConfiguredForAlarm);
         }

         if ((item.Flags & AlarmFlags.MileTec) == AlarmFlags.MileTec && ((int)configuration.dSettings.flags & flagMileTecUnavailable) == flagMileTecUnavailable)
         {
            builder.AppendLine(BriraRa.Project.Alarms.AlarmsResources.TooltipMileTecNotAvailable);
         }

         if (eventInfo != null && AreThresholdsInSensorRange(item, eventInfo) == false)
         {
            builder.AppendLine(TelveTiaResources.TooltipThresholdOutOfRange);
         }

         return builder.ToString();
      }

      /// <summary>
      /// The add row has no list item, so only data rows write the parsed state to their alarm.
      /// </summary>
      private void HandleActiceCellChange(UltraGridCell cell)
      {

         if (cell.Row.IsAddRow == false)
         {
            var state = GetBooleanCellState(cell);

            if (state != null)
            {
               ItemFromRow(cell.Row).IsActive = state.Value;
            }
         }
      }

      /// <summary>
      /// Scans localList by AlarmType. The ExternalFilter lambdas use it to hide unique types that
      /// are already present.
      /// </summary>
      private Boolean HasAlarmOfThisType(AlarmTypeInfo info)
      {
         foreach (var alarm in localList)
         {
            if (alarm.AlarmType == info.AlarmType)
            {
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Matches on the external battery voltage event, not on alarm type, so any alarm on that
      /// event stops the default one from being added.
      /// </summary>
      private bool HasExternalBatteryAlarm(List<AlarmItem> localList)
      {
         var eventType = ValraVexExtendedEvent.From(ValraVexEvent.VoltBatteryExternal);
         return localList.Where((AlarmItem x) => x.EventType == eventType).Any();
      }

      /// <summary>
      /// The image is also stored in the data-source column's Tag. SetImageData returns that Tag as
      /// cell data when the flag is set.
      /// </summary>
      private void InitializeBooleanImageColumn(UltraGridColumn column, Image image, String tooltip)
      {
         this.gridAlarms.Helper.InitializeBooleanImageColumn(column, image, tooltip);
         this.ultraDataSourceAlarms.Band.Columns[column.Key].Tag = image;
      }

      private void InitializeImageColumns()
      {
         // Configura las columnas que son imagenes de Sí/No
         ColumnsCollection columns = this.gridAlarms.DisplayLayout.Bands[0].Columns;

         InitializeBooleanImageColumn(columns[keyColumnAcknowledge], Project.Alarms.AlarmsResources.Task_16x16_72, Project.Alarms.AlarmsResources.ColumnAcknowledgeTooltip);
         InitializeBooleanImageColumn(columns[keyColumnAlert], Project.Alarms.AlarmsResources.Reminder_16x16_72, Project.Alarms.AlarmsResources.ColumnAlertTooltip);
         InitializeBooleanImageColumn(columns[keyColumnCritical], Project.Alarms.AlarmsResources.HighPriority_16x16_72, Project.Alarms.AlarmsResources.ColumnCriticalTooltip);
         InitializeBooleanImageColumn(columns[keyColumnFastReading], Project.Alarms.AlarmsResources.Plus_Orange_16x16_72, Project.Alarms.AlarmsResources.ColumnFastReadingTooltip);

         // MileTec is not a plain yes/no column. Only its header image is set here, and
         // CellDataRequested picks each cell's image from the flags.
         UltraGridColumn mapsColumn = columns[keyColumnMileTec];

         BriraRa.Controls.Grid.Helper.SetHeaderImage(mapsColumn, Project.Alarms.AlarmsResources.Cellphone);
         mapsColumn.Header.Caption = String.Empty;
         mapsColumn.Header.ToolTipText = Project.Alarms.AlarmsResources.ColumnMileTecTooltip;

         InitializeBooleanImageColumn(columns[keyColumnPredefined], Project.Alarms.AlarmsResources.Map_Marker_Push_Pin_1_Azure_icon, Project.Alarms.AlarmsResources.ColumnPredefinedTooltip);
      }

      /// <summary>
      /// Sorts by the Predefined column and then by name, both ascending because the second
      /// argument false means not descending.
      /// </summary>
      private void InitializeDefaultSort()
      {
         this.gridAlarms.Rows.Band.SortedColumns.Clear();
         this.gridAlarms.Rows.Band.SortedColumns.Add(keyColumnPredefined, false);
         this.gridAlarms.Rows.Band.SortedColumns.Add(keyColumnDisplayName, false);
      }

      /// <summary>
      /// An alarm is available when its type is known and enabled and, if the type requires an
      /// event, that event is known and enabled. Unlike GetStatusImage, a disabled event on a type
      /// that does not require one is not checked here.
      /// </summary>
      private Boolean IsAvailableAlarm(AlarmItem item)
      {
         var alarmInfo = this.GetAlarmInfo(item.AlarmType);
         // Revisar si el tipo de alarma está habilitado
         var enabled = (alarmInfo != null && alarmInfo.Enabled == true);
         // Revisar si el tipo de evento está habilitado
         if (enabled == true && alarmInfo.EventTypeRequired == true)
         {
            var eventInfo = GetEventInfo(item.EventType);
            enabled = (eventInfo != null && eventInfo.Enabled == true);
         }

         return enabled;
      }

      private static Boolean IsFlagSet(AlarmItem item, AlarmFlags alarmFlag)
      {
         return (item.Flags & alarmFlag) == alarmFlag;
      }

      /// <summary>
      /// True only for the two external battery power sources.
      /// </summary>
      private Boolean IsUsingExternalBattery
      {
         get
         {
            bool isUsingExternalBattery = false;

            switch (configuration.SelectedProduct.SelectedPowerSource)
            {
               case PowerSources.ExternalBattery:
               case PowerSources.ExternalLithiumBattery:
                  isUsingExternalBattery = true;
                  break;
            }

            return isUsingExternalBattery;
         }
      }

      /// <summary>
      /// Returns null for any row whose ListIndex falls outside localList.
      /// </summary>
      private AlarmItem ItemFromRow(UltraGridRow row)
      {
         var index = row.ListIndex;
         if (index >= 0 && index < localList.Count)
         {
            return localList[row.ListIndex];
         }

         return null;
      }

      /// <summary>
      /// Builds the working list in a fixed order: a copy of the stored alarms, the virtual
      /// overflow alarm, missing predefined alarms, and then the external battery alarm once per
      /// configuration. It then sizes the data source and selects the first row. It runs on every
      /// activation, so edits that were not saved are replaced by a fresh copy.
      /// </summary>
      private void LoadAlarms()
      {
         this.showPredefinedAlarms = ConfiguratorSettings.Default.PredefinedAlarms;
         // Working on a copy means grid edits don't reach the configuration until
         // ValidateAndSaveAlarms.
         this.localList = new List<AlarmItem>(configuration.AlarmsConfiguration.All);
         AddLocalAlarms(this.localList);
         AddMissingPredefinedAlarms(this.localList);

         if (configuration.AlarmsConfiguration.PredefinedAnalogAlarmsAdded == false)
         {
            AddNewConfigurationAlarms(this.localList);
            // Set straight after adding, so the battery alarm is offered only once even if the
            // user later deletes it.
            configuration.AlarmsConfiguration.PredefinedAnalogAlarmsAdded = true;
         }

         this.UpdateDataSourceCount();
         this.SelectFirstRow();
      }

      private void LoadColumnsCaptions()
      {
         ColumnsCollection columns = this.gridAlarms.DisplayLayout.Bands[0].Columns;

         ColumnHeader activeHeader = columns[keyColumnActive].Header;
         activeHeader.Caption = String.Empty; // Sólamente importa el tooltip
         activeHeader.ToolTipText = Project.Alarms.AlarmsResources.ColumnActiveTooltip;

         ColumnHeader delaysHeader = columns[keyColumnDelays].Header;
         delaysHeader.Caption = Project.Alarms.AlarmsResources.ColumnDelays;
         delaysHeader.ToolTipText = Project.Alarms.AlarmsResources.ColumnDelaysTooltip;

         columns[keyColumnDisplayName].Header.Caption = Project.Alarms.AlarmsResources.ColumnName;
         columns[keyColumnRelays].Header.Caption = Project.Alarms.AlarmsResources.ColumnRelays;

         ColumnHeader slotIndexHeader = columns[keyColumnSlotIndex].Header;
         slotIndexHeader.Caption = Project.Alarms.AlarmsResources.ColumnSlotIndex;
         slotIndexHeader.ToolTipText = Project.Alarms.AlarmsResources.ColumnSlotIndexTooltip;

         ColumnHeader statusHeader = columns[keyColumnStatus].Header;
         statusHeader.Caption = String.Empty; // Sólamente importa el tooltip
         statusHeader.ToolTipText = Project.Alarms.AlarmsResources.ColumnStatus;

         columns[keyColumnThresholds].Header.Caption = Project.Alarms.AlarmsResources.ColumnThresholds;
      }

      /// <summary>
      /// Unavailable alarms cannot be edited; a warning is shown instead. The filter keeps the
      /// alarm's own type selectable even when that type is unique, and hides other unique types
      /// already present.
      /// </summary>
      private void ModifyRow(UltraGridRow row)
      {
         var item = ItemFromRow(row);
         if (item != null)
         {
            if (this.IsAvailableAlarm(item) == false)
            {
               // Hay que mostrar un mensaje al usuario
               MessageBox.Show(this.ParentForm, TelveTiaResources.WarningCannotEditUnavailableAlarms, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
               using (var form = new FormEditAlarm(configuration, item, true, localList))
               {
                  form.ExternalFilter = info => { return item.AlarmType != info.AlarmType ? info.IsUnique == false || HasAlarmOfThisType(info) == false : true; };

                  if (form.ShowDialog(this.ParentForm) == DialogResult.OK)
                  {
                     // The dialog's result replaces the entry at the same list index. The row's
                     // cached values are reset and its sort position is recomputed, since name or
                     // thresholds may have changed.
                     localList[row.ListIndex] = form.UpdatedAlarm;
                     ultraDataSourceAlarms.Rows[row.ListIndex].ResetCachedValues();
                     row.Refresh();
                     row.RefreshSortPosition();
                     ResetLastTooltip();
                  }
               }
            }
         }
      }

      /// <summary>
      /// Collects the alarms of the selected rows, skipping rows without one, and opens the bulk
      /// options dialog with those list objects. On OK all cached values are reset and the grid is
      /// redrawn to show their current state.
      /// </summary>
      private void ModifySelectedAlarmsOptions(SelectedRowsCollection selectedRows)
      {
         List<AlarmItem> selectedAlarms = new List<AlarmItem>();

         foreach (UltraGridRow row in selectedRows)
         {
            AlarmItem item = ItemFromRow(row);
            if (item != null)
            {
               selectedAlarms.Add(item);
            }
         }

         using (var form = new FormEditAlarmsOptions(configuration, selectedAlarms))
         {
            if (form.ShowDialog(ParentForm) == DialogResult.OK)
            {
               this.UpdateDataSourceCount();
               this.gridAlarms.Refresh();
            }
         }
      }

      /// <summary>
      /// One selected row opens the full edit dialog, unless it is hidden or the add row. Several
      /// rows open the bulk options dialog.
      /// </summary>
      private void ModifySelection()
      {
         if (this.gridAlarms.Selected.Rows.Count == 1)
         {
            var row = this.gridAlarms.Selected.Rows[0];
            var hidden = row.Hidden;
            var isAddRow = row.IsAddRow;

            if (hidden == false && isAddRow == false)
            {
               ModifyRow(row);
            }
         }
         else if (this.gridAlarms.Selected.Rows.Count > 1)
         {
            ModifySelectedAlarmsOptions(this.gridAlarms.Selected.Rows);
         }
      }

      /// <summary>
      /// Skipped in the designer. The subscriptions made here are removed in PreDisposing, which
      /// Dispose(true) calls.
      /// </summary>
      private void PostInit()
      {
         if (DesignMode == true)
            return;

         ApplicationContext.CommandsChanged += ApplicationContext_CommandsChanged;
         configuration.UnitManager.OnUnitChanged += UnitManager_OnUnitChanged;

         LoadColumnsCaptions(); // Asigna los Captions a las columnas
         InitializeImageColumns(); // Configura las columnas que son imagenes de Sí/No
         InitializeDefaultSort();

         UpdateCommandsVisibility();
      }

      /// <summary>
      /// Runs on every activation. It drops the lazy type and event lists so they are rebuilt from
      /// the current configuration, creates new name and relay helpers, and clears the
      /// overflow-deleted flag.
      /// </summary>
      private void ResetCachedValues()
      {
         this.alarmTypes = null;
         this.eventsTypes = null;
         this.isOverflowAlarmDeleted = false;
         this.relayMappingHelper = new RelayMappingHelper();
         this.alarmNameHelper = new AlarmNameHelper(configuration);
      }

      private void ResetLastTooltip()
      {
         if (this.lastTooltipCell != null)
         {
            this.lastTooltipCell.ToolTipText = null;
            this.lastTooltipCell = null;
         }
      }

      /// <summary>
      /// With analog overflow on, writes the overflow alarm's state into ThresholdMargin when the
      /// alarm exists or was deleted. An active alarm gives its Threshold1; an inactive or deleted
      /// alarm gives null. For example, deleting the alarm stores null. SingleOrDefault expects at
      /// most one such alarm in the list.
      /// </summary>
      private void SaveOverflowThreshold()
      {
         var overflowAlarm = this.localList.Where(x => x.AlarmType == AlarmType.FastReadingBeforeOverflow).SingleOrDefault();

         if (configuration.dSettings.openChannelFlowSettings.AnalogOverflow == true
            && (overflowAlarm != null || isOverflowAlarmDeleted == true))
         {
            // Solamente hay que guardar el valor si la alarma debe estar habilitada o se está deshabilitando
            double? threshold = null;
            if (overflowAlarm != null && overflowAlarm.IsActive == true)
            {
               threshold = overflowAlarm.Threshold1;
            }

            // The margin is assigned only when the value actually differs.
            if (threshold != configuration.ExternalBatteryConfiguration.ThresholdMargin)
            {
               configuration.ExternalBatteryConfiguration.ThresholdMargin = threshold;
            }
         }
      }

      private void SelectFirstRow()
      {
         this.gridAlarms.Selected.Rows.Clear();
         
         if (this.gridAlarms.Rows.Count > 0)
         {
            var firstRow = this.gridAlarms.Rows[0];
            firstRow.Selected = true;
            this.gridAlarms.ActiveRow = firstRow;
         }
      }

      /// <summary>
      /// When the condition is false, e.Data is left as it is, so the cell gets no image.
      /// </summary>
      private void SetImageData(Boolean condition, Infragistics.Win.UltraWinDataSource.CellDataRequestedEventArgs e)
      {
         if (condition == true)
         {
            e.Data = e.Column.Tag;
         }
      }

      private void SetImageData(AlarmItem item, AlarmFlags alarmFlag, Infragistics.Win.UltraWinDataSource.CellDataRequestedEventArgs e)
      {
         SetImageData(IsFlagSet(item, alarmFlag), e);
      }

      /// <summary>
      /// Writes the cell state into the alarm, then recomputes the header check box inside
      /// preventUpdate. The AfterHeaderCheckStateChanged event this raises then does not push the
      /// header state onto all alarms.
      /// </summary>
      private void UpdateActiveStateFromCell(UltraGridCell cell)
      {
         HandleActiceCellChange(cell);

         preventUpdate++;
         try
         {
            UpdateHeaderCheckBoxState(cell.Column);
         }
         finally
         {
            preventUpdate--;
         }
      }

      /// <summary>
      /// Builds the relay mask from AlarmRelaysList.All. A relay is included only when
      /// relayMappingHelper gives it a display name for the selected product and reports it as
      /// available.
      /// </summary>
      private void UpdateAvailableRelays()
      {
         availableRelays = AlarmRelays.None;
         var features = configuration.SelectedProduct;

         foreach (var relay in AlarmRelaysList.All)
         {
            String currentName;
            String currentDescription;
            Boolean isAvailable;

            if (relayMappingHelper.GetRelayDisplayName(features, relay, out currentName, out currentDescription, out isAvailable) == true)
            {
               if (isAvailable == true)
               {
                  availableRelays |= relay;
               }
            }
         }
      }

      private void UpdateColumnsVisibility()
      {
         var columns = this.gridAlarms.DisplayLayout.Bands[0].Columns;

         // SlotIndex is shown only while the Technician command group is enabled; the Predefined
         // column follows the settings flag.
         columns[keyColumnSlotIndex].Hidden = !ApplicationContext.IsCommandEnabled(CommandGroups.Technician);
         columns[keyColumnPredefined].Hidden = !ConfiguratorSettings.Default.PredefinedAlarms;
      }

      /// <summary>
      /// The random alarm generator link is enabled and visible only with the Debug command group.
      /// </summary>
      private void UpdateCommandsVisibility()
      {
         Boolean isEnabled = ApplicationContext.IsCommandEnabled(CommandGroups.Debug);
         this.linkLabelAutomaticGenerator.Enabled = isEnabled;
         this.linkLabelAutomaticGenerator.Visible = isEnabled;
      }

      /// <summary>
      /// Resets cached cell values, sets the unbound row count to the list length, and refreshes
      /// the rows with InitializeRow so appearance and hidden state are recomputed. Any change to
      /// the number of entries in localList needs this call.
      /// </summary>
      private void UpdateDataSourceCount()
      {
         this.ultraDataSourceAlarms.Rows.ResetCachedValues();
         this.ultraDataSourceAlarms.Rows.SetCount(this.localList.Count);

         this.gridAlarms.Rows.Refresh(RefreshRow.FireInitializeRow);
         this.ResetLastTooltip();
      }

      /// <summary>
      /// Add is always enabled. Duplicate needs exactly one selected row that is not the add row.
      /// Modify and Delete need at least one.
      /// </summary>
      private void UpdateEnabling()
      {
         int selectedRowsCount = this.gridAlarms.Selected.Rows.Count;
         int selectedAndNotAddRowCount = selectedRowsCount;

         foreach (UltraGridRow row in this.gridAlarms.Selected.Rows)
         {
            if (row.IsAddRow == true)
            {
               selectedAndNotAddRowCount--;
            }
         }

         var canDuplicate = selectedRowsCount == 1 && selectedAndNotAddRowCount == 1;

         this.buttonAdd.Enabled = true;
         this.buttonDuplicate.Enabled = canDuplicate;

         this.buttonModify.Enabled = selectedAndNotAddRowCount >= 1;
         this.buttonDelete.Enabled = selectedAndNotAddRowCount >= 1;
      }

      private void UpdateHeaderActiveCheckBoxState()
      {
         ColumnsCollection columns = this.gridAlarms.DisplayLayout.Bands[0].Columns;
         UltraGridColumn column = columns[keyColumnActive];

         UpdateHeaderCheckBoxState(column);
      }

      /// <summary>
      /// Looks only at counted alarms, meaning predefined ones only when shown. None active gives
      /// Unchecked, including when there are none; a mix gives Indeterminate; all active gives
      /// Checked. Example: 3 counted alarms with 2 active gives Indeterminate.
      /// </summary>
      private void UpdateHeaderCheckBoxState(UltraGridColumn column)
      {
         bool isChecked = false;
         bool isUnchecked = false;

         foreach (AlarmItem item in this.localList)
         {
            if (showPredefinedAlarms == true || item.IsPredefinedAlarm == false)
            {
               if (item.IsActive == true)
               {
                  isChecked = true;
               }
               else
               {
                  isUnchecked = true;
               }
            }
         }

         CheckState state = isChecked == false ? CheckState.Unchecked : isUnchecked == true ? CheckState.Indeterminate : CheckState.Checked;
         column.SetHeaderCheckedState(this.gridAlarms.Rows, state);
      }

      /// <summary>
      /// When the setting changed, each row's hidden state is recomputed. The header state is
      /// recomputed in every case, since the set of counted alarms may differ.
      /// </summary>
      private void UpdatePredefinedAlarmsVisibility()
      {
         Boolean predefinedAlarmsVisible = ConfiguratorSettings.Default.PredefinedAlarms;

         if (predefinedAlarmsVisible != showPredefinedAlarms)
         {
            showPredefinedAlarms = predefinedAlarmsVisible;

            foreach (UltraGridRow row in this.gridAlarms.Rows)
            {
               var item = ItemFromRow(row);
               UpdateRowVisibility(row, item);
            }
         }

         UpdateHeaderActiveCheckBoxState();
      }

      /// <summary>
      /// A row is hidden only when predefined alarms are not shown and its alarm is predefined.
      /// </summary>
      private void UpdateRowVisibility(UltraGridRow row, AlarmItem item)
      {
         row.Hidden = (showPredefinedAlarms == false && item.IsPredefinedAlarm == true);
      }

      /// <summary>
      /// Threshold text depends on the units, so only that column's cache is reset.
      /// </summary>
      private void UnitManager_OnUnitChanged(object sender, EventArgs e)
      {
         // Indica que los Thresholds de la grilla ya no son válidos
         var column = this.ultraDataSourceAlarms.Band.Columns[keyColumnThresholds];
         column.ResetCachedValues();

         this.gridAlarms.Refresh(); // Some times the underlaying data source CellDataRequested event doesn't work

         this.ResetLastTooltip(); // Si el usuario está viendo el contenido del tooltip hay que refrescarlo
      }

      /// <summary>
      /// Stores only the alarms whose ShouldSaveAlarm is true, then the overflow threshold. It
      /// returns true.
      /// </summary>
      private Boolean ValidateAndSaveAlarms(Boolean validate)
      {
         // Se agregan todas las alarmas que deban guardarse
         var filteredList = this.localList.Where(x => x.ShouldSaveAlarm == true);
         configuration.AlarmsConfiguration.SetAlarms(filteredList);
         SaveOverflowThreshold();

         return true;
      }

      #region Managed Events

      /// <summary>
      /// The unbound data source calls this for each cell value it needs and caches the result.
      /// e.Row.Index is used as the localList position, and rows past the list end get no data.
      /// Yes/no image columns get the column Tag image only when their flag is set; the Alert
      /// column reflects the Displayed flag.
      /// </summary>
      private void ultraDataSourceAlarms_CellDataRequested(object sender, Infragistics.Win.UltraWinDataSource.CellDataRequestedEventArgs e)
      {
         if (e.Row.Index < this.localList.Count)
         {
            AlarmItem item = localList[e.Row.Index];

            switch (e.Column.Key)
            {
               case keyColumnAcknowledge:
                  SetImageData(item, AlarmFlags.Acknowledge, e);
                  break;
               case keyColumnActive:
                  e.Data = item.IsActive;
                  break;
               case keyColumnAlert:
                  SetImageData(item, AlarmFlags.Displayed, e);
                  break;
               case keyColumnCritical:
                  SetImageData(item, AlarmFlags.Critical, e);
                  break;
               case keyColumnDelays:
                  e.Data = BuildDelaysText(item);
                  break;
               case keyColumnDisplayName:
                  e.Data = BuildDisplayName(item);
                  break;
               case keyColumnFastReading:
                  SetImageData(item, AlarmFlags.FastRead, e);
                  break;
               case keyColumnMileTec:
                  e.Data = Project.Alarms.AlarmsResourcesHelper.GetMileTecImage(item.Flags);
                  break;
               case keyColumnPredefined:
                  SetImageData(item.IsPredefinedAlarm, e);
                  break;
               case keyColumnRelays:
                  e.Data = BuildRelayText(item.Relays);
                  break;
               case keyColumnSlotIndex:
                  e.Data = item.SlotIndex;
                  break;
               case keyColumnStatus:
                  e.Data = GetStatusImage(item);
                  break;
               case keyColumnThresholds:
                  e.Data = BuildThresholdText(item);
                  break;
            }
         }
      }

      /// <summary>
      /// Predefined rows get the RowPredefined appearance and may be hidden. Other rows get their
      /// appearance reset and are made visible, because InitializeRow runs again after each resize
      /// and a row position may now hold a different alarm.
      /// </summary>
      private void gridAlarms_InitializeRow(object sender, InitializeRowEventArgs e)
      {
         AlarmItem alarmItem = ItemFromRow(e.Row);

         if (alarmItem != null && alarmItem.IsPredefinedAlarm == true)
         {
            e.Row.Appearance = this.gridAlarms.DisplayLayout.Appearances[keyRowAppearancePredefined];
            UpdateRowVisibility(e.Row, alarmItem);
         }
         else
         {
            e.Row.Appearance.Reset();
            e.Row.Hidden = false;
         }
      }

      /// <summary>
      /// Subscribes on Load; PreDisposing removes the handler.
      /// </summary>
      private void AlarmsPage_Load(object sender, EventArgs e)
      {
         ConfiguratorSettings.Default.PropertyChanged += ConfiguratorSettings_PropertyChanged;
      }

      /// <summary>
      /// A settings change can alter predefined visibility and the Predefined and SlotIndex column
      /// visibility.
      /// </summary>
      private void ConfiguratorSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         UpdatePredefinedAlarmsVisibility();
         UpdateColumnsVisibility();
      }

      /// <summary>
      /// Only the Active column is editable, so only its changes are written back to the alarm.
      /// </summary>
      private void gridAlarms_CellChange(object sender, CellEventArgs e)
      {
         if (e.Cell.Column.Key == keyColumnActive)
         {
            UpdateActiveStateFromCell(e.Cell);
         }
      }

      private void gridAlarms_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
      {
         this.UpdateEnabling();
      }

      private void buttonAdd_Click(object sender, EventArgs e)
      {
         if (CanAddAlarm() == true)
         {
            AddNewAlarm();
         }
      }

      private void buttonModify_Click(object sender, EventArgs e)
      {
         ModifySelection();
      }

      private void buttonDelete_Click(object sender, EventArgs e)
      {
         ConfirmAndDeleteSelection();
      }

      /// <summary>
      /// A double click on the add row opens the add dialog; on any other row it opens the edit
      /// dialog for that row.
      /// </summary>
      private void gridAlarms_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
      {
         if (e.Row.IsAddRow)
         {
            AddNewAlarm();
         }
         else
         {
            ModifyRow(e.Row);
         }
      }

      /// <summary>
      /// Going back also saves, so edits survive a return to earlier pages.
      /// </summary>
      private void AlarmsPage_WizardBack(object sender, Wizard.UI.WizardPageEventArgs e)
      {
         ValidateAndSaveAlarms(false);
      }

      /// <summary>
      /// The add row cannot be activated; new alarms are entered only through the dialog.
      /// </summary>
      private void gridAlarms_BeforeCellActivate(object sender, CancelableCellEventArgs e)
      {
         if (e.Cell.Row.IsAddRow)
         {
            e.Cancel = true;
         }
      }

      /// <summary>
      /// Applies a user change of the Active header check box to every counted alarm, with
      /// predefined ones only when shown. An Indeterminate state is ignored, and so is any event
      /// while preventUpdate is above zero. The column cache is reset and the grid redrawn only if
      /// some alarm changed.
      /// </summary>
      private void gridAlarms_AfterHeaderCheckStateChanged(object sender, AfterHeaderCheckStateChangedEventArgs e)
      {
         if (preventUpdate == 0)
         {
            var state = e.Column.GetHeaderCheckedState(e.Rows);

            if (state != CheckState.Indeterminate)
            {
               var val = state == CheckState.Checked;
               Boolean changed = false;

               // Aplica el cambio a  las alarmas que están visibles
               foreach (var item in localList)
               {
                  if (showPredefinedAlarms == true || item.IsPredefinedAlarm == false)
                  {
                     if (item.IsActive != val)
                     {
                        item.IsActive = val;
                        changed = true;
                     }
                  }
               }

               if (changed == true)
               {
                  var column = this.ultraDataSourceAlarms.Band.Columns[e.Column.Key];
                  column.ResetCachedValues();
                  this.gridAlarms.Refresh();
                  this.ResetLastTooltip();
               }
            }
         }
      }

      /// <summary>
      /// Each time the mouse enters an element, the previous tooltip is cleared and a new one is
      /// computed for the cell under the pointer. Flag columns get a tooltip only when the flag is
      /// set. An empty or whitespace result sets nothing, and the cell is remembered so later data
      /// changes can clear it.
      /// </summary>
      private void gridAlarms_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
      {
         ResetLastTooltip();

         UltraGridCell cell = e.Element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
         string tooltip = null;

         if (cell != null && cell.Row != null && cell.Row.IsDataRow == true && cell.Row.IsAddRow == false)
         {
            AlarmItem item = localList[cell.Row.ListIndex];

            switch (cell.Column.Key)
            {
               case keyColumnAcknowledge:
                  if (IsFlagSet(item, AlarmFlags.Acknowledge) == true)
                  {
                     tooltip = Project.Alarms.AlarmsResources.ColumnAcknowledgeTooltip;
                  }
                  break;
               case keyColumnAlert:
                  if (IsFlagSet(item, AlarmFlags.Displayed) == true)
                  {
                     tooltip = Project.Alarms.AlarmsResources.ColumnAlertTooltip;
                  }
                  break;
               case keyColumnCritical:
                  if (IsFlagSet(item, AlarmFlags.Critical) == true)
                  {
                     tooltip = Project.Alarms.AlarmsResources.ColumnCriticalTooltip;
                  }
                  break;
               case keyColumnDelays:
                  tooltip = DelaysDescriptionHelper.GetDescription(item.StartDelay, item.EndDelay, item.InactiveDelay, true);
                  break;
               case keyColumnFastReading:
                  if (IsFlagSet(item, AlarmFlags.FastRead) == true)
                  {
                     tooltip = Project.Alarms.AlarmsResources.ColumnFastReadingTooltip;
                  }
                  break;
               case keyColumnMileTec:
                  tooltip = Project.Alarms.AlarmsResourcesHelper.GetMileTecTooltip(item.Flags);
                  break;
               case keyColumnPredefined:
                  if (item.IsPredefinedAlarm == true)
                  {
                     tooltip = Project.Alarms.AlarmsResources.ColumnPredefinedTooltip;
                  }
                  break;
               case keyColumnRelays:
                  tooltip = BuildRelayTooltip(item.Relays);
                  break;
               case keyColumnStatus:
                  tooltip = GetStatusTooltip(item);
                  break;
            }
         }

         if (String.IsNullOrWhiteSpace(tooltip) == false)
         {
            lastTooltipCell = cell;
            lastTooltipCell.ToolTipText = tooltip;
         }
      }

      /// <summary>
      /// The finally block keeps the data source count equal to the list length even if generation
      /// throws partway.
      /// </summary>
      private void linkLabelAutomaticGenerator_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         try
         {
            GenerateRandomAlarms();
         }
         finally
         {
            UpdateDataSourceCount();
         }
      }

      /// <summary>
      /// Duplicating is subject to the same 250-alarm limit as adding.
      /// </summary>
      private void buttonDuplicate_Click(object sender, EventArgs e)
      {
         if (CanAddAlarm() == true)
         {
            DuplicateSelectedAlarm();
         }
      }

      /// <summary>
      /// An edit typed into the add row is cancelled and turned into the add dialog.
      /// </summary>
      private void gridAlarms_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
      {
         if (e.Cell.Row.IsAddRow)
         {
            e.Cancel = true;
            AddNewAlarm();
         }
      }

      /// <summary>
      /// Space on an Active cell toggles the alarm from its value in localList, not the cell text,
      /// then updates the header. On the add row it opens the add dialog instead. Marking the key
      /// handled keeps the grid from also toggling the cell.
      /// </summary>
      private void gridAlarms_KeyPress(object sender, KeyPressEventArgs e)
      {
         if (e.KeyChar == (Char)Keys.Space)
         {
            UltraGridCell cell = this.gridAlarms.ActiveCell;
            if (cell != null && cell.Column.Key == keyColumnActive)
            {
               if (cell.Row.IsAddRow == true)
               {
                  AddNewAlarm();
               }
               else
               {
                  // The value is written to the cell first, because UpdateActiveStateFromCell
                  // reads the new state back from the cell text.
                  cell.Value = !localList[cell.Row.ListIndex].IsActive;
                  UpdateActiveStateFromCell(cell);
               }

               e.Handled = true;
            }
         }
      }

      /// <summary>
      /// Delete removes the selection, Alt+Enter edits it, and Insert adds an alarm subject to the
      /// 250-alarm limit.
      /// </summary>
      private void gridAlarms_KeyDown(object sender, KeyEventArgs e)
      {
         switch (e.KeyData)
         {
            case Keys.Delete:
               ConfirmAndDeleteSelection();
               e.Handled = true;
               break;
            case Keys.Alt | Keys.Enter:
               ModifySelection();
               e.Handled = true;
               break;
            case Keys.Insert:
               if (CanAddAlarm() == true)
               {
                  AddNewAlarm();
               }
               e.Handled = true;
               break;
         }
      }

      /// <summary>
      /// Removes the three handlers added in PostInit and AlarmsPage_Load, so the settings, context
      /// and unit manager objects stop holding references to this page.
      /// </summary>
      private void PreDisposing()
      {
         ConfiguratorSettings.Default.PropertyChanged -= ConfiguratorSettings_PropertyChanged;
         ApplicationContext.CommandsChanged -= ApplicationContext_CommandsChanged;
         configuration.UnitManager.OnUnitChanged -= UnitManager_OnUnitChanged;
      }
      #endregion

      #region Unmanaged Events
      /// <summary>
      /// Cancels activation of the page when the AlarmsPage setting is off.
      /// </summary>
      private void Alarms_PreActivate(object sender, CancelEventArgs e)
      {
         if (!ConfiguratorSettings.Default.AlarmsPage)
         {
            e.Cancel = true;
         }
      }

      /// <summary>
      /// Order matters: caches and helpers are reset, column visibility is set and available relays
      /// are computed before LoadAlarms fills the grid, since CellDataRequested and the status
      /// images use them. Loading, button enabling and the header update run inside preventUpdate
      /// so the header state is not applied to alarms.
      /// </summary>
      private void Alarms_SetActive(object sender, CancelEventArgs e)
      {
         if (DesignMode == true)
            return;

         this.BannerImage = configuration.BannerImage;

         this.ResetCachedValues();

         UpdateColumnsVisibility();
         UpdateAvailableRelays();

         preventUpdate++;
         try
         {
            LoadAlarms();
            UpdateEnabling();
            UpdateHeaderActiveCheckBoxState();
         }
         finally
         {
            preventUpdate--;
         }

      }

      /// <summary>
      /// Saves on moving forward and cancels the navigation when ValidateAndSaveAlarms returns
      /// false.
      /// </summary>
      private void Alarms_WizardNext(object sender, Wizard.UI.WizardPageEventArgs e)
      {
         // Valida las alarmas a la hora de avanzar a la siguiente página
         if (ValidateAndSaveAlarms(true) == false)
         {
            e.Cancel = true;
         }
      }
      #endregion

   }
}
