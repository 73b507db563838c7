namespace BriraRa.Project.Configuration
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The settings of the device when it runs on an external battery: the margin below the overflow level from
    /// which it reads the level fast.
    /// </summary>
    public class ExternalBatteryConfiguration
    {
        const byte thresholdSetOption = 0x01;
        const byte closeRelayForReadingOption = 0x02;

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Data
        {
            public float thresholdMargin;
            public byte options;
            public byte numberOfReadings;
            public ushort readingIntervalInSeconds;
            public ushort fastReadingIntervalInSeconds;
            public ushort delayBeforeReadInMS;
            public ushort minimumVoltageInMillivolts;
            public ushort restartVoltageInMillivolts;
            public ulong reserved3;
            public ushort reserved4;
        }

        double? thresholdMargin;

        public ExternalBatteryConfiguration()
        {
            ReadingInterval = TimeSpan.FromMinutes(15);
            FastReadingInterval = TimeSpan.FromMinutes(1);
            NumberOfReadings = 1;
        }

        /// <summary>
        /// The pace of the readings; the fast one applies above the threshold (zero where the device has none).
        /// </summary>
        public TimeSpan ReadingInterval { get; set; }
        public TimeSpan FastReadingInterval { get; set; }
        public bool CloseRelayForReading { get; set; }
        public int DelayBeforeReadInMS { get; set; }
        public int NumberOfReadings { get; set; }
        /// <summary>
        /// The battery voltages below which the device stops and from which it starts again, 0 when unused.
        /// </summary>
        public double MinimumVoltage { get; set; }
        public double RestartVoltage { get; set; }

        /// <summary>
        /// The margin, <c>null</c> when the device reads the level at its normal pace.
        /// </summary>
        public double? ThresholdMargin
        {
            get { return thresholdMargin; }
            set
            {
                thresholdMargin = value;
                IsThresholdSet = true;
            }
        }

        /// <summary>
        /// Gets whether the margin was chosen, rather than left as it was on a device without external battery.
        /// </summary>
        public bool IsThresholdSet { get; private set; }

        public void LoadFromSettings(byte version, bool isBatteryBackup, ref Data data)
        {
            thresholdMargin = SerializationHelper.ToDoubleOrNull(data.thresholdMargin);
            IsThresholdSet = (data.options & thresholdSetOption) != 0 || (isBatteryBackup && thresholdMargin != null);
            CloseRelayForReading = (data.options & closeRelayForReadingOption) != 0;
            NumberOfReadings = data.numberOfReadings;
            ReadingInterval = TimeSpan.FromSeconds(data.readingIntervalInSeconds);
            FastReadingInterval = TimeSpan.FromSeconds(data.fastReadingIntervalInSeconds);
            DelayBeforeReadInMS = data.delayBeforeReadInMS;
            MinimumVoltage = data.minimumVoltageInMillivolts / 1000.0;
            RestartVoltage = data.restartVoltageInMillivolts / 1000.0;
        }

        public void UpdateSettings(ref Data data)
        {
            data.thresholdMargin = SerializationHelper.ToFloatOrNaN(thresholdMargin);
            data.options = (byte)((IsThresholdSet ? thresholdSetOption : 0) | (CloseRelayForReading ? closeRelayForReadingOption : 0));
            data.numberOfReadings = (byte)NumberOfReadings;
            data.readingIntervalInSeconds = (ushort)ReadingInterval.TotalSeconds;
            data.fastReadingIntervalInSeconds = (ushort)FastReadingInterval.TotalSeconds;
            data.delayBeforeReadInMS = (ushort)DelayBeforeReadInMS;
            data.minimumVoltageInMillivolts = (ushort)Math.Round(MinimumVoltage * 1000);
            data.restartVoltageInMillivolts = (ushort)Math.Round(RestartVoltage * 1000);
        }
    }
}
