namespace BriraRa.Project.Configuration
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The settings of the device when it runs on an external battery: the margin below the overflow level from
    /// which it reads the level fast.
    /// </summary>
    public class ExternalBatteryConfiguration
    {
        const byte thresholdSetOption = 0x01;

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Data
        {
            public float thresholdMargin;
            public byte options;
            public byte reserved1;
            public ulong reserved2;
            public ulong reserved3;
            public uint reserved4;
        }

        double? thresholdMargin;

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
        }

        public void UpdateSettings(ref Data data)
        {
            data.thresholdMargin = SerializationHelper.ToFloatOrNaN(thresholdMargin);
            data.options = (byte)(IsThresholdSet ? thresholdSetOption : 0);
        }
    }
}
