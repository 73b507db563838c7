/*
 * Builds one AlarmTypeInfo for each value of the AlarmType enumeration except Invalid and
 * LastPossibleTypeOnDevice, and sets each one's Enabled from the selected product of the
 * configuration given to the constructor. The dictionary is filled once, in the constructor.
 * AvailableAlarmType lists every entry, and GetAlarmOrDefault looks up a single one. Availability
 * is decided at construction only, so a list built before the product or its flow settings change
 * keeps the old answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;

namespace BriraRa.Project.Alarms
{
    /// <summary>
    /// The alarm types, each <see cref="AlarmTypeInfo.Enabled">enabled</see> when the configured device can raise it.
    /// </summary>
    public sealed class AlarmTypeInfoList
    {
        /// <summary>
        /// Holds one entry for each alarm type. Only the constructor fills it, and nothing removes
        /// entries afterwards.
        /// </summary>
        private readonly Dictionary<AlarmType, AlarmTypeInfo> alarmTypes = new Dictionary<AlarmType, AlarmTypeInfo>();

        public AlarmTypeInfoList(DeviceConfiguration context)
        {
            foreach (AlarmType alarmType in Enum.GetValues(typeof(AlarmType)))
            {
                // The two excluded values never get an entry, so GetAlarmOrDefault returns null
                // for them.
                if (alarmType != AlarmType.Invalid && alarmType != AlarmType.LastPossibleTypeOnDevice)
                {
                    alarmTypes.Add(alarmType, new AlarmTypeInfo(alarmType) { Enabled = IsAvailable(context, alarmType) });
                }
            }
        }

        /// <summary>
        /// Entries whose Enabled is false are kept. The sort is by the enumeration's numeric value,
        /// not by the displayed name.
        /// </summary>
        public IEnumerable<AlarmTypeInfo> AvailableAlarmType
        {
            get { return alarmTypes.Values.OrderBy(x => x.AlarmType); }
        }

        /// <summary>
        /// Returns null instead of throwing when the type has no entry, because TryGetValue leaves
        /// info at its default.
        /// </summary>
        public AlarmTypeInfo GetAlarmOrDefault(AlarmType alarmType)
        {
            AlarmTypeInfo info;
            alarmTypes.TryGetValue(alarmType, out info);
            return info;
        }

        /// <summary>
        /// With no selected product, or a product without ConfigurableAlarms, every type is
        /// disabled, predefined ones included. Otherwise each listed type needs its own feature,
        /// and any type the switch does not name is available.
        /// </summary>
        private static bool IsAvailable(DeviceConfiguration context, AlarmType alarmType)
        {
            var product = context.SelectedProduct;
            if (product == null || !product.SupportFeatures(DeviceFeatures.ConfigurableAlarms))
            {
                return false;
            }

            switch (alarmType)
            {
                case AlarmType.InflowOutOfNormalRange:
                    return product.SupportFeatures(DeviceFeatures.VolumetricFlow);
                case AlarmType.OutflowOutOfNormalRange:
                case AlarmType.PumpCapacityChanged:
                case AlarmType.AbnormalAlternance:
                case AlarmType.ShortCycle:
                case AlarmType.LongCycle:
                case AlarmType.LevelFallWithNoPump:
                case AlarmType.OperationLevelsChanged:
                    return product.SupportFeatures(DeviceFeatures.LiftStationFlow);
                case AlarmType.IndeterminatedLevelState:
                case AlarmType.LevelUnchanged:
                    // Either feature is enough to enable these two.
                    return product.SupportFeatures(DeviceFeatures.ConfigurableLevels) || product.SupportFeatures(DeviceFeatures.LiftStationFlow);
                case AlarmType.NoEthernetCommunication:
                case AlarmType.EthernetCommunicationSuccess:
                    return product.SupportFeatures(DeviceFeatures.Ethernet);
                case AlarmType.ACPowerLost:
                    // True when the product supports at least one of the three AC sources. A
                    // product supporting only other sources gives 0, so the alarm stays disabled.
                    return (product.SupportedPowerSources & (PowerSources.ACAdaptor | PowerSources.ACWithBatteryBackup | PowerSources.ACWithLithiumBatteryBackup)) != 0;
                case AlarmType.FastReadingBeforeOverflow:
                    // Needs both the feature and the AnalogOverflow flag of the open channel flow
                    // settings. Turning that flag on later does not enable the alarm in a list
                    // that already exists.
                    return product.SupportFeatures(DeviceFeatures.ConfigurableLevels) && context.dSettings.openChannelFlowSettings.AnalogOverflow;
                default:
                    return true;
            }
        }
    }
}
