using BriraRa.Common.Units.Converters;
using System;

namespace BriraRa.Project.Events.Decoder
{
    /// <summary>
    /// Describes all events known by the device (descriptions contains referencement
    /// of classes that allow raw decoding).
    /// <br />
    /// Please note that this descriptions list is implemented as a singleton.
    /// </summary>
    public class ValraVexEventDescriptionList
    {

        /// <summary>
        /// The maximum event count.
        /// </summary>
        private const int maxEventCount = 512;
        /// <summary>
        /// All known descriptions.
        /// </summary>
        private static ValraVexEventDescription[] allDescriptions;
        /// <summary>
        /// The events descriptions.
        /// </summary>
        private ValraVexEventDescription[] eventsDescriptions;
        /// <summary>
        /// Defines the alternate processing action for some events.
        /// When an alternate action is defined for an event, it replaces the
        /// processing action given when the description is added.
        /// <br />
        /// The alternate action itself is attributed to a certain event
        /// using <see cref="SetAlternateAction" /> method.
        /// </summary>
        private Action<ValraVexEventInfo>[] alternateActions;

        /// <summary>
        /// Initializes the <see cref="ValraVexEventDescriptionList" /> class.
        /// </summary>
        static ValraVexEventDescriptionList()
        {
            allDescriptions = new ValraVexEventDescriptionList().eventsDescriptions;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValraVexEventDescriptionList" /> class.
        /// </summary>
        private ValraVexEventDescriptionList()
        {
            eventsDescriptions = new ValraVexEventDescription[maxEventCount];
            SetAlternateActions();

            AddSimpleEventsDescriptions();
            AddPreciseDigitalEventsDescriptions();
            AddValueEventsDescriptions();
            AddSpecialEventsDescriptions();
            AddExtendedEventsDescription();

            AddGenericEventsDescriptions(ValraVexEvent.RelayState, (ValraVexEvent)95, 3, ValraVexEventOptions.None);
            AddGenericEventsDescriptions(ValraVexEvent.FirmwareVersion, ((ValraVexEvent)127), 5, ValraVexEventOptions.None);
            AddInvalidEventsDescriptions();

            AddOptions();
        }

        /// <summary>
        /// Gets the description of an extended event.
        /// </summary>
        /// <param name="eventCode">The event code.</param>
        /// <returns>The description of the specified event.</returns>
        public static ValraVexEventDescription GetDescription(ValraVexExtendedEvent eventCode)
        {
            if (eventCode.IsStandardEvent)
                return GetDescription(eventCode.Standard);

            if (eventCode.IsExtendedFloatEvent)
                return GetDescription(eventCode.Extended);

            return GetDescription((ValraVexEvent)((byte)0));
        }

        /// <summary>
        /// Gets the description of an event.
        /// </summary>
        /// <param name="eventCode">The event code.</param>
        /// <returns>The description of the specified event.</returns>
        public static ValraVexEventDescription GetDescription(ValraVexEvent eventCode)
        {
            return GetDescriptionAt((byte)eventCode);
        }

        /// <summary>
        /// Gets the description of an extended float value event.
        /// </summary>
        /// <param name="eventCode">The event code.</param>
        /// <returns>The description of the specified event.</returns>
        public static ValraVexEventDescription GetDescription(MaidExtendedAnalogEvent eventCode)
        {
            return GetDescriptionAt((ushort)eventCode);
        }

        /// <summary>
        /// Gets the event description at the specified index.
        /// </summary>
        /// <param name="index">The desired code index.</param>
        /// <returns>The event of the specified event code.</returns>
        internal static ValraVexEventDescription GetDescriptionAt(int index)
        {
            return allDescriptions[index];
        }

        /// <summary>
        /// Adds the description.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="dataSize">Size of the data.</param>
        /// <param name="processEvent">The process event action.</param>
        /// <param name="options">The options.</param>
        /// <param name="measureType">Type of the measure unit.</param>
        private void AddDescription(ValraVexEvent eventType, ushort dataSize, Action<ValraVexEventInfo> processEvent,
            ValraVexEventOptions options = ValraVexEventOptions.None, MeasureType measureType = MeasureType.None)
        {
            ValraVexEventOptions localOptions = ValraVexEventOptions.None;
            if (!Enum.IsDefined(typeof(ValraVexEvent), eventType))
                localOptions |= ValraVexEventOptions.Unknown;

            ValraVexEventDescription description = new ValraVexEventDescription(eventType, dataSize, measureType,
                GetAlternateAction(eventType) ?? processEvent, options | localOptions);

            // Because event code is also its index space, we can refer an event using its event code.
            int code = (byte)description.EventType;
            eventsDescriptions[code] = description;
        }

        /// <summary>
        /// Adds the extended description.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="dataSize">Size of the data.</param>
        /// <param name="processEvent">The process event action.</param>
        /// <param name="options">The options.</param>
        /// <param name="measureType">Type of the measure unit.</param>
        private void AddDescription(MaidExtendedAnalogEvent eventType, ushort dataSize, Action<ValraVexEventInfo> processEvent,
            ValraVexEventOptions options = ValraVexEventOptions.None, MeasureType measureType = MeasureType.None)
        {
            ValraVexEventOptions localOptions = ValraVexEventOptions.None;
            if (!Enum.IsDefined(typeof(MaidExtendedAnalogEvent), eventType))
                localOptions |= ValraVexEventOptions.Unknown;

            ValraVexEventDescription description = new ValraVexEventDescription(eventType, dataSize,
                measureType, GetAlternateAction(eventType) ?? processEvent, options | localOptions);

            // Because event code is also its index space, we can refer an event using its event code.
            int code = (ushort)description.ExtendedFloatEventType;
            eventsDescriptions[code] = description;
        }

        /// <summary>
        /// Adds the extended events descriptions.
        /// </summary>
        private void AddExtendedEventsDescription()
        {
            ushort minSize = 2;
            AddGenericEventsDescriptions(ValraVexEvent.ExtendedEvent, ValraVexEvent.StartLog, minSize, ValraVexEventOptions.VariableSize);
        }

        /// <summary>
        /// Adds the generic event description.
        /// </summary>
        /// <param name="code">The event code.</param>
        /// <param name="dataSize">The data size.</param>
        /// <param name="options">The options.</param>
        /// <param name="force">if set to <c>true</c>, overrides an existing definition.</param>
        private void AddGenericEventDescription(ValraVexEvent code, ushort dataSize, ValraVexEventOptions options, bool force)
        {
            if (force || (eventsDescriptions[(byte)code] == null))
                AddDescription(code, dataSize, ValraVexEventInfo.ProcessGenericEvent, options);
        }

        /// <summary>
        /// Adds the generic events descriptions.
        /// </summary>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        /// <param name="dataSize">The data size.</param>
        /// <param name="options">The options.</param>
        private void AddGenericEventsDescriptions(ValraVexEvent from, ValraVexEvent to, ushort dataSize, ValraVexEventOptions options)
        {
            for (ValraVexEvent eventType = from; eventType <= to; eventType = (ValraVexEvent)(((byte)eventType) + 1))
                AddGenericEventDescription(eventType, dataSize, options, false);
        }

        /// <summary>
        /// Adds the invalid events descriptions.
        /// </summary>
        private void AddInvalidEventsDescriptions()
        {
            AddGenericEventDescription(ValraVexEvent.InvalidEvent, 1, ValraVexEventOptions.None, true);
            AddGenericEventDescription(ValraVexEvent.ExtendedFunction, 1, ValraVexEventOptions.None, true);
        }

        /// <summary>
        /// Adds the events options.
        /// </summary>
        private void AddOptions()
        {
            AddOptions(ValraVexEventOptions.CanBeOldEvent, ValraVexEvent.Alarm_Obsolete);

            AddOptions(ValraVexEventOptions.ValidInHeader,
                ValraVexEvent.Alarm, ValraVexEvent.Alarm_Obsolete,
                ValraVexEvent.Configuration, ValraVexEvent.ConfigurationData,
                ValraVexEvent.FatalError, ValraVexEvent.FatalError_Obsolete,
                ValraVexEvent.OverflowAnalogStart, ValraVexEvent.OverflowAnalogStop,
                ValraVexEvent.OverflowStart, ValraVexEvent.OverflowStop,
                ValraVexEvent.RelayState, ValraVexEvent.ShutDown, ValraVexEvent.VolontaryReset);
        }

        /// <summary>
        /// Adds the options.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="eventType">Type of the event.</param>
        private void AddOptions(ValraVexEventOptions options, ValraVexEvent eventType)
        {
            int index = (byte)eventType;
            eventsDescriptions[index].AddOptions(options);
        }

        /// <summary>
        /// Adds the options.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="eventsTypes">The events types.</param>
        private void AddOptions(ValraVexEventOptions options, params ValraVexEvent[] eventsTypes)
        {
            foreach (ValraVexEvent eventType in eventsTypes)
                AddOptions(options, eventType);
        }

        /// <summary>
        /// Adds the precise digital events descriptions.
        /// </summary>
        private void AddPreciseDigitalEventsDescriptions()
        {
            for (ValraVexEvent current = ValraVexEvent.ACPower; current <= ValraVexEvent.AuxState4; current = (ValraVexEvent)(((byte)current) + 1))
                AddDescription(current, 2, ValraVexEventInfo.ProcessPreciseDigitalEvent,
                    ValraVexEventOptions.ValidInHeader | ValraVexEventOptions.PreciseTime);
        }

        /// <summary>
        /// Adds the simple events descriptions.
        /// </summary>
        private void AddSimpleEventsDescriptions()
        {
            AddDescription(ValraVexEvent.MonthCompleted, 1, ValraVexEventInfo.ProcessMonthCompletedEvent);
            for (ValraVexEvent current = ValraVexEvent.OverflowStart; current <= ValraVexEvent.ExtraUserFlag5; current = (ValraVexEvent)(((byte)current) + 1))
                if (eventsDescriptions[(byte)current] == null)
                    AddDescription(current, 1, ValraVexEventInfo.ProcessSimpleEvent);
        }

        /// <summary>
        /// Adds the special events descriptions.
        /// </summary>
        private void AddSpecialEventsDescriptions()
        {
            AddDescription(ValraVexEvent.TimeChangeBefore, 5, ValraVexEventInfo.ProcessTimeChangeBeforeEvent);
            AddDescription(ValraVexEvent.TimeChangeAfter, 5, ValraVexEventInfo.ProcessTimeChangeAfterEvent);
            AddDescription(ValraVexEvent.Delay248s, 1, ValraVexEventInfo.ProcessDelayEvent);
            AddDescription(ValraVexEvent.BackOnTrack, 6, ValraVexEventInfo.ProcessBackOnTrackEvent, ValraVexEventOptions.ValidInHeader);
            AddDescription(ValraVexEvent.Padding, 1, ValraVexEventInfo.ProcessPaddingEvent, ValraVexEventOptions.ValidInHeader);
            AddDescription(ValraVexEvent.HeaderPage, maxEventCount, ValraVexEventInfo.ProcessHeaderPageEvent, ValraVexEventOptions.ValidInHeader);
        }

        /// <summary>
        /// Adds the value event description.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="measureType">Type of the measure.</param>
        /// <param name="options">The options.</param>
        private void AddValueEventDescription(ValraVexEvent eventType, MeasureType measureType, ValraVexEventOptions options)
        {
            AddDescription(eventType, 4, ValraVexEventInfo.ProcessValueEvent, options, measureType);
        }

        /// <summary>
        /// Adds the value event description.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="measureType">Type of the measure.</param>
        /// <param name="options">The options.</param>
        private void AddValueEventDescription(MaidExtendedAnalogEvent eventType, MeasureType measureType, ValraVexEventOptions options)
        {
            AddDescription(eventType, 5, ValraVexEventInfo.ProcessInvalidOperation, options, measureType);
        }

        /// <summary>
        /// Adds the value events descriptions.
        /// </summary>
        /// <param name="measureType">Type of the measure.</param>
        /// <param name="options">The options.</param>
        /// <param name="eventsTypes">The events types.</param>
        private void AddValueEventsDescriptions(MeasureType measureType, ValraVexEventOptions options, params ValraVexEvent[] eventsTypes)
        {
            foreach (ValraVexEvent type in eventsTypes)
                AddValueEventDescription(type, measureType, options);
        }

        /// <summary>
        /// Adds the value events descriptions.
        /// </summary>
        /// <param name="measureType">Type of the measure.</param>
        /// <param name="options">The options.</param>
        /// <param name="eventsTypes">The events types.</param>
        private void AddValueEventsDescriptions(MeasureType measureType, ValraVexEventOptions options, params MaidExtendedAnalogEvent[] eventsTypes)
        {
            foreach (MaidExtendedAnalogEvent type in eventsTypes)
                AddValueEventDescription(type, measureType, options);
        }

        /// <summary>
        /// Adds the value events descriptions.
        /// </summary>
        private void AddValueEventsDescriptions()
        {
            ValraVexEventOptions flags = ValraVexEventOptions.HasMeasure | ValraVexEventOptions.ValidInHeader;

            AddValueEventsDescriptions(MeasureType.Current, flags, GetCurrentMeasureEvents());
            AddValueEventsDescriptions(MeasureType.Flow, flags | ValraVexEventOptions.Obsolete, ValraVexEvent.AnalogOutFlow_Obsolete, ValraVexEvent.AnalogOutInflow_Obsolete, ValraVexEvent.AnalogOutOverflow_Obsolete);
            AddValueEventsDescriptions(MeasureType.Flow, flags | ValraVexEventOptions.RequiresIO, ValraVexEvent.MeasuredInflow, ValraVexEvent.MeasuredOutflow, ValraVexEvent.MeasuredFlowGeneric);
            AddValueEventsDescriptions(MeasureType.Flow, flags | ValraVexEventOptions.CanBeOldEventLegacy, ValraVexEvent.Inflow, ValraVexEvent.OutflowTotal, ValraVexEvent.GenericFlow, ValraVexEvent.Outflow1, ValraVexEvent.Outflow2, ValraVexEvent.Outflow3, ValraVexEvent.Outflow4, ValraVexEvent.Outflow5, ValraVexEvent.Outflow6);
            AddValueEventsDescriptions(MeasureType.Frequency, flags | ValraVexEventOptions.RequiresIO, ValraVexEvent.Pump1Frequency, ValraVexEvent.Pump2Frequency, ValraVexEvent.Pump3Frequency, ValraVexEvent.Pump4Frequency, ValraVexEvent.Pump5Frequency, ValraVexEvent.Pump6Frequency);
            AddValueEventsDescriptions(MeasureType.Length, flags | ValraVexEventOptions.RequiresIO, ValraVexEvent.Level);
            AddValueEventsDescriptions(MeasureType.Length, flags, ValraVexEvent.ComputedHead);
            AddValueEventsDescriptions(MeasureType.Power, flags | ValraVexEventOptions.RequiresIO,
                MaidExtendedAnalogEvent.PowerP1Ph1, MaidExtendedAnalogEvent.PowerP1Ph2, MaidExtendedAnalogEvent.PowerP1Ph3,
                MaidExtendedAnalogEvent.PowerP2Ph1, MaidExtendedAnalogEvent.PowerP2Ph2, MaidExtendedAnalogEvent.PowerP2Ph3,
                MaidExtendedAnalogEvent.PowerP3Ph1, MaidExtendedAnalogEvent.PowerP3Ph2, MaidExtendedAnalogEvent.PowerP3Ph3,
                MaidExtendedAnalogEvent.PowerP4Ph1, MaidExtendedAnalogEvent.PowerP4Ph2, MaidExtendedAnalogEvent.PowerP4Ph3,
                MaidExtendedAnalogEvent.PowerP5Ph1, MaidExtendedAnalogEvent.PowerP5Ph2, MaidExtendedAnalogEvent.PowerP5Ph3,
                MaidExtendedAnalogEvent.PowerP6Ph1, MaidExtendedAnalogEvent.PowerP6Ph2, MaidExtendedAnalogEvent.PowerP6Ph3,
                MaidExtendedAnalogEvent.PowerMasterPh1, MaidExtendedAnalogEvent.PowerMasterPh2, MaidExtendedAnalogEvent.PowerMasterPh3);
            AddValueEventsDescriptions(MeasureType.Power, flags | ValraVexEventOptions.RequiresIO,
                ValraVexEvent.PowerRMSP1Ph1_Obsolete, ValraVexEvent.PowerRMSP1Ph2_Obsolete, ValraVexEvent.PowerRMSP1Ph3_Obsolete,
                ValraVexEvent.PowerRMSP2Ph1_Obsolete, ValraVexEvent.PowerRMSP2Ph2_Obsolete, ValraVexEvent.PowerRMSP2Ph3_Obsolete);
            AddValueEventsDescriptions(MeasureType.PowerFactor,
                flags | ValraVexEventOptions.RequiresIO,
                MaidExtendedAnalogEvent.PowerFactorP1Ph1, MaidExtendedAnalogEvent.PowerFactorP1Ph2, MaidExtendedAnalogEvent.PowerFactorP1Ph3,
                MaidExtendedAnalogEvent.PowerFactorP2Ph1, MaidExtendedAnalogEvent.PowerFactorP2Ph2, MaidExtendedAnalogEvent.PowerFactorP2Ph3,
                MaidExtendedAnalogEvent.PowerFactorP3Ph1, MaidExtendedAnalogEvent.PowerFactorP3Ph2, MaidExtendedAnalogEvent.PowerFactorP3Ph3,
                MaidExtendedAnalogEvent.PowerFactorP4Ph1, MaidExtendedAnalogEvent.PowerFactorP4Ph2, MaidExtendedAnalogEvent.PowerFactorP4Ph3,
                MaidExtendedAnalogEvent.PowerFactorP5Ph1, MaidExtendedAnalogEvent.PowerFactorP5Ph2, MaidExtendedAnalogEvent.PowerFactorP5Ph3,
                MaidExtendedAnalogEvent.PowerFactorP6Ph1, MaidExtendedAnalogEvent.PowerFactorP6Ph2, MaidExtendedAnalogEvent.PowerFactorP6Ph3,
                MaidExtendedAnalogEvent.PowerFactorMasterPh1, MaidExtendedAnalogEvent.PowerFactorMasterPh2, MaidExtendedAnalogEvent.PowerFactorMasterPh3);
            AddValueEventsDescriptions(MeasureType.Current, flags | ValraVexEventOptions.RequiresIO, ValraVexEvent.CurrentP1WhenWattNodeMaster, ValraVexEvent.CurrentP2WhenWattNodeMaster, ValraVexEvent.CurrentP3WhenWattNodeMaster, ValraVexEvent.CurrentP4WhenWattNodeMaster);
            AddValueEventsDescriptions(MeasureType.PowerFactor, flags | ValraVexEventOptions.RequiresIO, ValraVexEvent.PowerFactorP2Ph2_Obsolete, ValraVexEvent.PowerFactorP2Ph3_Obsolete);
            AddValueEventsDescriptions(MeasureType.Pressure, flags | ValraVexEventOptions.RequiresIO, ValraVexEvent.PressurePumpInput, ValraVexEvent.PressurePumpOutput, ValraVexEvent.PressureTap);
            AddValueEventsDescriptions(MeasureType.Rain, flags | ValraVexEventOptions.IsPulse | ValraVexEventOptions.RequiresIO, ValraVexEvent.AnalogRainClick);
            AddValueEventsDescriptions(MeasureType.RotationSpeed, flags | ValraVexEventOptions.RequiresIO, ValraVexEvent.RPM1, ValraVexEvent.RPM2, ValraVexEvent.RPM3, ValraVexEvent.RPM4, ValraVexEvent.RPM5, ValraVexEvent.RPM6);
            AddValueEventsDescriptions(MeasureType.Current, flags | ValraVexEventOptions.RequiresIO, ValraVexEvent.AnalogOutCurrent);
            AddValueEventsDescriptions(MeasureType.Temperature, flags, ValraVexEvent.Temperature);
            AddValueEventsDescriptions(MeasureType.Voltage, flags | ValraVexEventOptions.RequiresIO, ValraVexEvent.Voltage1, ValraVexEvent.Voltage2, ValraVexEvent.Voltage3, ValraVexEvent.Voltage4, ValraVexEvent.Voltage5, ValraVexEvent.Voltage6, ValraVexEvent.Voltage7, ValraVexEvent.Voltage8);
            AddValueEventsDescriptions(MeasureType.Voltage, flags | ValraVexEventOptions.RequiresIO,
                MaidExtendedAnalogEvent.VoltageP1Ph1, MaidExtendedAnalogEvent.VoltageP1Ph2, MaidExtendedAnalogEvent.VoltageP1Ph3,
                MaidExtendedAnalogEvent.VoltageP2Ph1, MaidExtendedAnalogEvent.VoltageP2Ph2, MaidExtendedAnalogEvent.VoltageP2Ph3,
                MaidExtendedAnalogEvent.VoltageP3Ph1, MaidExtendedAnalogEvent.VoltageP3Ph2, MaidExtendedAnalogEvent.VoltageP3Ph3,
                MaidExtendedAnalogEvent.VoltageP4Ph1, MaidExtendedAnalogEvent.VoltageP4Ph2, MaidExtendedAnalogEvent.VoltageP4Ph3,
                MaidExtendedAnalogEvent.VoltageP5Ph1, MaidExtendedAnalogEvent.VoltageP5Ph2, MaidExtendedAnalogEvent.VoltageP5Ph3,
                MaidExtendedAnalogEvent.VoltageP6Ph1, MaidExtendedAnalogEvent.VoltageP6Ph2, MaidExtendedAnalogEvent.VoltageP6Ph3,
                MaidExtendedAnalogEvent.VoltageMasterPh1, MaidExtendedAnalogEvent.VoltageMasterPh2, MaidExtendedAnalogEvent.VoltageMasterPh3);
            AddValueEventsDescriptions(MeasureType.Voltage, flags, ValraVexEvent.VoltBatteryInternal, ValraVexEvent.VoltBatteryExternal, ValraVexEvent.VoltBattery3);
            AddValueEventsDescriptions(MeasureType.Volume, ValraVexEventOptions.HasMeasure | ValraVexEventOptions.IsPulse | ValraVexEventOptions.RequiresIO, ValraVexEvent.MeasuredVolumeIn, ValraVexEvent.MeasuredVolumeOut, ValraVexEvent.MeasuredVolumeGeneric, ValraVexEvent.DigitalOutVolumeIn, ValraVexEvent.DigitalOutVolumeOut, ValraVexEvent.DigitalOutGenericVolume);
            AddValueEventsDescriptions(MeasureType.None, flags | ValraVexEventOptions.IsGeneric | ValraVexEventOptions.RequiresIO, ValraVexEvent.AnalogGeneric1, ValraVexEvent.AnalogGeneric2, ValraVexEvent.AnalogGeneric3, ValraVexEvent.AnalogGeneric4, ValraVexEvent.AnalogGeneric5, ValraVexEvent.AnalogGeneric6, ValraVexEvent.AnalogGeneric7, ValraVexEvent.AnalogGeneric8);
            for (ValraVexEvent eventType = ValraVexEvent.RPM1; eventType <= ValraVexEvent.AUXTemp3; eventType++)
                if (eventsDescriptions[(byte)eventType] == null)
                    AddValueEventDescription(eventType, MeasureType.None, flags | ValraVexEventOptions.Unknown);
        }

        /// <summary>
        /// Gets the alternate action.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <returns>The alternate action.</returns>
        private Action<ValraVexEventInfo> GetAlternateAction(ValraVexEvent eventType)
        {
            int index = (byte)eventType;
            return alternateActions[index];
        }

        /// <summary>
        /// Gets the alternate action.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <returns>The alternate action.</returns>
        private Action<ValraVexEventInfo> GetAlternateAction(MaidExtendedAnalogEvent eventType)
        {
            int index = (ushort)eventType;
            return alternateActions[index];
        }

        /// <summary>
        /// Gets the current measures events types.
        /// </summary>
        /// <returns>The events types.</returns>
        private static ValraVexEvent[] GetCurrentMeasureEvents()
        {
            ValraVexEvent[] output = new ValraVexEvent[21];
            for (int i = 185; i <= 205; i++)
                output[i - 185] = (ValraVexEvent)((byte)i);
            return output;
        }

        /// <summary>
        /// Sets the alternate action.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="action">The action.</param>
        private void SetAlternateAction(ValraVexEvent eventType, Action<ValraVexEventInfo> action)
        {
            int index = (byte)eventType;
            alternateActions[index] = action;
        }

        /// <summary>
        /// Sets the alternate actions lookup.
        /// </summary>
        private void SetAlternateActions()
        {
            alternateActions = new Action<ValraVexEventInfo>[maxEventCount];
            SetAlternateAction(ValraVexEvent.Alarm, ValraVexEventInfo.ProcessAlarmEvent);
            SetAlternateAction(ValraVexEvent.CellularSignal, ValraVexEventInfo.ProcessCellularSignal);
            SetAlternateAction(ValraVexEvent.CommunicationStatus, ValraVexEventInfo.ProcessCommunicationStatusEvent);
            SetAlternateAction(ValraVexEvent.Configuration, ValraVexEventInfo.ProcessConfiguration);
            SetAlternateAction(ValraVexEvent.ConfigurationData, ValraVexEventInfo.ProcessConfigurationData);
            SetAlternateAction(ValraVexEvent.DebugEvent, ValraVexEventInfo.ProcessDebugEvent);
            SetAlternateAction(ValraVexEvent.EthernetDetect, ValraVexEventInfo.ProcessEthernetDetectEvent);
            SetAlternateAction(ValraVexEvent.ExceptionAddress, ValraVexEventInfo.ProcessExceptionAddress);
            SetAlternateAction(ValraVexEvent.ExtendedAlarm, ValraVexEventInfo.ProcessExtendedAlarm);
            SetAlternateAction(ValraVexEvent.ExtendedFloatEvent, ValraVexEventInfo.ProcessExtendedFlotEvent);
            SetAlternateAction(ValraVexEvent.ExtendedEvent, ValraVexEventInfo.ProcessExtendedEvent);
            SetAlternateAction(ValraVexEvent.ExtendedOldEvent, ValraVexEventInfo.ProcessExtendedOldEvent);
            SetAlternateAction(ValraVexEvent.CombinationInfo, ValraVexEventInfo.ProcessCombinationInfo);
            SetAlternateAction(ValraVexEvent.FatalError, ValraVexEventInfo.ProcessFatalErrorEvent);
            SetAlternateAction(ValraVexEvent.FirmwareVersion, ValraVexEventInfo.ProcessFirmwareVersionEvent);
            SetAlternateAction(ValraVexEvent.InternetStatus, ValraVexEventInfo.ProcessInternetStatusEvent);
            SetAlternateAction(ValraVexEvent.Keyboard, ValraVexEventInfo.ProcessKeyboardEvent);
            SetAlternateAction(ValraVexEvent.RelayState, ValraVexEventInfo.ProcessRelayStateEvent);
            SetAlternateAction(ValraVexEvent.USB2Detect, ValraVexEventInfo.ProcessUsb2DetectEvent);
        }

    }

}
