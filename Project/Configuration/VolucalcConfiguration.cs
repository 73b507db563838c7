/*
 * Packs one Volucalc configuration block: a byte-packed DataBlock of electrical, cost and
 * flow-algorithm settings, followed by optional well-dimension, operating-mode, volume-formula and
 * input-pipe sub-blocks found through 16-bit offsets in DataBlock. GetRawData sizes each sub-block
 * that passes its ShouldSave check, records running offsets, serializes DataBlock and appends the
 * sub-blocks in that order. LoadRawData reverses this: it pads older, shorter layouts to a full
 * DataBlock, restores defaults for fields they lacked, derives sub-block sizes from neighbouring
 * offsets and reports odd lengths or values to the validation callback. Properties map DataBlock
 * fields, turning NaN into null.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using BriraRa.Common.Utilities;
using BriraRa.Project.LiftStation;
using BriraRa.Project.VolumetricFlow;

namespace BriraRa.Project.Configuration
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid show this object's public properties as an
    /// expandable node.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class VolucalcConfiguration
    {
        /* The blocks that can be stored in a Volucalc configuration are:
         * - Lift/Station operating modes
         * - Volume formula entries
         * - Input pipe information
         */

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DataBlock
        {
            /// <summary>
            /// The header comes first, so every sub-block offset below counts from the start of the
            /// header; usedBlockSize holds the length of this block plus all appended sub-blocks.
            /// </summary>
            public ConfigurationBlockHeader header;

            public float averageVoltage; /* RMS voltage value */
            public float powerFactorPercent; /* 0.0 to 100.0 */
            public float costPerkWh;

            /// <summary>
            /// A value of 1 means a wye connection and any other value means delta, as read by
            /// IsWyeVoltage.
            /// </summary>
            public byte connectionType;
            public byte phaseCount;
            public byte moneySymbol;
            /// <summary>
            /// Copied into WellDimensionsData.PumpCount whenever well dimensions are loaded or
            /// TotalPumps is assigned.
            /// </summary>
            public byte totalPumps;

            public FlowAlgorithm mainAlgorithm;
            public FlowAlgorithm secondaryAlgorithm;
            public FlowAlgorithmOptions algorithmOptions;

            /// <summary>
            /// Sixteen flows indexed directly by GetCombinationFlow and SetCombinationFlow; NaN
            /// marks an entry with no value.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public float[] combinationFlows;

            /// <summary>
            /// Three ratios for 2, 3 and 4 pumps, reached through pumpRatioOffset.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public float[] combinationRatios;

            /* Added in version 2 of Volucalc. */
            public ushort wellDataOffset;
            /// <summary>
            /// Each offset is the byte position of its sub-block from the start of the block, and a
            /// sub-block's size is the next offset minus its own, so an omitted sub-block has the
            /// same offset as the one after it.
            /// </summary>
            public ushort operationModesDataOffset;

            /* Added in version 3 of Volucalc and ML1 */
            public float wellDepth; /* in synthetic unit (can be cm or inches) */
            /// <summary>
            /// wellDepth and greenhouseGas use NaN for "not set", which WellDepth and
            /// GreenhouseGasPerkWh expose as null.
            /// </summary>
            public float greenhouseGas; /* in grams of CO2 / kWh. */

            /* Added in version 4 */
            public ushort volumeFormulasOffset;
            public ushort inputPipeOffset;
            /// <summary>
            /// After GetRawData this equals the total used size; LoadRawData reads a zero here as
            /// giving no input-pipe length.
            /// </summary>
            public ushort nextDataOffset;
            /// <summary>
            /// The reserved fields are written as zero on every GetRawData call.
            /// </summary>
            public ushort reserved1;
            public uint reserved2;
            public uint reserved3;
        }

        /// <summary>
        /// Twenty bytes per level with Pack = 1: two one-byte fields, two reserved bytes, the
        /// average and three measurements, with NaN for a missing value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct WellLevelDataBlock
        {
            public byte isRisingLevel; /* boolean */
            public byte levelNumber;
            public ushort reserved;

            public float average;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public float[] levels;
        }

        /// <summary>
        /// Twelve bytes shared by every well-data layout; inflowAboveLevel and levelCountOverride
        /// use the sentinel bytes declared below.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct WellDataBlockCommon
        {
            public float measurementA;
            public float measurementB;

            public byte geometryType;
            public byte inflowAboveLevel;
            public byte levelCountOverride;
            public byte measurementMode;
        }

        /// <summary>
        /// Common fields plus the computed geometry area: the 16-byte layout that GetRawData
        /// writes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct WellDataBlock /* V1 - V3 */
        {
            public WellDataBlockCommon common;
            public float geometryArea;
        }

        /// <summary>
        /// Follows the 12 common bytes in the 128-byte layout: four volumes (16 bytes) plus five
        /// 20-byte levels make 116, and 12 + 116 = 128.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct WellDataBlock_V1Extra
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public float[] volumes;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public WellLevelDataBlock[] levels;
        }

        /// <summary>
        /// Maps a pump count to a combinationRatios index: 2 pumps give index 0 and 4 pumps index
        /// 2, while GetCombinationRatio answers counts below 2 with 1.0.
        /// </summary>
        private const int pumpRatioOffset = -2;
        /// <summary>
        /// Known main-block lengths of older stored layouts; LoadRawData accepts a shorter buffer
        /// without complaint only at one of these lengths.
        /// </summary>
        private const int version1Size = 20;
        /// <summary>
        /// Works out to 88 bytes; blocks up to this length get default combination ratios on load.
        /// </summary>
        private const int version2Size = version1Size + 12 + 56; /* well data size + operation modes size */
        private const int version3Size = 100;
        private const int version4Size = 128;

        /// <summary>
        /// Well sub-block lengths: 128 for the layout with old levels and volumes, 12 for the
        /// common fields alone, and 16 for common fields plus area, which is what GetRawData
        /// writes.
        /// </summary>
        private const int wellDimensionSize_V1 = 128;
        private const int wellDimensionCommonSize = 12;
        private const int wellDimensionSize_V2 = wellDimensionCommonSize; /* WellDataBlockCommon */
        private const int wellDimensionSize_V3 = wellDimensionCommonSize + 4; /* WellDataBlockCommon + 4 (area) */
        private const int wellDimensionCurrentSize = wellDimensionCommonSize + 4;

        /// <summary>
        /// 0xFF means no inflow level is known, and 0xFE means inflow above the top level, which
        /// maps to Int32.MaxValue in WellDimensionsData.
        /// </summary>
        private const byte inflowLevelUnknown = 0xFF;
        private const byte inflowLevelAboveTopLevel = 0xFE;

        /// <summary>
        /// 0xFF in levelCountOverride maps to a null LevelCountOverride and back.
        /// </summary>
        private const byte levelCountNotSpecified = 0xFF;

        private DataBlock data;
        /// <summary>
        /// False until TotalPumps is assigned or a block longer than version1Size is loaded,
        /// because that shortest layout has no pump count.
        /// </summary>
        private bool pumpCountSet = false;
        /// <summary>
        /// Null until loaded or first read through WellDimensions, which creates a default; the
        /// ShouldSave checks test this field, so a default never read is never written.
        /// </summary>
        private WellDimensionsData wellDimensions = null;
        private FlowAlgorithm defaultAlgorithm;
        /// <summary>
        /// True once MainAlgorithm changes through its setter or a block is loaded; while false,
        /// SetDefaultAlgorithm may still replace the main algorithm.
        /// </summary>
        private bool mainAlgorithmSet = false;

        public event EventHandler AlgorithmChanged;

        public VolucalcConfiguration()
        {
            this.data = new DataBlock();
            this.data.header.blockId = BLOCK_ID.Volucalc;
            // usedBlockSize starts at the bare DataBlock size, matching a block with no
            // sub-blocks.
            this.data.header.usedBlockSize = (ushort)Marshal.SizeOf(this.data);
            this.data.phaseCount = 3;
            this.data.moneySymbol = (byte)'$';
            this.data.powerFactorPercent = 90;
            this.data.costPerkWh = 0.10F;
            this.data.averageVoltage = 480.0F;
            // NaN marks these as not set, so WellDepth and GreenhouseGasPerkWh read null until
            // assigned.
            this.data.wellDepth = Single.NaN;
            this.data.greenhouseGas = Single.NaN;

            // Gives the arrays their 16 and 3 entries and default values; before this they are
            // null and the combination getters and setters could not index them.
            this.InitializeCombinationFlows();

            this.IsWyeVoltage = false;  /* Set a default */
        }
        public FlowAlgorithmOptions AlgorithmOptions
        {
            get
            {
                return this.data.algorithmOptions;
            }
            set
            {
                // AlgorithmChanged is raised only when the stored flags actually differ, so
                // assigning the same value is silent.
                FlowAlgorithmOptions oldValue = this.data.algorithmOptions;
                this.data.algorithmOptions = value;

                if (this.AlgorithmChanged != null && this.data.algorithmOptions != oldValue)
                {
                    this.AlgorithmChanged(this, EventArgs.Empty);
                }
            }
        }
        public double AverageDeltaVoltage
        {
            get
            {
                // Example with three phases: a stored wye voltage of 277 V times √3 gives about
                // 479.8 V delta; a stored delta voltage is returned unchanged.
                double deltaVoltage = this.AverageVoltage;

                if (this.IsWyeVoltage)
                {
                    /* In the database, we always use the delta voltage. If the stored voltage is the Wye voltage,
                       then we need to multiply by 1.73 in order to get the delta voltage. */
                    deltaVoltage *= this.WyeToDeltaMultiplier;
                }

                return deltaVoltage;
            }
        }
        public double AverageVoltage
        {
            get
            {
                return this.data.averageVoltage;
            }
            set
            {
                this.data.averageVoltage = (float)value;
            }
        }
        public double AverageWyeVoltage
        {
            get
            {
                // Example with three phases: 480 V delta divided by √3 gives about 277.1 V; a
                // stored wye value is returned unchanged. The divisor comes from
                // WyeToDeltaMultiplier and so depends on PhaseCount.
                double wyeVoltage = this.AverageVoltage;

                if (!this.IsWyeVoltage)
                {
                    /* For storage in the Volucalc configuration, we will have already stored the delta voltage. But if we
                       are talking about the wye voltage, we would have had to multiply the delta voltage by 1.73 in order
                       to get the wye voltage. Hence, dividing by 1.73 will transform the delta voltage into the wye voltage. */

                    wyeVoltage /= this.WyeToDeltaMultiplier;
                }

                return wyeVoltage;
            }
        }
        public double CostPerkWh
        {
            get
            {
                return this.data.costPerkWh;
            }
            set
            {
                this.data.costPerkWh = (float)value;
            }
        }
        public float GetCombinationFlow(uint combination)
        {
            // combination indexes the 16-entry array directly; an index of 16 or more throws
            // IndexOutOfRangeException.
            return this.data.combinationFlows[combination];
        }
        public float GetCombinationRatio(int pumps)
        {
            // Example: pumps = 3 passes this test and reads index 1, 0.677 by default; pumps = 1
            // returns 1.0.
            if (pumps < -pumpRatioOffset)
            {
                return 1.0F;
            }

            return this.data.combinationRatios[pumps + pumpRatioOffset];
        }
        public byte[] GetRawData()
        {
            // Gets a value only when well dimensions are saved, and that later decides whether
            // their bytes are appended.
            System.Nullable<WellDataBlock> wellData = new System.Nullable<WellDataBlock>();

            /* Prepare all sub-blocks. */
            this.data.header.usedBlockSize = (ushort)Marshal.SizeOf(this.data);
            // Sub-blocks start right after DataBlock; each offset below is the running total
            // before its sub-block is added, so a skipped sub-block gets zero length.
            this.data.wellDataOffset = (ushort)this.data.header.usedBlockSize;

            if (this.ShouldSaveWellDimensions())
            {
                wellData = CreateWellDataFrom(this.wellDimensions);
                // Marshal.SizeOf on the boxed value gives the 16-byte WellDataBlock size.
                ushort wellDataSize = (ushort)Marshal.SizeOf(wellData);
                this.data.header.usedBlockSize += wellDataSize;
            }

            // Example: with DataBlock size S, a 16-byte well block and no operating modes,
            // operationModesDataOffset and volumeFormulasOffset both become S + 16.
            this.data.operationModesDataOffset = this.data.header.usedBlockSize;

            byte[] opModes = null;

            // ShouldSaveOperationModes, ShouldSaveVolumeFormulas and
            // ShouldSaveInputPipeInformation all require ShouldSaveWellDimensions, so none of
            // these sub-blocks is written without well data.
            if (this.ShouldSaveOperationModes())
            {
                opModes = this.OperationMode.GetRawData();
                ushort opModesSize = (ushort)opModes.Length;
                this.data.header.usedBlockSize += opModesSize;
            }

            this.data.volumeFormulasOffset = this.data.header.usedBlockSize;

            byte[] volumeFormulas = null;

            if (this.ShouldSaveVolumeFormulas())
            {
                volumeFormulas = this.VolumeFormulas.GetRawData();
                ushort volumeFormulasSize = (ushort)volumeFormulas.Length;
                this.data.header.usedBlockSize += volumeFormulasSize;
            }

            this.data.inputPipeOffset = this.data.header.usedBlockSize;

            byte[] inputPipeInfo = null;

            if (this.ShouldSaveInputPipeInformation())
            {
                inputPipeInfo = this.InputPipeInfo.GetRawData();
                ushort inputPipeInfoSize = (ushort)inputPipeInfo.Length;
                this.data.header.usedBlockSize += inputPipeInfoSize;
            }

            // nextDataOffset ends equal to usedBlockSize, the full length; all sizes and offsets
            // are 16-bit values.
            this.data.nextDataOffset = this.data.header.usedBlockSize;

            this.data.reserved1 = 0;
            this.data.reserved2 = 0;
            this.data.reserved3 = 0;

            /* Perform raw serialization. */
            byte[] rawData = SerializationHelper.RawSerialize(this.data);

            // Equal lengths mean every optional sub-block was skipped.
            if (rawData.Length == this.data.header.usedBlockSize)
            {
                /* No other blocks are included. */
                return rawData;
            }

            /* Copy other blocks. */
            byte[] configurationData = new byte[this.data.header.usedBlockSize];

            // DataBlock is serialized only after every offset is set, so the copied header already
            // points at the sub-blocks appended below in the same order as their offsets.
            System.Array.Copy(rawData, configurationData, rawData.Length);

            // Tracks where the next sub-block goes; it advances by each appended length in step
            // with the offsets computed above.
            int cfgWriteOffset = rawData.Length;

            if (wellData != null)
            {
                byte[] rawWellData = SerializationHelper.RawSerialize(wellData.Value);
                System.Array.Copy(rawWellData, 0, configurationData, cfgWriteOffset, rawWellData.Length);
                cfgWriteOffset += rawWellData.Length;
            }

            if (opModes != null)
            {
                System.Array.Copy(opModes, 0, configurationData, cfgWriteOffset, opModes.Length);
                cfgWriteOffset += opModes.Length;
            }

            if (volumeFormulas != null)
            {
                System.Array.Copy(volumeFormulas, 0, configurationData, cfgWriteOffset, volumeFormulas.Length);
                cfgWriteOffset += volumeFormulas.Length;
            }

            if (inputPipeInfo != null)
            {
                System.Array.Copy(inputPipeInfo, 0, configurationData, cfgWriteOffset, inputPipeInfo.Length);
            }

            return configurationData;
        }
        public System.Nullable<double> GreenhouseGasPerkWh
        {
            get
            {
                // NaN is the stored "not set" value and is returned as null.
                if (!float.IsNaN(this.data.greenhouseGas))
                {
                    return this.data.greenhouseGas;
                }

                return null;
            }
            set
            {
                this.data.greenhouseGas = value.HasValue ? (float)value.Value : Single.NaN;
            }
        }
        public bool HasAlgorithmOption(FlowAlgorithmOptions testOption)
        {
            // Every bit of testOption must be set; a testOption of zero always returns true.
            return ((this.AlgorithmOptions & testOption) == testOption);
        }
        public InputPipeInfo InputPipeInfo
        {
            get;
            set;
        }
        public bool IsTotalPumpsSet
        {
            get
            {
                return this.pumpCountSet;
            }
        }
        public bool IsWyeVoltage
        {
            get
            {
                // Only the value 1 reads as wye; any other stored byte reads as delta.
                return (this.data.connectionType == 1);
            }
            set
            {
                this.data.connectionType = (byte)(value ? 1 : 0);
            }
        }
        public void LoadRawData(ConfigurationBlockHeader header, byte[] rawData, IDeviceConfigurationValidation validationCallback)
        {
            // myRawData is used only to decode DataBlock; sub-blocks are read from the caller's
            // rawData at their stored offsets.
            byte[] myRawData = rawData;

            int dataSize = Marshal.SizeOf(this.data);
            // Exact size is the current layout. A shorter buffer is accepted without complaint
            // only at one of the four older lengths but is zero-padded to full size either way, so
            // missing fields read as zero. A longer buffer is accepted because sub-blocks follow
            // the main block.
            bool knownSize = (rawData.Length == dataSize);

            if (!knownSize)
            {
                if (rawData.Length < dataSize)
                {
                    switch (rawData.Length)
                    {
                        case version1Size:
                        case version2Size:
                        case version3Size:
                        case version4Size:
                            knownSize = true;
                            break;
                    }

                    /* Copy raw data over to a clean data structure. */
                    myRawData = new byte[dataSize];
                    System.Array.Copy(rawData, myRawData, rawData.Length);
                }
                else
                {
                    knownSize = true;
                }
            }

            // An unexpected length is reported, but loading goes on with the padded data.
            if (!knownSize)
            {
                validationCallback.PreProcessInvalidDataLength(header.blockId, rawData.Length, null);
            }

            this.data = SerializationHelper.RawUnserialize<DataBlock>(myRawData);

            /* Relevant settings are not always set by the older versions of the algorithm. */
            this.OperationMode = null;
            // All three sub-block properties are cleared first, so nothing from an earlier load
            // survives when the new block lacks them.
            this.VolumeFormulas = null;
            this.InputPipeInfo = null;

            // These checks compare the header's usedBlockSize, not the buffer length, to decide
            // which fields the stored layout had. Assigning MainAlgorithm below goes through
            // SetMainAlgorithm and may raise AlgorithmChanged.
            if (header.usedBlockSize <= version1Size)
            {
                /* Setting the algorithm to pump curve is more proper here instead of relying to the actual
                 * algorithm definition that was previously set, if any. The only algorithms that were supported back then
                 * were pump curve and volocity/pipe area.
                 */
                this.MainAlgorithm = FlowAlgorithm.PumpCurves;

                /* Version 1 does not store all the combination flows (to be fixed by version 2). */
                this.data.combinationFlows = this.CreateDefaultFlows();
                this.pumpCountSet = false;
            }
            else
            {
                /* Can guarantee that only version 1 lack pump count. */
                this.pumpCountSet = true;
            }

            /* Since this block DID store the main algorithm, we can set the algorithm status as set. */
            this.mainAlgorithmSet = true;

            // Blocks no longer than 88 bytes had no ratio array, so the zero-padded values are
            // replaced by the defaults 0.75, 0.677 and 0.625.
            if (header.usedBlockSize <= version2Size)
            {
                this.data.combinationRatios = this.CreateDefaultRatios();
            }

            // Example: wellDataOffset 128 and operationModesDataOffset 144 give 16; in a padded
            // short block both are zero and the size is 0.
            int wellDataSize = this.data.operationModesDataOffset - this.data.wellDataOffset;

            /* Compute size for whatever we read as "operating modes". */
            int readOpModesSize = (this.data.volumeFormulasOffset == 0) ? 0 : (this.data.volumeFormulasOffset - this.data.operationModesDataOffset);

            /* Compute size for whatever we read as "volume formula". */
            int readVolumeFormulasSize = (this.data.inputPipeOffset == 0) ? 0 : (this.data.inputPipeOffset - this.data.volumeFormulasOffset);

            /* Due to data offset changes over time, we need to compute the final data length of the input pipe information block. */
            bool inputPipeBlockIsLast = true;
            // Stays 0 when nextDataOffset is zero, so InputPipeInfo is then left null.
            int readInputPipeSize = 0;

            if (this.data.nextDataOffset != 0)
            {
                /* We are NOT at the end of the configuration block. This means we have more than the last
                 * block and the algorithm calculation can be performed. */
                inputPipeBlockIsLast = false;
                readInputPipeSize = this.data.nextDataOffset - this.data.inputPipeOffset;
            }

            // Blocks up to 100 bytes held neither field, and padding would read them as 0, so both
            // become NaN.
            if (header.usedBlockSize <= version3Size)
            {
                this.data.wellDepth = Single.NaN;
                this.data.greenhouseGas = Single.NaN;
            }
            else
            {
                /* Older software may have left the well depth and greenhouse gas values at zero. */
                bool detectedOlderGenerationConfiguration =
                    /* Each block must be of a known size. */
                    (header.usedBlockSize == (version4Size + wellDataSize)) &&  /* only the well data follows */
                        (this.data.volumeFormulasOffset == 0) && /* no volume formulas */
                            ((this.data.wellDataOffset == 0) || (this.data.wellDataOffset == version4Size)) &&
                            ((wellDataSize == 0) || (wellDataSize == wellDimensionSize_V1)); /* old well data block. */

                // Example: usedBlockSize 256 with wellDataOffset 128, a 128-byte well block and
                // volumeFormulasOffset 0 matches, and its zeros are taken as not set. Otherwise a
                // zero is reported through PreProcessInvalidDataValue and kept as loaded.
                if (detectedOlderGenerationConfiguration)
                {
                    if (this.data.wellDepth == 0.0F)
                    {
                        this.data.wellDepth = Single.NaN;
                    }

                    if (this.data.greenhouseGas == 0.0F)
                    {
                        this.data.greenhouseGas = Single.NaN;
                    }
                }
                else
                {
                    if (this.data.wellDepth == 0.0F)
                    {
                        validationCallback.PreProcessInvalidDataValue(header.blockId, 104);
                    }

                    if (this.data.greenhouseGas == 0.0F)
                    {
                        validationCallback.PreProcessInvalidDataValue(header.blockId, 108);
                    }
                }
            }

            /* We are able to load the version 1 levels only if:
             * - we are at the end of the configuration block, AND
             * - operation modes are not present.
             */
            bool canLoadOldLevelsOrVolumes =
                (inputPipeBlockIsLast) && (readOpModesSize == 0);

            /* Load up the dimension data */
            this.LoadWellDimensions(header, rawData, wellDataSize, canLoadOldLevelsOrVolumes, inputPipeBlockIsLast, validationCallback);

            // A sub-block is built only for a positive size; a zero or negative difference between
            // offsets leaves the property null.
            if (readOpModesSize > 0)
            {
                this.OperationMode = LiftStationOperatingMode.CreateFromRawData(rawData, this.data.operationModesDataOffset, readOpModesSize, validationCallback);
            }

            if (readVolumeFormulasSize > 0)
            {
                this.VolumeFormulas = VolumeFormulaEntries.CreateFromRawData(rawData, this.data.volumeFormulasOffset, readVolumeFormulasSize, validationCallback);
            }

            if (readInputPipeSize > 0)
            {
                // CreateFromRawData also receives the byte position of the inputPipeOffset field
                // within DataBlock, found through UtilityFunctions.OffsetOf.
                this.InputPipeInfo = InputPipeInfo.CreateFromRawData(
                    rawData,
                    this.data.inputPipeOffset,
                    readInputPipeSize,
                    UtilityFunctions.OffsetOf<DataBlock, ushort>(this.data, x => x.inputPipeOffset),
                    validationCallback);
            }
        }
        /// <summary>
        /// Chooses a decoding from wellDataSize: 0 creates nothing; 12 reads the common fields; 128
        /// reads the common fields and, when canLoadOldLevelsOrVolumes, the old levels and volumes;
        /// 16 or more reads a WellDataBlock. canHaveWellDimensions_V1 receives LoadRawData's
        /// inputPipeBlockIsLast. Sizes that are not recognised are reported to
        /// PreProcessInvalidDataLength, and sizes from 1 to 11 or 13 to 15 also leave
        /// wellDimensions null.
        /// </summary>
        private void LoadWellDimensions(
            ConfigurationBlockHeader header,
            byte[] rawData,
            int wellDataSize,
            bool canLoadOldLevelsOrVolumes,
            bool canHaveWellDimensions_V1,
            IDeviceConfigurationValidation validationCallback)
        {
            bool loaded = false;
            bool handleCommonBlocks = false;
            bool handleV1Block = false;
            bool doResizeArea = false;

            // Reset first, so a load without usable well data falls back to the default that
            // WellDimensions builds on first read.
            this.wellDimensions = null;

            /* Check if we can even try... */
            switch (wellDataSize)
            {
                case 0: /* Version 1 with extra defaults. */
                    loaded = true;
                    break;

                case wellDimensionSize_V1: /* 128 bytes. Original Volucalc, Volucalc version 2 with extra defaults. */
                    loaded = canHaveWellDimensions_V1;
                    handleCommonBlocks = true;
                    handleV1Block = canLoadOldLevelsOrVolumes;
                    break;

                case wellDimensionSize_V2: /* 12 bytes. Volucalc version 3. */
                    loaded = true;
                    handleCommonBlocks = true;
                    break;

                case wellDimensionSize_V3: /* 16 bytes. Volucalc version 4. */
                    loaded = true;
                    doResizeArea = true;
                    break;

                default:
                    // Sizes above 16 other than 128 are still decoded, but because loaded stays
                    // false they are also reported.
                    if (wellDataSize >= wellDimensionSize_V3)
                    {
                        /* Resize. If it was bigger than anticipated, we'd be smarter on trying
                         * to resize. Otherwise, just relay that it changed to the callback. */
                        doResizeArea = true;
                    }
                    break;
            }

            if (!loaded)
            {
                // The callback receives the size and the byte position of wellDataOffset within
                // DataBlock.
                int offsetToWellDataSize = UtilityFunctions.OffsetOf<DataBlock, ushort>(this.data, x => x.wellDataOffset);
                validationCallback.PreProcessInvalidDataLength(header.blockId, wellDataSize, offsetToWellDataSize);
            }

            if (handleCommonBlocks)
            {
                /* Version 2 lacks the well geometry information. */
                WellDataBlockCommon commonData = SerializationHelper.RawUnserializeAtOffset<WellDataBlockCommon>(rawData, this.data.wellDataOffset);
                // PumpCount comes from totalPumps, which was already decoded from the main block.
                this.wellDimensions = CreateWellDimensionsDataFrom(ref commonData);
                this.wellDimensions.PumpCount = this.TotalPumps;
            }
            else if (doResizeArea)
            {
                /* 16+ bytes. We will use the last 16 bytes, treat it as the WellDataBlock, then
                 * fire up a callback if size wasn't expected to indicate what to do. */
                int dataReadSize;
                WellDataBlock wellDataDataBlock =
                    SerializationHelper.RawUnserializeAtOffsetExpandWithZeroes<WellDataBlock>(
                        rawData,
                        this.data.wellDataOffset,
                        wellDataSize,
                        out dataReadSize);

                // Only the common part becomes WellDimensionsData; the stored geometry area is not
                // read back, since GetRawData recomputes it with ComputeGeometryArea.
                this.wellDimensions = CreateWellDimensionsDataFrom(ref wellDataDataBlock, wellDataSize, validationCallback);
                this.wellDimensions.PumpCount = this.TotalPumps;
            }

            if (handleV1Block)
            {
                // wellDimensions is non-null here, because handleV1Block is set only together with
                // handleCommonBlocks.
                this.LoadV1LevelsAndVolumes(rawData, wellDataSize, this.wellDimensions, validationCallback);
            }
        }
        public FlowAlgorithm MainAlgorithm
        {
            get
            {
                return this.data.mainAlgorithm;
            }
            set
            {
                // Marks the algorithm as explicitly chosen when the value changes, so
                // SetDefaultAlgorithm without force no longer replaces it.
                this.SetMainAlgorithm(value, true);
            }
        }
        public char MoneySymbol
        {
            get
            {
                // Stored as one code-page-1252 byte; 0 means no symbol and reads back as '\0'.
                if (this.data.moneySymbol != 0)
                {
                    Encoding encoding = Encoding.GetEncoding(1252);
                    byte[] toConvert = new byte[] { this.data.moneySymbol };
                    string decoded = encoding.GetString(toConvert);

                    if (!string.IsNullOrEmpty(decoded))
                    {
                        return decoded[0];
                    }
                }

                return '\0';
            }
            set
            {
                // Cleared first, so '\0' or a character that encodes to no bytes stores 0.
                this.data.moneySymbol = 0;

                if (value != 0)
                {
                    byte[] encoded = Encoding.GetEncoding(1252).GetBytes(new char[] { value });

                    if (encoded.Length > 0)
                    {
                        this.data.moneySymbol = encoded[0];
                    }
                }
            }
        }
        public LiftStationOperatingMode OperationMode
        {
            get;
            set;
        }
        public int PhaseCount
        {
            get
            {
                return this.data.phaseCount;
            }
            set
            {
                // Kept in one byte; WyeToDeltaMultiplier gives a nonzero result only for 1 to 3
                // phases.
                this.data.phaseCount = (byte)value;
            }
        }
        /// <summary>
        /// Property representing the power factor on a scale from 0 to 1.
        /// </summary>
        public double PowerFactor
        {
            get
            {
                // Example: a stored 90 reads as 0.9, and assigning 0.85 stores 85.
                return (this.data.powerFactorPercent * 0.01);
            }
            set
            {
                this.data.powerFactorPercent = (float)(100.0 * value);
            }
        }
        public FlowAlgorithm SecondaryAlgorithm
        {
            get
            {
                return this.data.secondaryAlgorithm;
            }
            set
            {
                // AlgorithmChanged is raised only when the value really changes.
                FlowAlgorithm oldValue = this.data.secondaryAlgorithm;
                this.data.secondaryAlgorithm = value;

                if (this.AlgorithmChanged != null && this.data.secondaryAlgorithm != oldValue)
                {
                    this.AlgorithmChanged(this, EventArgs.Empty);
                }
            }
        }
        public void SetCombinationFlow(uint combination, float ratio)
        {
            // The value passed as ratio is written into combinationFlows, with the same 16-entry
            // indexing as GetCombinationFlow.
            this.data.combinationFlows[combination] = ratio;
        }
        public void SetCombinationRatio(int pumps, float ratio)
        {
            // pumps must be 2 to 4, mapping to indexes 0 to 2; unlike GetCombinationRatio, this
            // method has no fallback below 2.
            this.data.combinationRatios[pumps + pumpRatioOffset] = ratio;
        }
        public void SetDefaultAlgorithm(FlowAlgorithm algorithm, bool force)
        {
            // force clears the "explicitly set" mark. While that mark is false the default is
            // applied with updateAlgorithmSet false, so a later load or MainAlgorithm assignment
            // still takes precedence, and later defaults can still replace this one.
            if (force)
            {
                this.mainAlgorithmSet = false;
            }

            if (!this.mainAlgorithmSet)
            {
                this.SetMainAlgorithm(algorithm, false);
            }

            this.defaultAlgorithm = algorithm;
        }
        public int TotalPumps
        {
            get
            {
                return this.data.totalPumps;
            }
            set
            {
                // Also marks the count as set and pushes it into any existing well dimensions so
                // both stay in step; ShouldSaveWellDimensions requires a count above zero.
                this.data.totalPumps = (byte)value;
                this.pumpCountSet = true;

                if (this.wellDimensions != null)
                {
                    this.wellDimensions.PumpCount = value;
                }
            }
        }
        public VolumeFormulaEntries VolumeFormulas
        {
            get;
            set;
        }
        public System.Nullable<double> WellDepth
        {
            get
            {
                if (!float.IsNaN(this.data.wellDepth))
                {
                    return this.data.wellDepth;
                }

                return null;
            }
            set
            {
                // null is stored as NaN, the same "not set" marker the constructor and LoadRawData
                // use.
                this.data.wellDepth = value.HasValue ? (float)value.Value : Single.NaN;
            }
        }
        public WellDimensionsData WellDimensions
        {
            get
            {
                // Reading this property creates and keeps a default on first access: rectangle
                // geometry, five levels numbered 1 to 5 with only level 1 not rising, and four
                // empty volumes. Code that must not create one reads the field instead.
                if (this.wellDimensions == null)
                {
                    this.wellDimensions = new WellDimensionsData
                    {
                        AllowsInflowPositionAndLevelCountOverride = false,
                        Geometry = WellGeometryType.Rectangle,
                        InflowAboveLevel = null,
                        Levels = new Levels[5],
                        MeasurementMode = LevelMeasurementMode.TotalFromBottom,
                        PumpCount = this.TotalPumps,
                        Volumes = new Double?[4]
                    };

                    for (int i = 0; i != this.wellDimensions.Levels.Length; ++i)
                    {
                        this.wellDimensions.Levels[i] = new Levels(i + 1, (i != 0));
                    }
                }

                return this.wellDimensions;
            }
            set
            {
                // Assigning null is allowed; the next read then builds a fresh default.
                if (!object.ReferenceEquals(value, this.wellDimensions))
                {
                    this.wellDimensions = value;
                }
            }
        }
        
        /// <summary>
        /// Resets a level record so every value reads back as missing: NaN average and
        /// measurements, level number 0, not rising.
        /// </summary>
        private static void ClearLevel(ref WellLevelDataBlock wellLevelData)
        {
            wellLevelData.average = Single.NaN;
            wellLevelData.isRisingLevel = 0;
            wellLevelData.levelNumber = 0;
            wellLevelData.levels = new float[3];
            for (int i = 0; i != wellLevelData.levels.Length; ++i)
            {
                wellLevelData.levels[i] = Single.NaN;
            }
        }
        /// <summary>
        /// Sixteen NaN entries, the "not set" value for each combination flow.
        /// </summary>
        private float[] CreateDefaultFlows()
        {
            /* MAX_TOTAL_PUMPS ^ MAX_SUBSET_PUMPS */
            int defaultElements = 16;
            float[] result = new float[defaultElements];

            for (int i = 0; i != defaultElements; ++i)
            {
                result[i] = Single.NaN;
            }

            return result;
        }
        private float[] CreateDefaultRatios()
        {
            // Defaults for 2, 3 and 4 pumps, used by the constructor and for loaded blocks too
            // short to hold ratios.
            return new float[] { .75F, .677F, 0.625F };
        }
        /// <summary>
        /// NaN measurements leave the matching entry null, so only stored values appear.
        /// </summary>
        private static Levels CreateLevelFrom(ref WellLevelDataBlock wellLevelData)
        {
            Levels result = new Levels(wellLevelData.levelNumber, (wellLevelData.isRisingLevel != 0));

            result.Measurement = new double?[3];

            for (int i = 0; i != result.Measurement.Length; ++i)
            {
                if (!Single.IsNaN(wellLevelData.levels[i]))
                {
                    result.Measurement[i] = wellLevelData.levels[i];
                }
            }

            return result;
        }
        /// <summary>
        /// Reverses CreateWellDimensionsDataFrom for the common fields: an inflow of Int32.MaxValue
        /// becomes 0xFE, null becomes 0xFF, other levels are cast to a byte, and a null level-count
        /// override becomes 0xFF. Missing measurements and area become NaN through ToFloatOrNaN.
        /// </summary>
        private static WellDataBlock CreateWellDataFrom(WellDimensionsData dimensions)
        {
            WellDataBlock result = new WellDataBlock();

            result.common.geometryType = (byte)dimensions.Geometry;
            if (dimensions.InflowAboveLevel != null)
            {
                result.common.inflowAboveLevel =
                    (dimensions.InflowAboveLevel == Int32.MaxValue)
                        ? inflowLevelAboveTopLevel
                        : (byte)dimensions.InflowAboveLevel;
            }
            else
            {
                result.common.inflowAboveLevel = inflowLevelUnknown;
            }

            result.common.levelCountOverride = (dimensions.LevelCountOverride == null) ? levelCountNotSpecified : (byte)dimensions.LevelCountOverride;

            result.common.measurementA = SerializationHelper.ToFloatOrNaN(dimensions.DimensionMeasurementA);
            result.common.measurementB = SerializationHelper.ToFloatOrNaN(dimensions.DimensionMeasurementB);
            result.common.measurementMode = (byte)dimensions.MeasurementMode;
            result.geometryArea = SerializationHelper.ToFloatOrNaN(dimensions.ComputeGeometryArea());

            return result;
        }
        private static WellDimensionsData CreateWellDimensionsDataFrom(ref WellDataBlockCommon data)
        {
            WellDimensionsData dimensions = new WellDimensionsData();

            dimensions.Geometry = (WellGeometryType)data.geometryType;

            // Example: 0xFE reads as Int32.MaxValue, 0xFF as null and 3 as 3.
            switch (data.inflowAboveLevel)
            {
                case inflowLevelAboveTopLevel:
                    dimensions.InflowAboveLevel = Int32.MaxValue;
                    break;

                case inflowLevelUnknown:
                    dimensions.InflowAboveLevel = null;
                    break;

                default:
                    dimensions.InflowAboveLevel = (int)data.inflowAboveLevel;
                    break;
            }

            if (data.levelCountOverride != levelCountNotSpecified)
            {
                dimensions.LevelCountOverride = (int)data.levelCountOverride;
            }
            else
            {
                dimensions.LevelCountOverride = null;
            }

            dimensions.DimensionMeasurementA = SerializationHelper.ToDoubleOrNull(data.measurementA);
            dimensions.DimensionMeasurementB = SerializationHelper.ToDoubleOrNull(data.measurementB);
            dimensions.MeasurementMode = (LevelMeasurementMode)data.measurementMode;

            return dimensions;
        }
        /// <summary>
        /// Builds the result from data.common alone, so the area and the extra parameters do not
        /// affect it.
        /// </summary>
        private static WellDimensionsData CreateWellDimensionsDataFrom(ref WellDataBlock data, int dataSize, IDeviceConfigurationValidation validationCallback)
        {
            return CreateWellDimensionsDataFrom(ref data.common);
        }
        private void InitializeCombinationFlows()
        {
            this.data.combinationFlows = this.CreateDefaultFlows();
            this.data.combinationRatios = this.CreateDefaultRatios();
        }
        /// <summary>
        /// Turns a Levels object into its 20-byte record: a missing average or measurement becomes
        /// NaN, and only the first three measurements are kept, padded with NaN when there are
        /// fewer.
        /// </summary>
        private static void InitializeLevel(Levels level, ref WellLevelDataBlock wellLevelData)
        {
            double? average = level.ComputeAverageLevel();

            wellLevelData.average = average.HasValue ? (float)average.Value : Single.NaN;
            wellLevelData.isRisingLevel = (byte)(level.IsRisingLevel ? 1 : 0);
            wellLevelData.levelNumber = (byte)level.LevelNumber;
            wellLevelData.reserved = 0;

            wellLevelData.levels = new float[3];
            for (int i = 0; i != wellLevelData.levels.Length; ++i)
            {
                double? measurement = null;
                if (i < level.Measurement.Length)
                {
                    measurement = level.Measurement[i];
                }

                wellLevelData.levels[i] = measurement.HasValue ? (float)measurement.Value : Single.NaN;
            }
        }
        private void LoadV1LevelsAndVolumes(byte[] rawData, int wellDataSize, WellDimensionsData wellDimensions, IDeviceConfigurationValidation validationCallback)
        {
            // The old layout puts volumes and levels right after the 12 common bytes, so this
            // reads bytes 12 to 127 of the 128-byte well block.
            int v1WellDimensionsOffset = this.data.wellDataOffset + wellDimensionCommonSize;
            WellDataBlock_V1Extra data = SerializationHelper.RawUnserializeAtOffset<WellDataBlock_V1Extra>(rawData, v1WellDimensionsOffset);

            wellDimensions.Levels = new Levels[5];
            for (int i = 0; i != wellDimensions.Levels.Length; ++i)
            {
                wellDimensions.Levels[i] = CreateLevelFrom(ref data.levels[i]);
            }

            wellDimensions.Volumes = new Double?[4];
            for (int i = 0; i != wellDimensions.Volumes.Length; ++i)
            {
                // NaN volumes stay null.
                if (!Single.IsNaN(data.volumes[i]))
                {
                    wellDimensions.Volumes[i] = data.volumes[i];
                }
            }
        }
        /// <summary>
        /// Stores the value; mainAlgorithmSet is updated and AlgorithmChanged raised only on a real
        /// change. updateAlgorithmSet false lets a default apply without counting as an explicit
        /// choice.
        /// </summary>
        private void SetMainAlgorithm(FlowAlgorithm value, bool updateAlgorithmSet)
        {
            FlowAlgorithm oldValue = this.data.mainAlgorithm;
            this.data.mainAlgorithm = value;

            if (this.data.mainAlgorithm != oldValue)
            {
                if (updateAlgorithmSet)
                {
                    this.mainAlgorithmSet = true;
                }

                if (this.AlgorithmChanged != null)
                {
                    this.AlgorithmChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Needs saved well dimensions, an InputPipeInfo, and a VolumeMethod whose underlying byte
        /// is nonzero.
        /// </summary>
        private bool ShouldSaveInputPipeInformation()
        {
            /* Requires an input pipe method starting in Volucalc v4. */
            return this.ShouldSaveWellDimensions() &&
                (this.InputPipeInfo != null) &&
                    ((byte)this.InputPipeInfo.VolumeMethod != 0);
        }
        /// <summary>
        /// Operating modes are written only with saved well dimensions, a mode marked ShouldSave
        /// with at least one entry, and a volumetric main algorithm, even when the setting below
        /// would save dimensions for other algorithms.
        /// </summary>
        private bool ShouldSaveOperationModes()
        {
            bool shouldSave = false;

            if (this.ShouldSaveWellDimensions())
            {
                if (this.OperationMode != null && this.OperationMode.ShouldSave && this.OperationMode.Entries.Count > 0)
                {
                    switch (this.MainAlgorithm)
                    {
                        case FlowAlgorithm.Volumetric:
                        case FlowAlgorithm.VolumetricWithLevel:
                            shouldSave = true;
                            break;
                    }
                }
            }

            return shouldSave;
        }
        private bool ShouldSaveVolumeFormulas()
        {
            bool shouldSave = this.ShouldSaveWellDimensions();

            if (shouldSave)
            {
                // Reads the property, but wellDimensions is already known to be non-null here, so
                // no default is created.
                if (this.WellDimensions.Geometry == WellGeometryType.Formulas)
                {
                    shouldSave = (this.VolumeFormulas != null) && (this.VolumeFormulas.Entries.Count > 0);
                }
                else
                {
                    shouldSave = false;
                }
            }

            return shouldSave;
        }
        /// <summary>
        /// Requires existing, enabled dimensions and at least one pump. Then
        /// ConfiguratorSettings.Default.ConfigureWellDimensionsForMermaid saves them for any
        /// algorithm; without that setting, only the two volumetric algorithms qualify.
        /// </summary>
        private bool ShouldSaveWellDimensions()
        {
            bool shouldSave = false;

            if (this.wellDimensions != null && this.TotalPumps > 0 && this.wellDimensions.Enabled)
            {
                if (ConfiguratorSettings.Default.ConfigureWellDimensionsForMermaid)
                {
                    shouldSave = true;
                }
                else
                {
                    /* Follow the old logic and only save well dimensions if the algorithm
                     * is set to a volumetric one. Otherwise, the device
                     * will begin to ask for the well dimensions, even though
                     * it was unused by the algorithm. */
                    switch (this.MainAlgorithm)
                    {
                        case FlowAlgorithm.Volumetric:
                        case FlowAlgorithm.VolumetricWithLevel:
                            shouldSave = true;
                            break;
                    }
                }
            }

            return shouldSave;
        }
        private double WyeToDeltaMultiplier
        {
            get
            {
                // Three phases use √3 (about 1.732), one and two phases use 1 and 2, and any other
                // count gives 0.
                switch (this.PhaseCount)
                {
                    case 0: return 0.0;
                    case 1: return 1.0;
                    case 2: return 2.0;
                    case 3: return Math.Sqrt(3);
                }

                return 0.0;
            }
        }
    }
}
