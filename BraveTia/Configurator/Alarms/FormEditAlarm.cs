/*
 * Edits or creates one alarm. The user picks an alarm type and then, when the type supports it, an
 * event type. Those two choices decide which name, threshold, delay, option and relay controls are
 * enabled. Every change of either combo runs HandleAlarmTypeChange or HandleEventTypeChanged,
 * which call the Update* methods in a fixed order, and the preventUpdate counter silences control
 * events raised while the code itself changes controls. Thresholds are held in the alarm's storage
 * unit and converted to and from the display unit by thresholdUnitConverter. On OK,
 * ValidateAndSave builds a fresh AlarmItem through a chain of validators, some of which ask for
 * confirmation, and publishes it in UpdatedAlarm only when every step passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BriraRa.Common.Context;
using BriraRa.Common.Units.Converters;
using BriraRa.Common.WinForms;
using BriraRa.Project.Alarms;
using BriraRa.Project.Configuration;
using BriraRa.Project.Events;
using BriraRa.Project.Functions;
using BriraRa.Project.General;
using BriraRa.Project.Hardware;
using BriraRa.Project.Products;
using BriraRa.Common.Units;

namespace BriraRa.BraveTia.Configurator.Alarms
{
	public partial class FormEditAlarm : Form
	{
		#region Constantes

		/// <summary>
		/// Flags checked for a new alarm; Critical and FastRead start unchecked. LoadDefaultData
		/// removes the Ethernet bits below when the product lacks the Ethernet feature.
		/// </summary>
		private const AlarmFlags defaultAlarmFlags =
			AlarmFlags.Active |
			AlarmFlags.Displayed |
			AlarmFlags.Acknowledge |
			AlarmFlags.MileTec |
			AlarmFlags.StartAlert |
			AlarmFlags.StopAlert;

		/// <summary>
		/// Flags that need Ethernet. They are stripped from the defaults without the Ethernet
		/// feature, and they trigger a confirmation on save when Ethernet communication is disabled
		/// in the device settings.
		/// </summary>
		private const AlarmFlags flagsThatRequireEthernet =
			AlarmFlags.MileTec |
			AlarmFlags.StartAlert |
			AlarmFlags.StopAlert;

		/// <summary>
		/// Page keys passed to ShowOptions to open a given page of the tools options.
		/// </summary>
		private const string keyConfiguratorPage = "Configurator";

		private const string keyUnitsPage = "Units";

		#endregion

		#region Propriétés

		private DeviceConfiguration context;

		/// <summary>
		/// Alarm being edited, or null when adding. It is only read; the result goes to a new
		/// AlarmItem exposed through UpdatedAlarm.
		/// </summary>
		private AlarmItem alarmItem;

		/// <summary>
		/// Created on the first fill and reused whenever the combo is rebuilt after a settings
		/// change.
		/// </summary>
		private AlarmTypeInfoList alarmList;

		private AlarmNameHelper alarmNameHelper;

		private RelayMappingHelper relayMappingHelper;

		/// <summary>
		/// Converter for the selected event's measure type. ConvertTo turns a stored value into the
		/// display unit and ConvertFrom does the reverse. It is replaced only when the measure type
		/// changes.
		/// </summary>
		private IUnitConverter thresholdUnitConverter;

		/// <summary>
		/// Mémorise les dernières catégories d'événements utilisées pour remplir la liste des événements.
		/// </summary>
		private AlarmEventType.Categories lastEventsCategories;
		/// <summary>
		/// Maps each relay bit to its check box, so loading, saving and labelling the relays can
		/// loop over pairs.
		/// </summary>
		private Dictionary<AlarmRelays, CheckBox> relaysCheckBoxes;
		/// <summary>
		/// Nesting counter. While it is above zero, the control event handlers skip their updates.
		/// Each increment is paired with a decrement in a finally block, so an exception cannot
		/// leave the handlers silenced.
		/// </summary>
		private int preventUpdate;
		/// <summary>
		/// Maps each option flag to its check box. A flag is set on save when its box is checked.
		/// </summary>
		private Dictionary<AlarmFlags, CheckBox> optionsCheckBoxes;
		/// <summary>
		/// Last user thresholds in storage units, or null when none. They are restored after event
		/// or unit changes while they still apply.
		/// </summary>
		private double? savedThreshold1;
		private double? savedThreshold2;
		/// <summary>
		/// Measure type the saved thresholds belong to. UpdateThresholdsRanges keeps saved values
		/// only when the new event has this same measure type.
		/// </summary>
		private MeasureType? savedThresholdMeasureType;
		/// <summary>
		/// Other alarms searched by IsUniqueName. When this is null, any name counts as unique.
		/// </summary>
		private IEnumerable<AlarmItem> existingAlarms;
		/// <summary>
		/// True when alarmItem is being edited. It lets the alarm's original type and event stay in
		/// the lists even when they are disabled or filtered out.
		/// </summary>
		private bool editMode;
		/// <summary>
		/// Set by UpdateThresholdsEnabling to tell ValidateAndSaveThresholds which thresholds to
		/// write to the new alarm.
		/// </summary>
		private bool saveThreshold1;
		private bool saveThreshold2;

		/// <summary>
		/// Optional extra filter on alarm types. It runs only after the built-in checks pass, and
		/// the edited alarm's own type bypasses it in edit mode.
		/// </summary>
		public Func<AlarmTypeInfo, bool> ExternalFilter { get; set; }
		/// <summary>
		/// Set only when ValidateAndSave succeeds. It stays null if the user cancels or validation
		/// fails.
		/// </summary>
		public AlarmItem UpdatedAlarm { get; private set; }
		
		#endregion

		#region Construction

		public FormEditAlarm(DeviceConfiguration context, AlarmItem alarmItem, bool editMode, IEnumerable<AlarmItem> existingAlarms)
		{
			// The controls must exist and the fields must be set before PostInit, which fills the
			// dictionaries and reads editMode and context. The alarm data is loaded later, in the
			// Load event.
			this.InitializeComponent();
			this.context = context;
			this.alarmItem = alarmItem;
			this.editMode = editMode;
			this.existingAlarms = existingAlarms;
			this.PostInit();
		}

		
		#endregion

		#region Méthodes

		/// <summary>
		/// Inserts '&amp;' before a trailing digit so that digit becomes the mnemonic, e.g. "R3"
		/// becomes "R&amp;3". Empty names, names that already contain '&amp;' and names not ending
		/// in a digit come back unchanged.
		/// </summary>
		private static string AdjustRelayShortName(string name)
		{
			int nameLength = name.Length;
			int posLastChar = nameLength - 1;
			if (posLastChar >= 0 && name.IndexOf('&') == -1 && Char.IsDigit(name[posLastChar]))
			{
				return name.Insert(posLastChar, "&");
			}

			return name;
		}

		/// <summary>
		/// Traite le changement d'un réglage du configurateur.
		/// </summary>
		private void ConfiguratorSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Rebuilds the alarm-type list when a configurator setting changes, such as whether
			// predefined alarms are allowed. The current type stays selected if it is still
			// listed.
			this.preventUpdate++;
			try
			{
				var selectedAlarmInfo = GetSelectedAlarmInfo();
				// Clearing raises SelectedIndexChanged. The raised counter keeps that handler from
				// reacting to the intermediate empty state.
				this.comboBoxAlarmType.SelectedIndex = -1;
				this.comboBoxAlarmType.Items.Clear();
				this.FillAlarmTypeCombo();

				if (selectedAlarmInfo != null)
				{
					this.SelectAlarmType(selectedAlarmInfo.AlarmType);
				}

				if (selectedAlarmInfo != null && this.comboBoxAlarmType.SelectedIndex == -1)
				{
					// La sélection est plus autorisée, il faut appliquer les mises à jour comme si
					// l'utilisateur l'avait choisie nouvellement.
					this.HandleAlarmTypeChange();
				}
			}
			finally
			{
				this.preventUpdate--;
			}
		}

		private void FillAlarmTypeCombo()
		{
			// Remplir la liste déroulante des types d'alarmes.

			bool includePredefinedAlarms = ConfiguratorSettings.Default.PredefinedAlarms;
			if (alarmList == null)
			{
				alarmList = new AlarmTypeInfoList(this.context);
			}

			// Keeps enabled types, and predefined ones only when the settings allow them. In edit
			// mode the original type is always kept, even if disabled, so the combo can show it.
			// Example: a disabled predefined type that is the edited alarm's type is listed when
			// editing but hidden when adding.
			Func<AlarmTypeInfo, bool> filter = info =>
			{
				bool valid = info.Enabled && (includePredefinedAlarms || !info.IsPredefinedAlarm);
				if (this.editMode && this.IsInitialAlarmType(info))
				{
					valid = true;
				}
				else if (valid && this.ExternalFilter != null)
				{
					valid = this.ExternalFilter(info);
				}

				return valid;
			};

			var alarmTypes = alarmList.AvailableAlarmType.Where(filter).ToArray();
			// The combo is Sorted, so items appear in order of their display text rather than in
			// AvailableAlarmType order.
			comboBoxAlarmType.Items.AddRange(alarmTypes);
		}

		private void FillEventTypeCombo(AlarmEventType.Categories newCategories)
		{
			// The refill is skipped when the categories equal the last filled ones, which keeps
			// the current selection on repeated calls.
			if (newCategories != lastEventsCategories)
			{
				AlarmEventTypeList eventTypeList = new AlarmEventTypeList(this.context, true);
				// An event is listed when its category shares a bit with the requested categories
				// and it is enabled, or when it is the edited alarm's own event in edit mode.
				Func<AlarmEventType, bool> filter = item =>
					((item.Category & newCategories) != AlarmEventType.Categories.None) &&
					(item.Enabled || (this.editMode && alarmItem != null && item.EventType == alarmItem.EventType)
					);

				var items = eventTypeList.AvailableAlarmEventTypes.Where(filter).ToArray();
				comboBoxEventType.Items.Clear();
				comboBoxEventType.Items.AddRange(items);
				// Remembered so UpdateEventTypeControls can tell whether a refill is needed.
				lastEventsCategories = newCategories;
			}
		}

		private string GetDefaultAlarmNameForSelection()
		{
			// The default name comes from the selected type and event; either may be null.
			return alarmNameHelper.GetDefaultAlarmName(GetSelectedAlarmInfo(), GetSelectedEvent());
		}

		private static TimeSpan GetPickerDuration(DateTimePicker picker)
		{
			// Delays live in the pickers as a time of day on a fixed date, so only TimeOfDay is
			// read back.
			return picker.Value.TimeOfDay;
		}

		private AlarmTypeInfo GetSelectedAlarmInfo()
		{
			var selectedItem = this.comboBoxAlarmType.SelectedItem;
			AlarmTypeInfo result = selectedItem as AlarmTypeInfo;
			return result;
		}

		private AlarmEventType GetSelectedEvent()
		{
			var selectedItem = this.comboBoxEventType.SelectedItem;
			AlarmEventType result = selectedItem as AlarmEventType;
			return result;
		}

		private ValraVexExtendedEvent? GetSelectedEventType()
		{
			var selectedEvent = GetSelectedEvent();
			// Returns null when nothing is selected, which callers can tell apart from
			// ValraVexExtendedEvent.Invalid.
			var result = selectedEvent != null ? selectedEvent.EventType : (ValraVexExtendedEvent?)null;
			return result;
		}

		private void HandleAlarmTypeChange()
		{
			// Event controls come first, because a type change may refill or force the event
			// selection that the later updates read.
			this.UpdateEventTypeControls();
			this.HandleEventTypeChanged();
		}

		private void HandleEventTypeChanged()
		{
			// The name uses the event, and thresholds recompute the converter and ranges before
			// each group's enabling and the OK button are updated. Passing false keeps user
			// thresholds that still fit the new range.
			this.UpdateAlarmNameControls();
			this.UpdateThresholdsControls(false);
			this.UpdateDelaysEnabling();
			this.UpdateOptionsEnabling();
			this.UpdateRelaysEnabling();
			this.UpdateButtonsEnabling();
		}

		private static bool HasDelay(AlarmTypeInfo.DelaysKinds delays, AlarmTypeInfo.DelaysKinds test)
		{
			// True only when every bit of test is present in delays.
			return ((delays & test) == test);
		}

		private bool IsInitialAlarmType(AlarmTypeInfo alarm)
		{
			// Matches on AlarmType only, so any list entry with the same type counts as the
			// initial one.
			var result = this.editMode &&
				this.alarmItem != null &&
				this.alarmItem.AlarmType == alarm.AlarmType;

			return result;
		}

		/// <summary>
		/// The alarm counts as instantaneous unless it has an end delay, requires acknowledgement,
		/// is a device restart alarm, or its selected type supports an initial delay; any one of
		/// these returns false. It reads the selected type, which ValidateAndSave has already
		/// checked for.
		/// </summary>
		private bool IsInstantaneous(AlarmItem newAlarm)
		{
			if (newAlarm.EndDelay.Ticks > 0)
			{
				return false;
			}

			if ((newAlarm.Flags & AlarmFlags.Acknowledge) == AlarmFlags.Acknowledge)
			{
				return false;
			}

			if (newAlarm.AlarmType == AlarmType.DeviceRestart)
			{
				return false;
			}

			if (HasDelay(GetSelectedAlarmInfo().SupportedDelays, AlarmTypeInfo.DelaysKinds.Initial))
			{
				return false;
			}

			return true;
		}

		private bool IsRelayConfiguredForAlarm(IOSettingsPosition savePosition)
		{
			// Y a-t-il un relais qui peut alarmer?
			bool relayConfigurable = false;
			// Looks for a device IO whose current function is DigitalOutAlarm and whose connector
			// save position has the same ZenviLia value as savePosition. It stops at the first
			// match.
			foreach (var relay in this.context.SelectedProduct.ActualDeviceIOs)
			{
				if (relay.CurrentFunctionCode == FunctionCode.DigitalOutAlarm)
				{
					if (relay.CurrentConnector.SettingsSavePosition.ZenviLia == savePosition.ZenviLia)
					{
						relayConfigurable = true;
						break;
					}
				}
			}

			return relayConfigurable;
		}

		/// <summary>
		/// The comparison is case-insensitive in the current culture, so "Pump" clashes with
		/// "PUMP". The edited alarm is skipped by reference, so it may keep its own name.
		/// </summary>
		private bool IsUniqueName(string newName)
		{
			bool result = true;
			if (this.existingAlarms != null)
			{
				AlarmItem originalAlarm = this.editMode ? this.alarmItem : null;
				foreach (var each in this.existingAlarms)
				{
					if (each != originalAlarm)
					{
						if (String.Equals(each.Name, newName, StringComparison.CurrentCultureIgnoreCase))
						{
							result = false;
							break;
						}
					}
				}
			}

			return result;
		}

		private void LoadData()
		{
			// Cleared so that values from an earlier load are never restored into this alarm.
			this.savedThreshold1 = savedThreshold2 = null;
			this.savedThresholdMeasureType = null;

			// Type de l'alarme
			this.SelectAlarmType(this.alarmItem.AlarmType);

			// Catégorie et type d'événement
			this.UpdateEventTypeControls();
			// UpdateEventTypeControls has just filled the event combo, so the stored event is
			// found when its category is supported.
			this.SelectEventType(this.alarmItem.EventType);
			AlarmEventType eventType = this.GetSelectedEvent();
			// The converter must exist before SetUpDownThreshold, which converts the stored
			// thresholds into display units.
			this.UpdateThresholdsConverter(eventType);

			// Nom personnalisée
			if (!String.IsNullOrEmpty(this.alarmItem.Name))
			{
				// A non-empty stored name means a custom name. An empty one leaves the box
				// unchecked, so the default name is shown.
				this.checkBoxCustomAlarmName.Checked = true;
				this.textBoxCustomeAlarmName.Text = this.alarmItem.Name;
			}

			// Seuils
			this.SetUpDownThreshold(this.numericUpDownThreshold1, this.alarmItem.Threshold1);
			// Saved in storage units together with the measure type. UpdateThresholdsRanges then
			// keeps these values when they fit the event's range instead of resetting them to the
			// default.
			this.savedThreshold1 = this.alarmItem.Threshold1;
			this.SetUpDownThreshold(this.numericUpDownThreshold2, this.alarmItem.Threshold2);
			this.savedThreshold2 = this.alarmItem.Threshold2;
			if (eventType != null)
			{
				this.savedThresholdMeasureType = eventType.MeasureType;
			}
			
			this.UpdateThresholdsRanges(eventType, false);

			// Options
			this.LoadOptions(this.alarmItem.Flags);

			// Relais
			this.LoadRelays(this.alarmItem.Relays);

			// Délais
			SetPickerDuration(this.dateTimePickerInitialDelay, this.alarmItem.StartDelay);
			// Each delay is shown as an offset from the pickers' fixed date.
			SetPickerDuration(this.dateTimePickerHoldDelay, this.alarmItem.InactiveDelay);
			SetPickerDuration(this.dateTimePickerFinalDelay, this.alarmItem.EndDelay);
		}

		/// <summary>
		/// Charge les valeurs par défaut.
		/// Utile lors de l'ajout d'une alarme. Dans ce cas this.alarmItem est null.
		/// </summary>
		private void LoadDefaultData()
		{
			// No type is selected yet for a new alarm, so the converter is built for
			// MeasureType.None and the thresholds get the default range and value.
			this.savedThreshold1 = this.savedThreshold2 = null;
			this.savedThresholdMeasureType = null;

			AlarmFlags flags = defaultAlarmFlags;

			// Les options de notification ne sont disponibles que si l'appareil supporte le service.
			if (!this.context.SelectedProduct.SupportFeatures(DeviceFeatures.Ethernet))
			{
				// Example: without Ethernet, the defaults keep only Active, Displayed and
				// Acknowledge.
				flags &= ~flagsThatRequireEthernet;
			}

			this.LoadOptions(flags);
			this.UpdateThresholdsConverter(null);
			this.UpdateThresholdsRanges(null, false);
		}

		/// <summary>
		/// A box is checked only when all bits of its key are present in alarmFlags.
		/// </summary>
		private void LoadOptions(AlarmFlags alarmFlags)
		{
			// Selon les options récupérées
			foreach (var pair in this.optionsCheckBoxes)
			{
				// On sélectionne les options désirées.
				pair.Value.Checked = (pair.Key & alarmFlags) == pair.Key;
			}
		}

		private void LoadRelays(AlarmRelays alarmRelays)
		{
			// Selon les relais récupérés
			foreach (var pair in this.relaysCheckBoxes)
			{
				// On sélectionne les relais déclenchés.
				pair.Value.Checked = (pair.Key & alarmRelays) == pair.Key;
			}
		}

		private void PostInit()
		{
			// The helpers, dictionaries and event subscriptions are set up only at run time, not
			// in the designer.
			if (!this.DesignMode)
			{
				this.alarmNameHelper = new AlarmNameHelper(this.context);
				this.relayMappingHelper = new RelayMappingHelper();

				this.relaysCheckBoxes = new Dictionary<AlarmRelays, CheckBox>();
				this.relaysCheckBoxes.Add(AlarmRelays.Relay1, this.checkBoxRelay1);
				this.relaysCheckBoxes.Add(AlarmRelays.Relay2, this.checkBoxRelay2);
				this.relaysCheckBoxes.Add(AlarmRelays.Relay3, this.checkBoxRelay3);
				this.relaysCheckBoxes.Add(AlarmRelays.Relay4, this.checkBoxRelay4);
				this.relaysCheckBoxes.Add(AlarmRelays.Relay5, this.checkBoxRelay5);
				this.relaysCheckBoxes.Add(AlarmRelays.Relay6, this.checkBoxRelay6);

				this.optionsCheckBoxes = new Dictionary<AlarmFlags, CheckBox>();
				this.optionsCheckBoxes.Add(AlarmFlags.Acknowledge, this.checkBoxMustAcknowledge);
				this.optionsCheckBoxes.Add(AlarmFlags.Active, this.checkBoxActive);
				this.optionsCheckBoxes.Add(AlarmFlags.Critical, this.checkBoxCritical);
				this.optionsCheckBoxes.Add(AlarmFlags.Displayed, this.checkBoxDisplayAlert);
				this.optionsCheckBoxes.Add(AlarmFlags.FastRead, this.checkBoxReadAnalogInputsFaster);
				this.optionsCheckBoxes.Add(AlarmFlags.MileTec, this.checkBoxSendToMileTec);
				this.optionsCheckBoxes.Add(AlarmFlags.StartAlert, this.checkBoxNotifyUserAtStart);
				this.optionsCheckBoxes.Add(AlarmFlags.StopAlert, this.checkBoxNotifyUserAtEnd);

				if (!this.editMode)
				{
					// In edit mode the caption from the resources stays.
					this.Text = TelveTiaResources.CaptionAddAlarm;
				}

				// S'enregistrer auprès des paramètres présélectionnés.
				ConfiguratorSettings.Default.PropertyChanged += new PropertyChangedEventHandler(this.ConfiguratorSettings_PropertyChanged);
				// These subscriptions are removed in PreDisposing. Otherwise the static settings
				// object and the unit manager would keep the form alive and call into it after
				// disposal.
				this.context.UnitManager.OnUnitChanged += new EventHandler(this.UnitManager_OnUnitChanged);
				this.context.UnitManager.OnUnitChanging += new EventHandler(this.UnitManager_OnUnitChanging);
			}
		}

		/// <summary>
		/// Converts the saved storage-unit thresholds into the current display unit and writes them
		/// into the boxes. It does nothing without a converter and skips null values. The counter
		/// stops the writes from overwriting the saved values through ValueChanged.
		/// </summary>
		private void RestoreSavedThresholds()
		{
			if (thresholdUnitConverter != null)
			{
				this.preventUpdate++;
				try
				{
					if (this.savedThreshold1.HasValue)
					{
						this.SetUpDownUserThreshold(this.numericUpDownThreshold1, (
							(decimal)this.thresholdUnitConverter.ConvertTo(this.savedThreshold1.Value)));
					}
					if (this.savedThreshold2.HasValue)
					{
						this.SetUpDownUserThreshold(this.numericUpDownThreshold2, (
							(decimal)this.thresholdUnitConverter.ConvertTo(this.savedThreshold2.Value)));
					}
				}
				finally
				{
					this.preventUpdate--;
				}
			}
		}

		private void SaveOptions(AlarmItem newAlarm, bool forceSaveOptions)
		{
			// Selon les options récupérées
			foreach (var pair in this.optionsCheckBoxes)
			{
				// A checked option is written when its box is enabled or when saving is forced.
				// Forcing matters because a box inside a disabled group reports Enabled as false.
				// Example: with ReadOnlyOptions the options group is disabled, yet the loaded
				// flags are still saved.
				if (pair.Value.Checked)
				{
					if (forceSaveOptions || pair.Value.Enabled)
					{
						// On sélectionne les options désirées.
						newAlarm.Flags |= pair.Key;
					}
				}
			}
		}

		private void SaveRelays(AlarmItem newAlarm, bool forceSaveRelays)
		{
			// Selon les relais récupérés
			foreach (var pair in this.relaysCheckBoxes)
			{
				// Same rule for relays. Relays disabled or hidden for this product are dropped
				// unless saving is forced.
				if (pair.Value.Checked)
				{
					if (forceSaveRelays || pair.Value.Enabled)
					{
						// On sélectionne les relais désirées.
						newAlarm.Relays |= pair.Key;
					}
				}
			}
		}

		/// <summary>
		/// Records the displayed thresholds in storage units with the current measure type, so
		/// later range updates or unit changes can restore them. A value stays null when its gating
		/// control is hidden or disabled.
		/// </summary>
		private void SaveThresholds()
		{
			this.savedThreshold1 = this.savedThreshold2 = null;
			this.savedThresholdMeasureType = null;

			if (this.thresholdUnitConverter != null)
			{
				if (this.numericUpDownThreshold1.Enabled && this.numericUpDownThreshold1.Visible)
				{
					this.savedThreshold1 = this.thresholdUnitConverter.ConvertFrom((double)this.numericUpDownThreshold1.Value);
				}
				if (this.numericUpDownThreshold1.Enabled && this.numericUpDownThreshold1.Visible)
				{
					this.savedThreshold2 = this.thresholdUnitConverter.ConvertFrom((double)this.numericUpDownThreshold2.Value);
				}
			}

			AlarmEventType eventType = this.GetSelectedEvent();
			if (eventType != null)
			{
				this.savedThresholdMeasureType = eventType.MeasureType;
			}
		}

		private void SelectAlarmType(AlarmType alarmType)
		{
			// Selects the item with the given type; Invalid clears the selection. In edit mode, a
			// type that disallows deletion disables the combo and its label, so the type cannot
			// change. If no item matches, the selection is left as it was and the combo stays
			// enabled.
			bool lockSelection = true;
			if (alarmType == AlarmType.Invalid)
			{
				// Pas d'alarme (nouvelle alarme), on ne sélectionne rien.
				this.comboBoxAlarmType.SelectedIndex = -1;
			}
			else
			{
				// Chercher la bonne sélection.
				foreach (var obj in this.comboBoxAlarmType.Items)
				{
					AlarmTypeInfo alarmTypeInfo = obj as AlarmTypeInfo;
					if (alarmTypeInfo != null)
					{
						if (alarmTypeInfo.AlarmType == alarmType)
						{
							// Selectionner l'alarme.
							this.comboBoxAlarmType.SelectedItem = obj;

							// Any of these conditions leaves the combo enabled.
							if (alarmTypeInfo.AllowDelete
								|| this.alarmItem == null
								|| !this.editMode)
							{
								break;
							}

							// Seul le nom peut être modifié. Empêcher d'aller plus loin.
							lockSelection = false;
							break;
						}
					}
				}
			}

			this.labelAlarmType.Enabled = lockSelection;
			this.comboBoxAlarmType.Enabled = lockSelection;
		}

		private void SelectEventType(ValraVexExtendedEvent newSelection)
		{
			// Invalid clears the selection. An event that is not in the list leaves the current
			// selection in place.
			if (newSelection == ValraVexExtendedEvent.Invalid)
			{
				this.comboBoxEventType.SelectedIndex = -1;
			}
			else
			{
				foreach (var obj in this.comboBoxEventType.Items)
				{
					AlarmEventType eventType = obj as AlarmEventType;
					if (eventType != null)
					{
						if (eventType.EventType == newSelection)
						{
							this.comboBoxEventType.SelectedItem = obj;
							break;
						}
					}
				}
			}
		}

		private static void SetPickerDuration(DateTimePicker picker, TimeSpan duration)
		{
			// Durations are stored as an offset from this fixed date, which the designer defaults
			// also use; e.g. the initial picker starts at 10 seconds. A duration of one day or
			// more moves to the next date, and GetPickerDuration reads back only the time part.
			DateTime originDate = new DateTime(2000, 1, 1);
			picker.Value = originDate.Add(duration);
		}

		private void SetUpDownThreshold(NumericUpDown numericUpDown, double? threshold)
		{
			// A null threshold leaves the box at whatever value it had.
			if (threshold.HasValue)
			{
				// Convertir le seuil 
				this.SetUpDownUserThreshold(numericUpDown, ((decimal)this.thresholdUnitConverter.ConvertTo(threshold.Value)));
			}
		}

		private void SetUpDownUserThreshold(NumericUpDown numericUpDown, decimal threshold)
		{
			// NumericUpDown throws when Value is set outside Minimum..Maximum, so the bounds are
			// opened first. UpdateThresholdsRanges narrows them again afterwards, which moves the
			// value into range.
			numericUpDown.Minimum = decimal.MinValue;
			numericUpDown.Maximum = decimal.MaxValue;
			numericUpDown.Value = threshold;
		}

		private void ShowOptions(string key)
		{
			// Opens the application's tools options on the page named by key.
			FormAppBase.ApplicationContext.DisplaysToolsOptions(this, key);
		}

		private void UnitManager_OnUnitChanged(object sender, EventArgs e)
		{
			// Forced mode recomputes the ranges for the new unit and restores the thresholds
			// captured in UnitManager_OnUnitChanging instead of defaults.
			this.UpdateThresholdsControls(true);
		}

		private void UnitManager_OnUnitChanging(object sender, EventArgs e)
		{
			// Captures the thresholds before the unit changes. The measure type survives only when
			// it matches the one saved before. If nothing was saved, or the type differs, it is
			// cleared so the values are not treated as belonging to the current event.
			MeasureType? saved = this.savedThresholdMeasureType;
			this.SaveThresholds();
			if (!saved.HasValue || (this.savedThresholdMeasureType.HasValue &&
				saved.Value != this.savedThresholdMeasureType.Value))
			{
				this.savedThresholdMeasureType = null;
			}
		}

		private void UpdateAlarmNameControls()
		{
			var alarmInfo = this.GetSelectedAlarmInfo();
			// The name is editable only for an enabled type without a read-only name and with an
			// enabled event selected. Types used without an event therefore always show the
			// default name.
			bool canChangeName = (alarmInfo != null) && alarmInfo.Enabled && !alarmInfo.ReadOnlyName;
			if (canChangeName)
			{
				AlarmEventType alarmEvent = GetSelectedEvent();
				canChangeName = (alarmEvent != null) && alarmEvent.Enabled;
			}

			this.checkBoxCustomAlarmName.Enabled = canChangeName;
			this.textBoxCustomeAlarmName.Enabled = canChangeName && this.checkBoxCustomAlarmName.Checked;

			// When the custom box is unchecked or editing is not allowed, the text is reset to the
			// default name for the current selection.
			if (!this.checkBoxCustomAlarmName.Checked || !canChangeName)
			{
				this.textBoxCustomeAlarmName.Text = this.GetDefaultAlarmNameForSelection();
			}
		}

		private void UpdateAvailableRelays()
		{
			bool relayConfigurable = false;
			bool noRelayFound = true;

			// Labels each relay box from the product's relay mapping and hides relays the product
			// lacks. The warning appears when no relay is enabled: one text when none was found at
			// all, another when relays exist but none is usable.
			foreach (var relay in AlarmRelaysList.All)
			{
				// The dictionary indexer throws for a relay with no check box; the dictionary
				// holds six relays.
				CheckBox chk = this.relaysCheckBoxes[relay];

				bool enabled;
				string fullName, shortName;
				if (this.relayMappingHelper.GetRelayDisplayName(this.context.SelectedProduct, relay, out fullName, out shortName, out enabled))
				{
					chk.Text = AdjustRelayShortName(shortName);
					this.toolTipMain.SetToolTip(chk, fullName);

					chk.Enabled = enabled;
					if (enabled)
					{
						relayConfigurable = true;
					}

					noRelayFound = false;
				}
				else
				{
					chk.Visible = false;
				}
			}

			bool showWarning = !relayConfigurable;
			this.pictureBoxRelaysWarning.Visible = showWarning;
			this.labelRelaysWarning.Visible = showWarning;
			if (showWarning)
			{
				this.labelRelaysWarning.Text = noRelayFound ?
						TelveTiaResources.WarningDeviceHasNoRelay :
						TelveTiaResources.WarningNoRelayConfiguredForAlarms;
			}
		}

		private void UpdateButtonsEnabling()
		{
			var alarmInfo = this.GetSelectedAlarmInfo();
			// OK is enabled when the type is enabled and either its selected event is enabled or,
			// with no event selected, the type does not require one.
			bool buttonsEnabled = (alarmInfo != null) && alarmInfo.Enabled;
			if (buttonsEnabled)
			{
				AlarmEventType alarmEvent = this.GetSelectedEvent();
				buttonsEnabled = (alarmEvent != null) ? alarmEvent.Enabled : !alarmInfo.EventTypeRequired;
			}

			this.buttonOK.Enabled = buttonsEnabled;
			// While OK is disabled, Enter goes to Cancel instead of a button that cannot act.
			this.AcceptButton = buttonsEnabled ? (IButtonControl)this.buttonOK : (IButtonControl)this.buttonCancel;
		}

		private void UpdateDelaysEnabling()
		{
			var alarmInfo = this.GetSelectedAlarmInfo();
			// A null or disabled type gives None, which disables every delay picker.
			AlarmTypeInfo.DelaysKinds supportedDelays = (alarmInfo != null) && alarmInfo.Enabled ?
				alarmInfo.SupportedDelays : AlarmTypeInfo.DelaysKinds.None;

			bool groupDelaysEnabled = HasDelay(supportedDelays, AlarmTypeInfo.DelaysKinds.Initial);
			bool holdDelayEnabled = HasDelay(supportedDelays, AlarmTypeInfo.DelaysKinds.Inactive);
			bool finalDelayEnabled = HasDelay(supportedDelays, AlarmTypeInfo.DelaysKinds.End);

			this.labelInitialDelay.Enabled = groupDelaysEnabled;
			this.dateTimePickerInitialDelay.Enabled = groupDelaysEnabled;
			this.labelHoldDelay.Enabled = holdDelayEnabled;
			this.dateTimePickerHoldDelay.Enabled = holdDelayEnabled;
			this.labelFinalDelay.Enabled = finalDelayEnabled;
			this.dateTimePickerFinalDelay.Enabled = finalDelayEnabled;

			// The group needs at least one supported delay and an enabled type. A selected but
			// disabled event also disables it, while having no event selected does not.
			bool groupDelaysVisible = (groupDelaysEnabled || holdDelayEnabled || finalDelayEnabled) && alarmInfo != null && alarmInfo.Enabled;
			if (groupDelaysVisible)
			{
				AlarmEventType alarmEvent = this.GetSelectedEvent();
				if (alarmEvent != null && !alarmEvent.Enabled)
				{
					groupDelaysVisible = false;
				}
			}

			this.groupBoxDelays.Enabled = groupDelaysVisible;
		}

		private void UpdateEventTypeControls()
		{
			// Types without categories clear the event selection and leave the combo disabled.
			var alarmInfo = this.GetSelectedAlarmInfo();
			AlarmEventType.Categories supportedEvents = (alarmInfo != null) ?
				alarmInfo.SupportedCategories : AlarmEventType.Categories.None;

			bool eventTypeVisible = false;
			if (supportedEvents == AlarmEventType.Categories.None)
			{
				// Ce type d'alarme ne supporte pas les événements.
				this.SelectEventType(ValraVexExtendedEvent.Invalid);
			}
			else
			{
				ValraVexExtendedEvent? selectedEvent = null;
				// The list is refilled only when the categories differ from the last fill; the
				// previous event is then reselected if it is still listed.
				if (supportedEvents != this.lastEventsCategories)
				{
					// Read before refilling, because clearing the items loses the selection.
					selectedEvent = this.GetSelectedEventType();
					this.FillEventTypeCombo(alarmInfo.SupportedCategories);
				}

				if (alarmInfo != null)
				{
					// A forced event type overrides any remembered event and keeps the combo
					// disabled. Otherwise the combo is enabled only for an enabled type that
					// requires an event.
					if (alarmInfo.ForcedEventType.HasValue)
					{
						selectedEvent = null;
						SelectEventType(alarmInfo.ForcedEventType.Value);
					}
					else
					{
						eventTypeVisible = alarmInfo.Enabled && alarmInfo.EventTypeRequired;
					}
				}

				if (selectedEvent != null)
				{
					this.SelectEventType(selectedEvent.Value);
				}
			}

			this.labelEventType.Enabled = eventTypeVisible;
			this.comboBoxEventType.Enabled = eventTypeVisible;
		}

		private void UpdateMileTecControls()
		{
			// Start and end notifications can only be set while sending is checked.
			bool enabled = this.checkBoxSendToMileTec.Checked;
			this.checkBoxNotifyUserAtStart.Enabled = enabled;
			this.checkBoxNotifyUserAtEnd.Enabled = enabled;
		}

		private void UpdateOptionsEnabling()
		{
			var alarmInfo = this.GetSelectedAlarmInfo();
			// With no type selected the group stays enabled, so the defaults of a new alarm can be
			// changed. The second group also needs the product's Ethernet feature.
			bool groupOptionsVisible = (alarmInfo == null) ||
				(alarmInfo.Enabled && !alarmInfo.ReadOnlyOptions);

			if (groupOptionsVisible)
			{
				AlarmEventType alarmEvent = this.GetSelectedEvent();
				if (alarmEvent != null && !alarmEvent.Enabled)
				{
					groupOptionsVisible = false;
				}
			}

			this.groupBoxOptions.Enabled = groupOptionsVisible;

			bool ethernetPresent = this.context.SelectedProduct.SupportFeatures(DeviceFeatures.Ethernet);
			this.groupBoxMileTec.Enabled = ethernetPresent && groupOptionsVisible;
		}

		private void UpdateRelaysEnabling()
		{
			var alarmInfo = this.GetSelectedAlarmInfo();
			// Same rule as the options, based on ReadOnlyRelays.
			bool groupRelaysVisible =
				(alarmInfo == null) ||
				(alarmInfo.Enabled && !alarmInfo.ReadOnlyRelays);

			if (groupRelaysVisible)
			{
				AlarmEventType alarmEvent = this.GetSelectedEvent();
				if (alarmEvent != null && !alarmEvent.Enabled)
				{
					groupRelaysVisible = false;
				}
			}

			this.groupBoxRelays.Enabled = groupRelaysVisible;
		}

		// Mettre à jour l'affichage des seuils.
		private void UpdateThresholdsControls(bool forceSavedThresholds)
		{
			// Changing Value, Minimum or Maximum raises ValueChanged, which would otherwise call
			// SaveThresholds with half-updated values.
			this.preventUpdate++;
			try
			{
				AlarmEventType alarmEvent = this.GetSelectedEvent();
				this.UpdateThresholdsConverter(alarmEvent);
				this.UpdateThresholdsRanges(alarmEvent, forceSavedThresholds);
				this.UpdateThresholdsEnabling();
				this.UpdateThresholdsUnits();
			}
			finally
			{
				this.preventUpdate--;
			}
		}

		private void UpdateThresholdsConverter(AlarmEventType alarmEvent)
		{
			// With no event the converter is built for MeasureType.None.
			MeasureType measureType = alarmEvent != null ? alarmEvent.MeasureType : MeasureType.None;
			if (this.thresholdUnitConverter == null || this.thresholdUnitConverter.MeasureType != measureType)
			{
				this.thresholdUnitConverter = this.context.UnitManager.GetConverter(measureType);
			}
		}

		// Sélectionner les zones de seuil pertinentes.
		private void UpdateThresholdsEnabling()
		{
			var alarmInfo = this.GetSelectedAlarmInfo();
			var alarmEvent = this.GetSelectedEvent();
			bool isState = false;
			// Boolean events use state thresholds. The box stays enabled, so its value is saved,
			// but it is hidden, and the description refers to states.
			if (alarmEvent != null && alarmEvent.Category == AlarmEventType.Categories.Boolean)
			{
				isState = true;
			}

			AlarmTypeInfo.ThresholdKind thresholdType = (alarmInfo != null) ?
				alarmInfo.ThresholdType : AlarmTypeInfo.ThresholdKind.None;

			bool threshold1Visible = false;
			bool threshold2Visible = false;
			bool enableThreshold1 = false;
			bool enableThreshold2 = false;
			string thresholdText1 = String.Empty;
			string thresholdText2 = String.Empty;

			// Quel seuil est-il visible?
			this.saveThreshold1 = this.saveThreshold2 = false;
			// MustBeHigh, MustBeLow and AutomaticOverflow use one threshold and OneOrTwoLevel uses
			// both. Any other kind shows no threshold and saves none.
			switch (thresholdType)
			{
				case AlarmTypeInfo.ThresholdKind.MustBeHigh:
					enableThreshold1 = true;
					threshold1Visible = !isState;
					thresholdText1 = isState ? TelveTiaResources.AlarmThresholdHighState : TelveTiaResources.AlarmThresholdHigh;
					break;
				case AlarmTypeInfo.ThresholdKind.OneOrTwoLevel:
					threshold1Visible = enableThreshold1 = true;
					enableThreshold2 = threshold2Visible = true;
					thresholdText1 = TelveTiaResources.AlarmThreshold1Inside;
					thresholdText2 = TelveTiaResources.AlarmThreshold2Inside;
					break;
				case AlarmTypeInfo.ThresholdKind.MustBeLow:
					enableThreshold1 = true;
					threshold1Visible = !isState;
					thresholdText1 = isState ? TelveTiaResources.AlarmThresholdLowState : TelveTiaResources.AlarmThresholdLow;
					break;
				case AlarmTypeInfo.ThresholdKind.AutomaticOverflow:
					threshold1Visible = enableThreshold1 = true;
					thresholdText1 = TelveTiaResources.AlarmThresholdBeforeOverflow;
					break;
				default:
					thresholdText1 =  TelveTiaResources.AlarmThresholdNone;
					break;
			}

			this.labelThreshold1Description.Text = thresholdText1;
			this.labelThreshold2Description.Text = thresholdText2;

			this.labelThreshold1Description.Enabled = threshold1Visible;
			this.numericUpDownThreshold1.Enabled = enableThreshold1;
			this.numericUpDownThreshold1.Visible = threshold1Visible;
			this.labelThresholdUnit1.Enabled = enableThreshold1;
			this.labelThresholdUnit1.Visible = threshold1Visible;

			this.labelThreshold2Description.Visible = enableThreshold2;
			this.numericUpDownThreshold2.Enabled = enableThreshold2;
			this.numericUpDownThreshold2.Visible = threshold2Visible;
			this.labelThresholdUnit2.Enabled = enableThreshold2;
			this.labelThresholdUnit2.Visible = threshold2Visible;

			// Enabled only when a threshold is shown and both the selected type and event are
			// enabled. Types used without an event never get an active threshold group.
			this.groupBoxThreshold.Enabled = (threshold1Visible || threshold2Visible) &&
				(alarmInfo != null) && alarmInfo.Enabled &&
				(alarmEvent != null) && alarmEvent.Enabled;

			// Read by ValidateAndSaveThresholds, so a hidden but enabled box is still saved.
			this.saveThreshold1 = enableThreshold1;
			this.saveThreshold2 = enableThreshold2;
		}

		// Sélectionner les zones de seuil pertinentes.
		private void UpdateThresholdsRanges(AlarmEventType alarmEvent, bool forceSavedThresholds)
		{
			// Mettre à jour les bornes de saisie et l'incrément
			decimal minValue = new decimal(10000000, 0, 0, true, 1);
			// With scale 1 these constructors give -1,000,000.0 to 1,000,000.0 and a step of 1.0.
			// They apply when no event is selected or the event has no range.
			decimal maxValue = new decimal(10000000, 0, 0, false, 1);
			decimal incValue = new decimal(10, 0, 0, false, 1);
			// True means the box is reset to the default value; it is cleared below when a saved
			// value can be kept.
			bool restoreThreshold1 = true;
			bool restoreThreshold2 = true;

			// Convertir les seuils
			if (alarmEvent != null)
			{
				if (alarmEvent.Category == AlarmEventType.Categories.Boolean)
				{
					// Valeurs pour tout/rien, quiet/high, quiet/low
					maxValue = new decimal(0.5f);
					// Both bounds become 0.5, so the threshold is pinned to exactly that value.
					minValue = maxValue;
				}
				else if (alarmEvent.ThresholdRangeMin.HasValue && alarmEvent.ThresholdRangeMax.HasValue)
				{
					AlarmTypeInfo.ThresholdKind thresholdType = 0;
					var alarmType = this.GetSelectedAlarmInfo();
					if (alarmType != null)
					{
						thresholdType = alarmType.ThresholdType;
					}

					// Seuil dans l'unité mesurée
					double min = alarmEvent.ThresholdRangeMin.Value;
					double max = alarmEvent.ThresholdRangeMax.Value;

					if (thresholdType == AlarmTypeInfo.ThresholdKind.AutomaticOverflow)
					{
						// Un seuil automatique avant le déversement.
						float overflowBeforeAlarm = this.context.dSettings.openChannelFlowSettings.overflowLevel;
						// Overflow thresholds are measured as a distance below the overflow level
						// and clamped at 0. Example: level 2.0 and range 0.1..1.5 give 1.9 and
						// 0.5, which are reordered to 0.5..1.9.
						min = Math.Max(0d, overflowBeforeAlarm - min);
						max = Math.Max(0d, overflowBeforeAlarm - max);
					}

					double newMin, newMax;
					if (min <= max)
					{
						newMin = min;
						newMax = max;
					}
					else
					{
						newMin = max;
						newMax = min;
					}

					// Compared in storage units before conversion. A saved value of the same
					// measure type inside the range is kept; e.g. with range 0..10 a saved 4 is
					// kept and a saved 12 is reset.
					if (!forceSavedThresholds)
					{
						// Conserver les valeurs saisies par l'utilisateur.
						if (alarmEvent.MeasureType == this.savedThresholdMeasureType && this.savedThreshold1.HasValue)
						{
							if (this.savedThreshold1.Value >= newMin && this.savedThreshold1.Value <= newMax)
							{
								restoreThreshold1 = false;
							}
						}

						if (alarmEvent.MeasureType == this.savedThresholdMeasureType && this.savedThreshold2.HasValue)
						{
							if (this.savedThreshold2.Value >= newMin && this.savedThreshold2.Value <= newMax)
							{
								restoreThreshold2 = false;
							}
						}
					}

					// The conversion can reverse the order, hence the second swap.
					min = this.thresholdUnitConverter.ConvertTo(min);
					max = this.thresholdUnitConverter.ConvertTo(max);
					if (min <= max)
					{
						minValue = (decimal)min;
						maxValue = (decimal)max;
					}
					else
					{
						minValue = (decimal)max;
						maxValue = (decimal)min;
					}

					// Calcul de l'incrément
					decimal valueNeeded = Math.Max(Math.Abs(minValue), Math.Abs(maxValue));
					if (valueNeeded > 0M)
					{
						double inc = Math.Pow(10, Math.Ceiling(Math.Log10((double)valueNeeded)) - 2);
						incValue = (decimal)Math.Min(10, Math.Max(0.01, inc));
					}
				}
			}

			// Le forçage ne restaure rien.
			if (forceSavedThresholds)
			{
				// In forced mode the saved values restored below are not overwritten with the
				// default.
				restoreThreshold1 = false;
				restoreThreshold2 = false;
			}

			// Avant de changer les seuils, on les récupère pour re-restaurer
			// les valeurs modifiées dans l'événement précédent si elles sont invalides.
			this.RestoreSavedThresholds();

			// The default is 0 when the range includes 0, else the lower bound; e.g. range 5..20
			// gives 5. For an all-negative range, 0 is pulled down to the upper bound when Maximum
			// is applied.
			decimal defaultValue = Math.Max(0, minValue);
			if (restoreThreshold1)
			{
				this.SetUpDownUserThreshold(this.numericUpDownThreshold1, defaultValue);
			}
			if (restoreThreshold2)
			{
				this.SetUpDownUserThreshold(this.numericUpDownThreshold2, defaultValue);
			}

			// Bounds are applied last, and NumericUpDown moves Value into the new range if needed.
			this.numericUpDownThreshold1.Minimum = minValue;
			this.numericUpDownThreshold1.Maximum = maxValue;
			this.numericUpDownThreshold1.Increment = incValue;

			this.numericUpDownThreshold2.Minimum = minValue;
			this.numericUpDownThreshold2.Maximum = maxValue;
			this.numericUpDownThreshold2.Increment = incValue;
		}

		// Adapter les unités des seuils.
		private void UpdateThresholdsUnits()
		{
			// Relies on UpdateThresholdsConverter having run first.
			string unitSymbol = this.thresholdUnitConverter.UnitSymbol;
			this.labelThresholdUnit1.Text = unitSymbol;
			this.labelThresholdUnit2.Text = unitSymbol;
		}

		// Retourne vrai si tout est OK
		private bool ValidateAndSave()
		{
			AlarmItem newAlarm = new AlarmItem();

			// Each validator fills part of newAlarm and returns false to stop. Because && stops at
			// the first failure, later steps see the fields set by earlier ones, and the steps
			// after the alarm type rely on a type being selected.
			bool allValid =
				this.ValidateAndSaveAlarmType(newAlarm) &&
				this.ValidateAndSaveEventType(newAlarm) &&
				this.ValidateAndSaveName(newAlarm) &&
				this.ValidateAndSaveThresholds(newAlarm) &&
				this.ValidateAndSaveDelays(newAlarm) &&
				this.ValidateAndSaveOptionsAndRelays(newAlarm) &&
				this.ValidateImmediateAlarmsOptions(newAlarm) &&
				this.ValidateDisplayedIfAcknowledge(newAlarm) &&
				this.ValidateHasActions(newAlarm) &&
				this.ValidateIsActiveAlarm(newAlarm);

			if (allValid)
			{
				this.UpdatedAlarm = newAlarm;
			}

			return allValid;
		}

		private bool ValidateAndSaveAlarmType(AlarmItem newAlarm)
		{
			bool valid = true;

			// A disabled type can still be saved if the user answers Yes; No is the default
			// button. With no selection, a message is shown and the combo gets focus.
			AlarmTypeInfo alarmInfo = this.GetSelectedAlarmInfo();
			if (alarmInfo != null)
			{
				// Vérifier que l'alarme (type d'alarme) ne concerne pas une ressouce manquante ou inactive.
				if (!alarmInfo.Enabled)
				{
					DialogResult result = MessageBox.Show(this.ParentForm,
						TelveTiaResources.ConfirmUnavailableAlarmType,
						Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
					// Any answer other than Yes rejects the type.
					switch (result)
					{
						case DialogResult.Abort:
						case DialogResult.No:
							valid = false;
							break;
						case DialogResult.Yes:
							// Accepter cette ressource non autorisée.
							break;
						default:
							valid = false;
							break;
					}
				}

				if (valid)
				{
					newAlarm.AlarmType = alarmInfo.AlarmType;
				}
			}
			else
			{
				MessageBox.Show(this.ParentForm, TelveTiaResources.MustSelectAlarmType, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.comboBoxAlarmType.Focus();
				valid = false;
			}

			return valid;
		}

		private bool ValidateAndSaveEventType(AlarmItem newAlarm)
		{
			bool valid = true;
			var alarmInfo = this.GetSelectedAlarmInfo();
			var eventType = this.GetSelectedEventType();
			// A forced event always wins. Otherwise a required event must be selected and not
			// Invalid. Types that neither force nor require an event leave EventType unset.
			if (alarmInfo.ForcedEventType != null)
			{
				// L'alarme est liée à un type d'évènement par définition.
				newAlarm.EventType = alarmInfo.ForcedEventType.Value;
			}
			else
			{
				if (alarmInfo.EventTypeRequired)
				{
					// Lorsqu'un type d'évneement n'est pas forcé, il peut être configurable.
					if ((eventType != null) && eventType.Value != ValraVexExtendedEvent.Invalid)
					{
						newAlarm.EventType = eventType.Value;
					}
					else
					{
						MessageBox.Show(this.ParentForm, TelveTiaResources.MustSelectEventType, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						this.comboBoxEventType.Focus();
						valid = false;
					}
				}
			}

			return valid;
		}

		private bool ValidateAndSaveDelays(AlarmItem newAlarm)
		{
			// Always succeeds, and disabled pickers still pass on their values.
			newAlarm.StartDelay = GetPickerDuration(this.dateTimePickerInitialDelay);
			newAlarm.InactiveDelay = GetPickerDuration(this.dateTimePickerHoldDelay);
			newAlarm.EndDelay = GetPickerDuration(this.dateTimePickerFinalDelay);
			return true;
		}

		private bool ValidateAndSaveName(AlarmItem newAlarm)
		{
			bool valid = true;
			// Only a custom name is checked and stored. Without one, Name stays unset and the
			// default shown in the box is not saved. The checks stop at the first failure: empty
			// after trimming, 23 characters or more (so 22 is the longest allowed), characters not
			// valid in file names, or a name already in use.
			if (this.checkBoxCustomAlarmName.Checked)
			{
				string name = this.textBoxCustomeAlarmName.Text.Trim();
				if (String.IsNullOrEmpty(name))
				{
					MessageBox.Show(this.ParentForm, TelveTiaResources.WarningEmptyAlarmName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					valid = false;
				}
				else if (name.Length >= 23)
				{
					MessageBox.Show(this.ParentForm, TelveTiaResources.WarningAlarmNameTooLong, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					valid = false;
				}
				else if (!FileHelper.IsValidFileName(name))
				{
					var invalidChars = FileHelper.InvalidFileNameCharacters.ToCharArray();
					// The message lists the forbidden characters separated by spaces.
					string invalidCharsText = String.Join(" ", invalidChars);
					string description = String.Format(TelveTiaResources.WarningInvalidAlarmName, invalidCharsText);
					MessageBox.Show(this.ParentForm, description, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					valid = false;
				}
				else if (!this.IsUniqueName(name))
				{
					MessageBox.Show(this.ParentForm, TelveTiaResources.WarningAlarmNameMustBeUnique, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					valid = false;
				}
				else
				{
					newAlarm.Name = name;
				}

				if (!valid)
				{
					this.textBoxCustomeAlarmName.Focus();
				}
			}

			return valid;
		}

		private bool ValidateAndSaveOptionsAndRelays(AlarmItem newAlarm)
		{
			bool valid = true;
			var alarmType = this.GetSelectedAlarmInfo();
			bool forceOptions = alarmType.ReadOnlyOptions;
			// Options are saved before the Ethernet check so it can inspect the resulting flags.
			// Relays are saved only if that check was not cancelled.
			this.SaveOptions(newAlarm, forceOptions);

			// Applies when Ethernet communication is disabled in the device settings and any
			// Ethernet flag is set. Yes keeps the flags, No strips them and Cancel aborts the
			// save.
			if (this.context.dSettings.HasGeneralFlag(GeneralFlags.EthernetCommDisabled) && ((newAlarm.Flags & flagsThatRequireEthernet) != 0))
			{
				DialogResult result = MessageBox.Show(this.ParentForm,
					TelveTiaResources.ConfirmSaveMileTecOptionsWithoutEthernet,
					Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
				switch (result)
				{
					case DialogResult.Yes:
						break;
					case DialogResult.No:
						// Retirer les option qui nécessite un bandeau.
						newAlarm.Flags &= ~flagsThatRequireEthernet;
						break;
					default:
						valid = false;
						break;
				}
			}

			if (valid)
			{
				bool forceRelays = alarmType.ReadOnlyRelays;
				this.SaveRelays(newAlarm, forceRelays);
			}

			return valid;
		}

		private bool ValidateAndSaveThresholds(AlarmItem newAlarm)
		{
			bool valid = true;
			// Thresholds are converted back to storage units. When both are present the second
			// must be strictly greater, so 5 and 5 is rejected.
			if (this.saveThreshold1)
			{
				newAlarm.Threshold1 = this.thresholdUnitConverter.ConvertFrom((double)this.numericUpDownThreshold1.Value);
			}
			if (this.saveThreshold2)
			{
				newAlarm.Threshold2 = this.thresholdUnitConverter.ConvertFrom((double)this.numericUpDownThreshold2.Value);
			}

			if (newAlarm.Threshold1.HasValue)
			{
				if (newAlarm.Threshold2.HasValue)
				{
					if (newAlarm.Threshold2.Value <= newAlarm.Threshold1.Value)
					{
						MessageBox.Show(this.ParentForm,
							TelveTiaResources.WarningHighThresholdMustBeAboveLow, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						valid = false;
					}
				}
			}

			return valid;
		}

		private bool ValidateDisplayedIfAcknowledge(AlarmItem newAlarm)
		{
			// Acknowledge without Displayed asks the user. Yes adds Displayed and ticks its box,
			// No keeps the flags as they are, and Cancel aborts.
			if ((newAlarm.Flags & AlarmFlags.Acknowledge) == AlarmFlags.Acknowledge &&
				(newAlarm.Flags & AlarmFlags.Displayed) != AlarmFlags.Displayed)
			{
				var result = MessageBox.Show(this.ParentForm,
					TelveTiaResources.ConfirmAcknowledgeUndisplayedAlarm,
					Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

				switch (result)
				{
					case DialogResult.No:
						// Laisser comme ça
						break;
					case DialogResult.Yes:
						// Forcer l'affichage
						newAlarm.Flags |= AlarmFlags.Displayed;
						this.checkBoxDisplayAlert.Checked = true;
						break;
					default:
						return false;
				}
			}
			return true;
		}

		private bool ValidateHasActions(AlarmItem newAlarm)
		{
			var alarmFlags = newAlarm.Flags;
			var flagsWithoutActive = alarmFlags & ~AlarmFlags.Active;
			// Asks for confirmation when the alarm triggers no relay and sets no flag besides
			// Active; No is the default answer.
			if (newAlarm.Relays == AlarmRelays.None && flagsWithoutActive == AlarmFlags.None)
			{
				DialogResult result = MessageBox.Show(this.ParentForm,
					TelveTiaResources.ConfirmNoAlarmAction,
					Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
				if (result != DialogResult.Yes)
				{
					return false;
				}
			}

			return true;
		}

		private bool ValidateImmediateAlarmsOptions(AlarmItem newAlarm)
		{
			// For instantaneous alarms, any relay or fast reading needs confirmation, and any
			// answer but Yes aborts.
			if (IsInstantaneous(newAlarm))
			{
				var relaysEnabled = newAlarm.Relays != AlarmRelays.None;
				var faster = (newAlarm.Flags & AlarmFlags.FastRead) == AlarmFlags.FastRead;
				if (relaysEnabled || faster)
				{
					var result = MessageBox.Show(this.ParentForm, TelveTiaResources.ConfirmInstantaneousAlarmOptions,
						Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

					if (result != DialogResult.Yes)
					{
						return false;
					}
				}
			}

			return true;
		}

		private bool ValidateIsActiveAlarm(AlarmItem newAlarm)
		{
			var alarmFlags = newAlarm.Flags;
			// An inactive alarm asks the user. Yes turns Active on and ticks its box, No keeps it
			// inactive, and Cancel aborts.
			if ((alarmFlags & AlarmFlags.Active) != AlarmFlags.Active)
			{
				var result = MessageBox.Show(this.ParentForm,
					TelveTiaResources.ConfirmInactiveAlarm,
					Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

				switch (result)
				{
					case DialogResult.No:
						// Laisser comme ça
						break;
					case DialogResult.Yes:
						// Forcer la détection normale
						newAlarm.Flags |= AlarmFlags.Active;
						this.checkBoxActive.Checked = true;
						break;
					case DialogResult.Cancel:
						// Ne pas continuer.
						return false;
				}
			}

			return true;
		}

		#endregion

		#region Événements

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Valider les informations.
			bool isValid = this.ValidateAndSave();
			// Setting DialogResult closes the modal dialog. On failure the form stays open, with
			// focus wherever the failing validator put it.
			if (isValid)
			{
				// Confirmer la modification
				this.DialogResult = DialogResult.OK;
			}
		}

		private void checkBoxCustomAlarmName_CheckedChanged(object sender, EventArgs e)
		{
			if (this.preventUpdate == 0)
			{
				this.UpdateAlarmNameControls();
			}
		}

		private void FormEditAlarm_Load(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			// Fills the type combo and relay boxes, loads the alarm or the defaults, then updates
			// every group's enabled state. All of it runs with the handlers silenced, so the
			// code's own selections do not trigger the change cascade.
			this.preventUpdate++;
			try
			{
				this.FillAlarmTypeCombo();

				this.UpdateAvailableRelays();

				if (this.alarmItem != null)
				{
					// Modifier une alarme.
					this.LoadData();
				}
				else
				{
					// Nouvelle alarme
					this.LoadDefaultData();
				}

				// The load methods do not update the enabling of the groups, so it is done once
				// here after the values are in place.
				this.UpdateAlarmNameControls();
				this.UpdateMileTecControls();
				this.UpdateThresholdsEnabling();
				this.UpdateThresholdsUnits();
				this.UpdateDelaysEnabling();
				this.UpdateOptionsEnabling();
				this.UpdateRelaysEnabling();
				this.UpdateButtonsEnabling();
			}
			finally
			{
				this.preventUpdate--;
			}
		}

		private void checkBoxSendToMileTec_CheckedChanged(object sender, EventArgs e)
		{
			if (this.preventUpdate == 0)
			{
				this.UpdateMileTecControls();
			}
		}

		private void comboBoxAlarmType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only user changes run the full cascade; changes made while the counter is raised are
			// ignored.
			if (this.preventUpdate == 0)
			{
				this.HandleAlarmTypeChange();
			}
		}

		private void comboBoxEventType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.preventUpdate == 0)
			{
				this.HandleEventTypeChanged();
			}
		}

		private void linkLabelOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.ShowOptions(FormEditAlarm.keyConfiguratorPage);
		}

		private void linkLabelUnits_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.ShowOptions(FormEditAlarm.keyUnitsPage);
		}

		private void numericUpDownThreshold1_ValueChanged(object sender, EventArgs e)
		{
			// Each user edit records both thresholds so they survive a later event or unit change.
			if (this.preventUpdate == 0)
			{
				this.SaveThresholds();
			}
		}

		private void numericUpDownThreshold2_ValueChanged(object sender, EventArgs e)
		{
			if (this.preventUpdate == 0)
			{
				this.SaveThresholds();
			}
		}

		private void PreDisposing()
		{
			// Removing through a new delegate works because delegates compare equal by target and
			// method.
			this.context.UnitManager.OnUnitChanged -= new EventHandler(UnitManager_OnUnitChanged);
			this.context.UnitManager.OnUnitChanging -= new EventHandler(UnitManager_OnUnitChanging);
			ConfiguratorSettings.Default.PropertyChanged -= new PropertyChangedEventHandler(this.ConfiguratorSettings_PropertyChanged);
		}

		protected override void Dispose(bool disposing)
		{
			// The handlers are unhooked only on an explicit Dispose call, not from a finalizer.
			if (disposing)
			{
				this.PreDisposing();
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion
	}
}
