/*
 * Builds the list of alarm event types a user can set up for the product selected in a device
 * configuration, keyed by extended event. The list is built once, on first read: a pool of
 * candidate events (every known event minus an excluded set) is copied, then the product's Accept
 * dispatches back to a Visit overload, which runs FillAlarms. Each fill step claims an event by
 * removing it from the pool before it creates the alarm type, so no event is added twice. Later
 * steps see only events that earlier steps left unclaimed. The pool and the dictionary are
 * instance state, shared by all fill steps.
 */
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Configuration;
using BriraRa.Project.Events;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using BriraRa.Project.Sensors;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.Alarms
{
    public sealed class AlarmEventTypeList : IProductVisitor
    {
        #region Variables
        /// <summary>
        /// Dereferenced throughout the fill steps for Modbus, Volucalc and open-channel settings,
        /// so it must not be null.
        /// </summary>
        private DeviceConfiguration context;
        /// <summary>
        /// Captured once in the constructor; a later change to context.SelectedProduct does not
        /// update it, though the WattNode step reads context.SelectedProduct directly.
        /// </summary>
        private AbstractDevicesFeatures product;

        private ValraVexEventNameHelper eventNameHelper;
        /// <summary>
        /// Stays null until the first read of AvailableAlarmEventTypesDictionary; null here is the
        /// signal that the list still has to be built.
        /// </summary>
        private Dictionary<ValraVexExtendedEvent, AlarmEventType> eventTypes;
        /// <summary>
        /// Pool of events not yet claimed; each fill step removes the event it handles, whether or
        /// not it then adds an alarm for it.
        /// </summary>
        private SortedSet<ValraVexExtendedEvent> availableEvents;

        /// <summary>
        /// When true, FillAlarms runs a final step that adds placeholder entries for function
        /// events that no earlier step claimed.
        /// </summary>
        private bool includeAllKnownFunctions;

        #endregion Variables
        #region ClassInitialization

        /// <summary>
        /// Does no work beyond storing state; the alarm list is built lazily on first access, so a
        /// configuration that changes before then is still reflected.
        /// </summary>
        public AlarmEventTypeList(DeviceConfiguration context, bool includeAllKnownFunctions)
        {
            this.context = context;
            product = context.SelectedProduct;
            this.includeAllKnownFunctions = includeAllKnownFunctions;

            eventNameHelper = new ValraVexEventNameHelper(true, false, true);
        }

        #endregion ClassInitialization
        #region Properties

        /// <summary>
        /// Reading this triggers the lazy build on first use.
        /// </summary>
        public IEnumerable<AlarmEventType> AvailableAlarmEventTypes
        {
            get => AvailableAlarmEventTypesDictionary.Values;
        }

        /// <summary>
        /// Returns null, the default for this class type, when the event has no alarm type for this
        /// product.
        /// </summary>
        public AlarmEventType GetEventTypeOrDefault(ValraVexExtendedEvent eventType)
        {
            AvailableAlarmEventTypesDictionary.TryGetValue(eventType, out var eventTypeValue);
            return eventTypeValue;
        }

        /// <summary>
        /// Builds a new set on each read, so the caller may change the result freely; the instance
        /// consumes its own copy as the pool.
        /// </summary>
        public static SortedSet<ValraVexExtendedEvent> PotentialAlarmsEvents
        {
            get
            {
                var events = CreateAvailableEventsSet();
                events.ExceptWith(CreateUndesiredEventsSet());
                return events;
            }
        }

        #endregion Properties


        #region IProductVisitor Members

        void IProductVisitor.Visit(EE_400Features element)
        {
            FillAlarms();
        }

        void IProductVisitor.Visit(FlowMaidFeatures element)
        {
            FillAlarms();
        }

        void IProductVisitor.Visit(LevelMaidFeatures element)
        {
            FillAlarms();
        }

        /// <summary>
        /// Left empty, so for this product the dictionary is created but stays empty.
        /// </summary>
        void IProductVisitor.Visit(MermaidFeatures element)
        {
        }

        void IProductVisitor.Visit(PressureMaidFeatures element)
        {
            FillAlarms();
        }

        void IProductVisitor.Visit(SensorMaidFeatures element)
        {
            FillAlarms();
        }

        void IProductVisitor.Visit(VolucalcHybridFeatures element)
        {
            FillAlarms();
        }

        void IProductVisitor.Visit(VolucalcRTFeatures element)
        {
            FillAlarms();
        }

        void IProductVisitor.Visit(VolucalcScadaFeatures element)
        {
            FillAlarms();
        }

        void IProductVisitor.Visit(VolucalcVSFeatures element)
        {
            FillAlarms();
        }

        #endregion IProductVisitor Members
        #region Private Methods

        /// <summary>
        /// Dictionary.Add throws on a duplicate key; callers avoid this by adding only after a
        /// successful Remove from the pool.
        /// </summary>
        private void AddAlarmEvent(AlarmEventType alarmEventType)
        {
            eventTypes.Add(alarmEventType.EventType, alarmEventType);
        }

        /// <summary>
        /// Wraps an event tied to a hardware IO function; the alarm type gets the whole
        /// configuration as well as the function.
        /// </summary>
        private void AddAlarmEventFor(ValraVexEvent eventType,
                                      DeviceIOFunction deviceIOFunction)
        {
            var eventTypeValue = new DeviceFunctionAlarmEventType(eventType,
                                                                  context,
                                                                  deviceIOFunction);
            AddAlarmEvent(eventTypeValue);
        }

        /// <summary>
        /// Skips the InvalidEvent and Count enum members and any member whose name ends in
        /// _Obsolete; every other extended analog event becomes a candidate.
        /// </summary>
        private static void AddExtendedEventsToAvailableEventsSet(SortedSet<ValraVexExtendedEvent> events)
        {
            foreach (MaidExtendedAnalogEvent item in Enum.GetValues(typeof(MaidExtendedAnalogEvent)))
                switch (item)
                {
                    case MaidExtendedAnalogEvent.InvalidEvent:
                        break;
                    case MaidExtendedAnalogEvent.Count:
                        break;
                    default:
                        if (!item.ToString().EndsWith("_Obsolete"))
                            events.Add(ValraVexExtendedEvent.From(item));
                        break;
                }
        }

        /// <summary>
        /// All computed flow alarms share the range 0 to 100000; only the event and the enabled
        /// flag differ.
        /// </summary>
        private void AddFlowAlarmEvent(ValraVexExtendedEvent eventType,
                                       bool enable)
        {
            var type = new NumericAlarmEventType(eventType,
                                                 eventNameHelper,
                                                 MeasureType.Flow,
                                                 0,
                                                 100000,
                                                 enable);
            AddAlarmEvent(type);
        }

        /// <summary>
        /// Takes every standard event except InvalidEvent, names ending in _Obsolete, and the enum
        /// values from HeaderPage to ExceptionAddress inclusive.
        /// </summary>
        private static void AddStandardEventsToAvailableEventsSet(SortedSet<ValraVexExtendedEvent> events)
        {
            foreach (ValraVexEvent item in Enum.GetValues(typeof(ValraVexEvent)))
                if (item != ValraVexEvent.InvalidEvent)
                    if (item < ValraVexEvent.HeaderPage || item > ValraVexEvent.ExceptionAddress)
                        if (!item.ToString().EndsWith("_Obsolete"))
                            events.Add(ValraVexExtendedEvent.From(item));
        }

        /// <summary>
        /// Events are laid out three phases per motor from CurrentP1Ph1. For example, motor 2 phase
        /// 3 gives offset 5. The upper range bound is the current transformer size of that motor's
        /// power module.
        /// </summary>
        private void AddWattNodeCurrentAlarm(int motor, int phase, bool enable)
        {
            var eventType = RelativeEvent(ValraVexEvent.CurrentP1Ph1, motor, phase);
            if (availableEvents.Remove(eventType))
            {
                var currentTransformerSize = GetWattNodeMaxCurrent(motor);
                var type = new NumericAlarmEventType(eventType,
                                                     eventNameHelper,
                                                     MeasureType.Current,
                                                     0,
                                                     currentTransformerSize,
                                                     enable);
                AddAlarmEvent(type);
            }
        }

        /// <summary>
        /// Frequency alarms span 0 to 100. The alarm is only added if the event is still in the
        /// pool.
        /// </summary>
        private void AddWattNodeFrequencyAlarm(ValraVexEvent eventType,
                                               bool enable)
        {
            var event1 = ValraVexExtendedEvent.From(eventType);
            if (availableEvents.Remove(event1))
            {
                var type = new NumericAlarmEventType(event1,
                                                     eventNameHelper,
                                                     MeasureType.Frequency,
                                                     0,
                                                     100,
                                                     enable);
                AddAlarmEvent(type);
            }
        }

        /// <summary>
        /// The upper bound is the current transformer size times 1000. For example, a transformer
        /// size of 100 gives a range of 0 to 100000.
        /// </summary>
        private void AddWattNodePowerAlarm(int motor, int phase, bool enable)
        {
            var eventType = RelativeEvent(MaidExtendedAnalogEvent.PowerP1Ph1, motor, phase);
            if (availableEvents.Remove(eventType))
            {
                var nominalPower = GetWattNodeMaxCurrent(motor) * 1000.0;
                var type = new NumericAlarmEventType(eventType,
                                                     eventNameHelper,
                                                     MeasureType.Power,
                                                     0,
                                                     nominalPower,
                                                     enable);
                AddAlarmEvent(type);
            }
        }

        /// <summary>
        /// Power factor is bounded to 0 to 1 for every motor and phase.
        /// </summary>
        private void AddWattNodePowerFactorAlarm(int motor, int phase, bool enable)
        {
            var eventType = RelativeEvent(MaidExtendedAnalogEvent.PowerFactorP1Ph1, motor, phase);
            if (availableEvents.Remove(eventType))
            {
                var type = new NumericAlarmEventType(eventType,
                                                     eventNameHelper,
                                                     MeasureType.PowerFactor,
                                                     0,
                                                     1,
                                                     enable);
                AddAlarmEvent(type);
            }
        }

        /// <summary>
        /// Voltage alarms use a fixed range of 0 to 1000, unlike current and power, which depend on
        /// the module.
        /// </summary>
        private void AddWattNodeVoltageAlarm(int motor, int phase, bool enable)
        {
            var eventType = RelativeEvent(MaidExtendedAnalogEvent.VoltageP1Ph1, motor, phase);
            if (availableEvents.Remove(eventType))
            {
                var type = new NumericAlarmEventType(eventType,
                                                     eventNameHelper,
                                                     MeasureType.Voltage,
                                                     0,
                                                     1000,
                                                     enable);
                AddAlarmEvent(type);
            }
        }

        /// <summary>
        /// Both the pool and the dictionary are set before Accept runs, because the Visit overloads
        /// reach AddAlarmEvent, which writes into eventTypes, and the fill steps remove from
        /// availableEvents.
        /// </summary>
        private Dictionary<ValraVexExtendedEvent, AlarmEventType> AvailableAlarmEventTypesDictionary
        {
            get
            {
                if (eventTypes is null)
                {
                    availableEvents = PotentialAlarmsEvents;
                    eventTypes = new Dictionary<ValraVexExtendedEvent, AlarmEventType>();
                    product.Accept(this);
                }

                return eventTypes;
            }
        }

        /// <summary>
        /// The union of standard and extended events, before the undesired ones are subtracted in
        /// PotentialAlarmsEvents.
        /// </summary>
        private static SortedSet<ValraVexExtendedEvent> CreateAvailableEventsSet()
        {
            var events = new SortedSet<ValraVexExtendedEvent>();
            AddStandardEventsToAvailableEventsSet(events);
            AddExtendedEventsToAvailableEventsSet(events);
            return events;
        }

        /// <summary>
        /// Events that must never be offered as alarms, converted to extended events so that
        /// ExceptWith can match them against the candidate set.
        /// </summary>
        private static SortedSet<ValraVexExtendedEvent> CreateUndesiredEventsSet()
        {
            var events = new SortedSet<ValraVexExtendedEvent>(
                new ValraVexEvent[]
                {
                ValraVexEvent.InvalidEvent,
                ValraVexEvent.VolontaryReset,
                ValraVexEvent.ShutDown,
                ValraVexEvent.Booting,
                ValraVexEvent.MonthCompleted,
                ValraVexEvent.RelayState,
                ValraVexEvent.DebugEvent,
                ValraVexEvent.Alarm,
                ValraVexEvent.CPU,
                ValraVexEvent.CellularSignal,
                ValraVexEvent.FirmwareVersion,
                ValraVexEvent.TimeChangeBefore,
                ValraVexEvent.TimeChangeAfter,
                ValraVexEvent.CommunicationStatus,
                ValraVexEvent.RS232Detect,
                ValraVexEvent.InfraredDetect,
                ValraVexEvent.USB2Detect,
                ValraVexEvent.USB3Detect,
                ValraVexEvent.EthernetDetect,
                ValraVexEvent.WiFiDetect,
                ValraVexEvent.ZigBeeDetect,
                ValraVexEvent.InternetStatus,
                ValraVexEvent.Keyboard,
                ValraVexEvent.FatalError,
                ValraVexEvent.ExceptionAddress,
                ValraVexEvent.Configuration,
                ValraVexEvent.ExtendedFloatEvent,
                ValraVexEvent.ExtendedEvent,
                ValraVexEvent.ConfigurationData,
                ValraVexEvent.ExtendedAlarm,
                ValraVexEvent.ExtendedOldEvent,
                ValraVexEvent.CombinationInfo,
                ValraVexEvent.Delay248s,
                ValraVexEvent.BackOnTrack,
                ValraVexEvent.Padding,
                ValraVexEvent.HeaderPage,
                ValraVexEvent.ExtendedFunction
                }.Select(x => ValraVexExtendedEvent.From(x)));
            return events;
        }

        /// <summary>
        /// Order matters, because each step consumes events from the shared pool.
        /// FillWithRemainingFunctions runs last, so it only sees function events that none of the
        /// real steps claimed.
        /// </summary>
        private void FillAlarms()
        {
            FillWithComputedValues();
            FillWithEventsOnHardwareIOs();
            FillWithInternalMeasures();
            FillWithInternalTwoStatesEvents();
            FillWithAvailableWattNodesAlarms();

            if (includeAllKnownFunctions)
                FillWithRemainingFunctions();
        }

        /// <summary>
        /// Runs only when the selected product supports power modules. Motors 1 to 6 are pumps and
        /// motor 7 is the master module; each gets one frequency alarm plus current, power factor,
        /// power and voltage alarms for three phases.
        /// </summary>
        private void FillWithAvailableWattNodesAlarms()
        {
            if (context.SelectedProduct.SupportFeatures(DeviceFeatures.PowerModules))
            {
                Func<int, bool> onPumps = null;
                Func<int, bool> onPhases = null;

                // If either configuration is missing, or pumps or phases is zero, both predicates
                // fall back to always-false. The alarms are still created, but all are disabled.
                if (context.ModbusConfiguration is not null && context.VolucalcConfiguration is not null)
                {
                    var pumps = context.ModbusConfiguration.PumpCount;
                    var phases = context.VolucalcConfiguration.PhaseCount;

                    if (pumps > 0 && phases > 0)
                    {
                        switch (context.ModbusConfiguration.PowerMeasureMode)
                        {
                            // Global mode measures only at the master module, so only motor 7 is
                            // enabled.
                            case PumpMeasureMode.Global:
                                onPumps = (int id) => id == 7;
                                break;

                            // For example, PerPump with pumps = 2 and phases = 3 enables motors 1
                            // and 2 on all three phases, and disables motors 3 to 7.
                            case PumpMeasureMode.PerPump:
                                onPumps = (int id) => id <= pumps;
                                break;

                            case PumpMeasureMode.None:
                                break;
                        }

                        if (onPumps is not null)
                            onPhases = (int id) => id <= phases;
                    }
                }

                if (onPumps is null)
                    onPumps = (id) => false;

                if (onPhases is null)
                    onPhases = (id) => false;

                // Index 0 is a filler so that frequencyEvents[i] lines up with motor number i;
                // index 7 is the master.
                ValraVexEvent[] frequencyEvents = {
                        ValraVexEvent.InvalidEvent,
                        ValraVexEvent.Pump1Frequency,
                        ValraVexEvent.Pump2Frequency,
                        ValraVexEvent.Pump3Frequency,
                        ValraVexEvent.Pump4Frequency,
                        ValraVexEvent.Pump5Frequency,
                        ValraVexEvent.Pump6Frequency,
                        ValraVexEvent.MasterFrequency
                    };

                for (var i = 1; i <= 7; ++i)
                {
                    var pumpFunctionEnabled = onPumps(i);
                    AddWattNodeFrequencyAlarm(frequencyEvents[i], pumpFunctionEnabled);

                    // A phase alarm is enabled only when both its motor and its phase are enabled,
                    // so a disabled motor disables all three of its phases.
                    for (var j = 1; j <= 3; ++j)
                    {
                        var phaseFunctionEnabled = pumpFunctionEnabled && onPhases(j);
                        AddWattNodeCurrentAlarm(i, j, phaseFunctionEnabled);
                        AddWattNodePowerFactorAlarm(i, j, phaseFunctionEnabled);
                        AddWattNodePowerAlarm(i, j, phaseFunctionEnabled);
                        AddWattNodeVoltageAlarm(i, j, phaseFunctionEnabled);
                    }
                }
            }
        }

        /// <summary>
        /// The algorithm falls back to None when there is no Volucalc configuration, which leaves
        /// the Inflow and ComputedHead alarms disabled.
        /// </summary>
        private void FillWithComputedValues()
        {
            var computedFlowAlgorithm = context.VolucalcConfiguration is not null ? context.VolucalcConfiguration.MainAlgorithm : FlowAlgorithm.None;
            var eventType = ValraVexExtendedEvent.From(ValraVexEvent.GenericFlow);

            // Remove runs before the feature check, so the GenericFlow event is taken from the
            // pool even when the product lacks open-channel flow. This keeps it out of later
            // steps. The alarm is enabled when a flow formula is selected, meaning a nonzero ID.
            if (availableEvents.Remove(eventType) && product.SupportFeatures(DeviceFeatures.OpenChannelFlow))
            {
                var enable = context.dSettings.openChannelFlowSettings.flowFormulaID != 0;
                AddFlowAlarmEvent(eventType, enable);
            }

            eventType = ValraVexExtendedEvent.From(ValraVexEvent.Inflow);
            if (availableEvents.Remove(eventType) && product.SupportFeatures(DeviceFeatures.VolumetricFlow))
            {
                // Inflow is enabled only for the two volumetric algorithms.
                var enable = computedFlowAlgorithm == FlowAlgorithm.Volumetric ||
                             computedFlowAlgorithm == FlowAlgorithm.VolumetricWithLevel;
                AddFlowAlarmEvent(eventType, enable);
            }

            // If the product lacks lift-station flow, the outflow and head events stay in the pool
            // for later steps.
            if (product.SupportFeatures(DeviceFeatures.LiftStationFlow))
            {
                var totalPumps = context.VolucalcConfiguration is not null ? context.VolucalcConfiguration.TotalPumps : 0;

                eventType = ValraVexExtendedEvent.From(ValraVexEvent.OutflowTotal);
                if (availableEvents.Remove(eventType))
                    AddFlowAlarmEvent(eventType, totalPumps > 0);

                // Index 0 is a filler so that index i matches pump number i.
                ValraVexEvent[] pumpFlowEventType = {
                        ValraVexEvent.InvalidEvent,
                        ValraVexEvent.Outflow1,
                        ValraVexEvent.Outflow2,
                        ValraVexEvent.Outflow3,
                        ValraVexEvent.Outflow4,
                        ValraVexEvent.Outflow5,
                        ValraVexEvent.Outflow6
                    };

                // For example, with totalPumps = 3, Outflow1 to Outflow3 are enabled and Outflow4
                // to Outflow6 are added disabled.
                for (var i = 1; i < pumpFlowEventType.Length; ++i)
                {
                    eventType = ValraVexExtendedEvent.From(pumpFlowEventType[i]);
                    if (availableEvents.Remove(eventType))
                        AddFlowAlarmEvent(eventType, i <= totalPumps);
                }

                eventType = ValraVexExtendedEvent.From(ValraVexEvent.ComputedHead);
                if (availableEvents.Remove(eventType))
                {
                    // Head is a length alarm from -1000 to 10000, enabled only under the
                    // pump-curves algorithm.
                    var enable = computedFlowAlgorithm == FlowAlgorithm.PumpCurves;
                    var type = new NumericAlarmEventType(ValraVexExtendedEvent.From(ValraVexEvent.ComputedHead),
                                                         eventNameHelper,
                                                         MeasureType.Length,
                                                         -1000,
                                                         10000,
                                                         enable);
                    AddAlarmEvent(type);
                }
            }
        }

        /// <summary>
        /// Maps the function code on each actual IO to an event. The event is removed from the pool
        /// before IsValidFunctionForAlarm is checked. If the first IO carrying that event is
        /// rejected, later IOs with the same event are therefore not considered.
        /// </summary>
        private void FillWithEventsOnHardwareIOs()
        {
            foreach (var deviceIO in product.ActualDeviceIOs)
            {
                var potentialEventType = ValraVexEventHelper.From(deviceIO.CurrentFunctionCode);
                if (potentialEventType != ValraVexEvent.InvalidEvent)
                {
                    var extendedEventType = ValraVexExtendedEvent.From(potentialEventType);
                    if (availableEvents.Remove(extendedEventType))
                    {
                        var deviceIOFunction = deviceIO.CurrentFunction;
                        if (IsValidFunctionForAlarm(deviceIOFunction))
                            AddAlarmEventFor(potentialEventType, deviceIOFunction);
                    }
                }
            }
        }

        private void FillWithInternalMeasures()
        {
            // The bitwise & is used in the conditions below instead of &&, so Remove always runs
            // and the event leaves the pool even when the battery type is not supported.
            var availablePowerSources = product.SupportedPowerSources;
            var hasInternalBatteries = (availablePowerSources & PowerSources.InternalBatteries) == PowerSources.InternalBatteries;

            var eventType = ValraVexExtendedEvent.From(ValraVexEvent.VoltBatteryInternal);
            if (availableEvents.Remove(eventType) & hasInternalBatteries)
            {
                // SelectedPowerSource is nullable; == is false when it has no value, so the alarm
                // is then added disabled.
                var enable = product.SelectedPowerSource == PowerSources.InternalBatteries;
                var type = new NumericAlarmEventType(eventType,
                                                     eventNameHelper,
                                                     MeasureType.Voltage,
                                                     2.4,
                                                     3.2,
                                                     enable);
                AddAlarmEvent(type);
            }

            // Any of these bits counts as an external battery, for both the supported check and
            // the enabled check.
            var externalPowersSources = PowerSources.ExternalBattery |
                                        PowerSources.ACWithBatteryBackup |
                                        PowerSources.ExternalLithiumBattery |
                                        PowerSources.ACWithLithiumBatteryBackup;
            var hasExternalBatteries = (availablePowerSources & externalPowersSources) != 0;

            eventType = ValraVexExtendedEvent.From(ValraVexEvent.VoltBatteryExternal);
            if (availableEvents.Remove(eventType) & hasExternalBatteries)
            {
                var enable = product.SelectedPowerSource.HasValue &&
                             (product.SelectedPowerSource.Value & externalPowersSources) != PowerSources.None;
                var type = new NumericAlarmEventType(eventType,
                                                     eventNameHelper,
                                                     MeasureType.Voltage,
                                                     8,
                                                     30,
                                                     enable);
                AddAlarmEvent(type);
            }

            // Always enabled, with a fixed range of -100 to 100.
            eventType = ValraVexExtendedEvent.From(ValraVexEvent.Temperature);
            if (availableEvents.Remove(eventType))
            {
                var type = new NumericAlarmEventType(eventType,
                                                     eventNameHelper,
                                                     MeasureType.Temperature,
                                                     -100,
                                                     100,
                                                     true);
                AddAlarmEvent(type);
            }

            // Looks up the first analog output by its settings position. If that IO is not
            // visible, the event is consumed without adding an alarm. If it is visible, the alarm
            // is enabled when a function is assigned, with range 4 to 20.
            eventType = ValraVexExtendedEvent.From(ValraVexEvent.AnalogOutCurrent);
            if (availableEvents.Remove(eventType))
            {
                var index = IOSettingsPosition.From(IOSettingsZenviLia.AnalogOut1);
                var deviceIO = product.AllDeviceIOs[index.Index];
                if (deviceIO.Visible)
                {
                    var enable = deviceIO.CurrentFunctionCode != FunctionCode.None;
                    var type = new NumericAlarmEventType(eventType,
                                                         eventNameHelper,
                                                         MeasureType.SmallCurrent,
                                                         4,
                                                         20,
                                                         enable);
                    AddAlarmEvent(type);
                }
            }
        }

        /// <summary>
        /// Adds on/off alarms, which have no numeric range, for overflow, AC power and a generic
        /// digital input.
        /// </summary>
        private void FillWithInternalTwoStatesEvents()
        {
            var potentialEventType = ValraVexEvent.OverflowAnalogStart;
            var extendedEventType = ValraVexExtendedEvent.From(potentialEventType);
            if (availableEvents.Remove(extendedEventType) && product.SupportFeatures(DeviceFeatures.ConfigurableLevels))
            {
                // Overflow is enabled only when some actual IO carries the Level function and the
                // analog overflow option is set.
                var levelFunctionExists = (from deviceIO in product.ActualDeviceIOs
                                           where deviceIO.CurrentFunctionCode == FunctionCode.Level
                                           select deviceIO).FirstOrDefault() is not null;
                var value = levelFunctionExists && context.dSettings.openChannelFlowSettings.AnalogOverflow;

                var enableEvent = new BooleanAlarmEventType(potentialEventType, eventNameHelper, value);
                AddAlarmEvent(enableEvent);
            }

            potentialEventType = ValraVexEvent.ACPower;
            extendedEventType = ValraVexExtendedEvent.From(potentialEventType);
            if (availableEvents.Remove(extendedEventType))
            {
                var externalPowerSource = PowerSources.ACAdaptor |
                                          PowerSources.ACWithBatteryBackup |
                                          PowerSources.ACWithLithiumBatteryBackup;
                // The ACPower alarm exists only if the product can run from some AC source. It is
                // enabled when the selected source includes one.
                if ((product.SupportedPowerSources & externalPowerSource) != 0)
                {
                    var enabled = product.SelectedPowerSource.HasValue &&
                                 (product.SelectedPowerSource.Value & externalPowerSource) != 0;

                    var enableEvent = new BooleanAlarmEventType(potentialEventType, eventNameHelper, enabled);
                    AddAlarmEvent(enableEvent);
                }
            }

            potentialEventType = ValraVexEvent.MiscDigital;
            extendedEventType = ValraVexExtendedEvent.From(potentialEventType);
            if (availableEvents.Remove(extendedEventType))
            {
                // MiscDigital is always offered and always enabled.
                var enableEvent = new BooleanAlarmEventType(potentialEventType, eventNameHelper, true);
                AddAlarmEvent(enableEvent);
            }
        }

        /// <summary>
        /// For every known IO function whose code fits the standard event range and is still
        /// unclaimed, adds a placeholder type built with the default sensor of the function's
        /// group.
        /// </summary>
        private void FillWithRemainingFunctions()
        {
            foreach (var function in IOFunctionsList.All)
            {
                // Codes of 255 and above are skipped, so the byte cast below never truncates. For
                // example, a code of 300 is ignored.
                if ((int)function.Code < 255)
                {
                    var potentialEventType = (ValraVexEvent)(byte)function.Code;
                    var extendedEventType = ValraVexExtendedEvent.From(potentialEventType);

                    if (availableEvents.Remove(extendedEventType))
                    {
                        var defaultSensor = SensorsList.GetDefaultSensorFor(function.Group);
                        var type = new UnavailableEventType(potentialEventType, defaultSensor, eventNameHelper);
                        AddAlarmEvent(type);
                    }
                }
            }
        }

        /// <summary>
        /// An IO function qualifies only if it is active and non-empty and belongs to a group
        /// outside the output, pulse and power groups. Its current sensor must also sit on an input
        /// or output IO whose type is neither Disabled nor the CAN expansion port.
        /// </summary>
        private bool IsValidFunctionForAlarm(DeviceIOFunction deviceIOFunction)
        {
            if (deviceIOFunction.IsDisabled || deviceIOFunction.IsEmpty)
                return false;

            switch (deviceIOFunction.Function.Group)
            {
                case FunctionGroup.None:
                case FunctionGroup.DigitalOutputGeneric:
                case FunctionGroup.PowerOutput:
                case FunctionGroup.PowerSource:
                case FunctionGroup.PulseInputGeneric:
                case FunctionGroup.PulseOutputGeneric:
                case FunctionGroup.PulseOutputVolume:
                    return false;

                default:
                    var sensor = deviceIOFunction.CurrentSensor;
                    var category = sensor.CurrentIOInfo.Category;

                    switch (category)
                    {
                        case Hardware.HardwareIOCategory.Input:
                        case Hardware.HardwareIOCategory.Output:
                        case Hardware.HardwareIOCategory.InputOutput:
                            var ioType = sensor.CurrentIOInfo.Code;

                            return
                                ioType != Hardware.HardwareIOType.Disabled &&
                                ioType != Hardware.HardwareIOType.ExpansionPort_CAN;

                        default:
                            return false;
                    }
            }
        }

        /// <summary>
        /// Motor 7 reads the master module; other numbers read the pump's module. If the Modbus
        /// configuration or the module is missing, the default WattNode configuration supplies the
        /// transformer size.
        /// </summary>
        private double GetWattNodeMaxCurrent(int motor)
        {
            WattNodeConfiguration wattNode;

            if (motor != 7)
                wattNode = context.ModbusConfiguration?.GetPumpPowerModule(motor);
            else
                wattNode = context.ModbusConfiguration?.MasterPowerModule;

            if (wattNode is null)
                wattNode = ModbusConfiguration.DefaultWattNodeConfiguration;

            return wattNode.CurrentTransformerSize;
        }

        /// <summary>
        /// Groups a measure type, its event and an optional range; both bounds are nullable, so
        /// either may be absent.
        /// </summary>
        private class InternalMeasureInfo
        {
            public MeasureType MeasureType { get; set; }
            public ValraVexEvent EventType { get; set; }
            public double? RangeMax { get; set; }
            public double? RangeMin { get; set; }
        }

        /// <summary>
        /// Adds the motor and phase offset to the byte value of the first event. For example,
        /// CurrentP1Ph1 with motor 7 and phase 1 gives CurrentP1Ph1 + 18.
        /// </summary>
        private static ValraVexExtendedEvent RelativeEvent(ValraVexEvent firstEvent, int motor, int phase)
        {
            return ValraVexExtendedEvent.From((ValraVexEvent)((byte)firstEvent + RelativeEventIndex(motor, phase)));
        }

        /// <summary>
        /// Same offset as the standard overload, applied to the ushort value of an extended event.
        /// </summary>
        private static ValraVexExtendedEvent RelativeEvent(MaidExtendedAnalogEvent firstEvent, int motor, int phase)
        {
            return ValraVexExtendedEvent.From((MaidExtendedAnalogEvent)((ushort)firstEvent + RelativeEventIndex(motor, phase)));
        }

        /// <summary>
        /// Motor-major layout with three phases per motor: (motor - 1) * 3 + (phase - 1). Motors 1
        /// to 7 and phases 1 to 3 map to offsets 0 to 20.
        /// </summary>
        private static int RelativeEventIndex(int motor, int phase)
        {
            return ((motor - 1) * 3) + (phase - 1);
        }

        #endregion Private Methods
    }
}
