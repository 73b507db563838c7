/*
 * Static catalogue describing each hardware I/O type by its category and display name. Analog
 * inputs and the 4–20 mA output also carry a raw count range, the nominal reading range it maps
 * to, and a unit symbol. The static constructor fills one dictionary through two AddItem
 * overloads, each calling the matching private constructor. GetHardwareIOInfo is the only way to
 * reach an entry, and entries are read-only apart from Name.
 */
namespace BriraRa.Project.Hardware
{
    using BriraRa.Common.Units;
    using System.Collections.Generic;

    public class HardwareIOInfo
    {
        /// <summary>
        /// Raw count at the bottom of the scale; stays null for types registered without scaling
        /// data, as does every other scaling field.
        /// </summary>
        private double? rawZeroValue;
        private double? rawMaxValue;
        /// <summary>
        /// The nominal readings that correspond to the raw maximum and raw zero counts.
        /// </summary>
        private double? maxNominalReading;
        private double? minNominalReading;
        private string readingUnit;
        /// <summary>
        /// Raw count ranges shared by groups of entries: AC current spans 0 to 707, DC current
        /// spans 199 to 999, and DC voltage spans 0 to 999.
        /// </summary>
        private const double rawACCurrentMinValue = 0d;
        private const double rawACCurrentMaxValue = 707d;
        private const double rawDCCurrentMinValue = 199d;
        private const double rawDCCurrentMaxValue = 999d;
        private const double rawDCVoltageMinValue = 0d;
        private const double rawDCVoltageMaxValue = 999d;

        /// <summary>
        /// Filled only by the static constructor and keyed by type, so each type has exactly one
        /// entry.
        /// </summary>
        private static Dictionary<HardwareIOType, HardwareIOInfo> all;

        /// <summary>
        /// Runs once before first use; registering a type twice would make Dictionary.Add throw and
        /// fail the type's initialization.
        /// </summary>
        static HardwareIOInfo()
        {
            all = new Dictionary<HardwareIOType, HardwareIOInfo>();
            string voltage = UnitsResources.StringUnitVoltsShort;
            string milliamperes = UnitsResources.StringUnitMilliAmperesShort;
            string amperes = UnitsResources.StringUnitAmperesShort;

            //--- Items library ---
            // Input
            AddItem(HardwareIOType.Input_10V, HardwareIOCategory.Input, rawDCVoltageMinValue, rawDCVoltageMaxValue, 0, 10, voltage);
            // Input_15A maps raw 0 to 707 onto 0 to 15 A, while Input_75A maps the same raw range
            // onto 0 to 75 A.
            AddItem(HardwareIOType.Input_15A, HardwareIOCategory.Input, rawACCurrentMinValue, rawACCurrentMaxValue, 0, 15, amperes);
            AddItem(HardwareIOType.Input_24V, HardwareIOCategory.Input, rawDCVoltageMinValue, rawDCVoltageMaxValue, 0, 24, voltage);
            // Raw count 199 corresponds to 4 mA and raw count 999 to 20 mA.
            AddItem(HardwareIOType.Input_4_20mA, HardwareIOCategory.Input, rawDCCurrentMinValue, rawDCCurrentMaxValue, 4, 20, milliamperes);
            AddItem(HardwareIOType.Input_5V, HardwareIOCategory.Input, rawDCVoltageMinValue, rawDCVoltageMaxValue, 0, 5, voltage);
            AddItem(HardwareIOType.Input_75A, HardwareIOCategory.Input, rawACCurrentMinValue, rawACCurrentMaxValue, 0, 75, amperes);
            // Uses the AC current raw range but reports a 0 to 1.5 reading in volts.
            AddItem(HardwareIOType.Input_Alt, HardwareIOCategory.Input, rawACCurrentMinValue, rawACCurrentMaxValue, 0, 1.5d, voltage);
            // Entries registered without range arguments leave the raw, nominal and unit fields
            // null.
            AddItem(HardwareIOType.InputConverter_10V, HardwareIOCategory.Input);
            AddItem(HardwareIOType.InputConverter_5V, HardwareIOCategory.Input);
            AddItem(HardwareIOType.InputDigital, HardwareIOCategory.Input);
            AddItem(HardwareIOType.InputPulse, HardwareIOCategory.Input);
            AddItem(HardwareIOType.InputPumpPhaseAmplitude, HardwareIOCategory.Input);
            AddItem(HardwareIOType.InputPumpPhaseFrequency, HardwareIOCategory.Input);
            // None
            AddItem(HardwareIOType.Disabled, HardwareIOCategory.None);
            // Output
            AddItem(HardwareIOType.Output_4_20mA, HardwareIOCategory.Output, rawDCCurrentMinValue, rawDCCurrentMaxValue, 4, 20, milliamperes);
            AddItem(HardwareIOType.OutputDigital, HardwareIOCategory.Output);
            // Power input
            AddItem(HardwareIOType.BatteryWithCharge_12VDC, HardwareIOCategory.PowerInput);
            AddItem(HardwareIOType.PowerSupply_12VDC, HardwareIOCategory.PowerInput);
            AddItem(HardwareIOType.PowerSupply_12_24VDC, HardwareIOCategory.PowerInput);
            // Power output
            AddItem(HardwareIOType.PowerOutput_12VDC_SemiControlled, HardwareIOCategory.PowerOutput);
            // Expansion port
            AddItem(HardwareIOType.ExpansionPort_CAN, HardwareIOCategory.ExpansionPort);
            AddItem(HardwareIOType.ExpansionPort_RS485, HardwareIOCategory.ExpansionPort);
        }

        private HardwareIOInfo(HardwareIOType ioType, HardwareIOCategory category)
        {
            this.Category = category;
            this.Code = ioType;
            string codeText = ioType.ToString();

            // The display name is looked up in resources by the enum member name. If the resource
            // is missing or empty, the name falls back to the member name in brackets, for example
            // "[InputPulse]".
            this.Name = HardwareIOTypeResources.ResourceManager.GetString(codeText);
            if (string.IsNullOrEmpty(this.Name))
            {
                this.Name = string.Format("[{0}]", codeText);
            }
        }

        /// <summary>
        /// Chains to the basic constructor first, so Category, Code and Name are set before the
        /// scaling fields.
        /// </summary>
        private HardwareIOInfo(HardwareIOType ioType, HardwareIOCategory category, double rawZeroValue, double rawMaxValue, double? minReading, double? maxReading, string readingUnit) : this(ioType, category)
        {
            this.rawMaxValue = new double?(rawMaxValue);
            this.rawZeroValue = new double?(rawZeroValue);
            this.maxNominalReading = maxReading;
            this.minNominalReading = minReading;
            this.readingUnit = readingUnit;
        }

        /// <summary>
        /// Registers a type with no scaling data; every call in the static constructor passes its
        /// category explicitly.
        /// </summary>
        private static void AddItem(HardwareIOType ioType, HardwareIOCategory category = HardwareIOCategory.Input)
        {
            all.Add(ioType, new HardwareIOInfo(ioType, category));
        }

        private static void AddItem(HardwareIOType ioType, HardwareIOCategory category, double rawZeroValue, double rawMaxValue, double? minReading, double? maxReading, string readingUnit)
        {
            all.Add(ioType, new HardwareIOInfo(ioType, category, rawZeroValue, rawMaxValue, minReading, maxReading, readingUnit));
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for any type not registered in the
        /// static constructor.
        /// </summary>
        public static HardwareIOInfo GetHardwareIOInfo(HardwareIOType ioType)
        {
            return all[ioType];
        }

        public HardwareIOCategory Category { get; private set; }

        public HardwareIOType Code { get; private set; }

        /// <summary>
        /// Unlike the other properties, Name has a public setter, so a caller can replace the text
        /// that ToString returns.
        /// </summary>
        public string Name { get; set; }

        public double? MaxNominalReading { get { return maxNominalReading; } }

        public double? MinNominalReading { get { return minNominalReading; } }
        public double? RawMaxValue { get { return rawMaxValue; } }

        public double? RawZeroValue { get { return rawZeroValue; } }

        public string ReadingUnitSymbol { get { return readingUnit; } }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
