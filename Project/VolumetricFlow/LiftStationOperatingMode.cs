using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;

using BriraRa.Common.Units;
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Configuration;
using BriraRa.Project.LiftStation;

namespace BriraRa.Project.VolumetricFlow {
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class LiftStationOperatingMode : ICloneable {

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct SectionHeaderData {
            public LiftStationOperatingModeId id;
            public byte headerSize;
            public byte itemCount;
            public byte itemSize;
            public LevelMeasurementMode measurementMode;
            public MeasureType measureType;
            public sbyte lastPumpCount;
            public byte reserved;
            public float lastGeometryArea;
            public float lastWellDepth;
        }

        private const double areaForSavedVolumes = 1.0; // m^2

        // note: the sectionHeaderData structure defined in the
        // platform is 12 bytes long. Some fields have changed life cycle:
        // headerSize, itemCount, itemSize indicates where the table entries are and what is their size.
        // Because we add measurementMode and measureType, we need to have the table entries
        // starts after them. so that means headerSize = 16 (in version 1 of the project object,
        // there is no entries in this section so the header size is not important)
        // we must also save the entries with
        // a size of 12 bytes for backward compatibility with the platform

        private const byte version1HeaderSize = 16;
        private const byte currentVersionHeaderSize = 16;
        private SectionHeaderData sectionHeaderData;

        // this value indicates that pumpCount is unknown
        private const sbyte unknownPumpCountValue = -1;

        public LiftStationOperatingMode() {

            int rSize = Marshal.SizeOf(typeof(SectionHeaderData));

            sectionHeaderData = new SectionHeaderData() {
                headerSize = (byte)rSize,
                itemSize = OperatingModeEntry.currentVersionDataSize,
                lastGeometryArea = float.NaN,
                lastPumpCount = unknownPumpCountValue,
                lastWellDepth = float.NaN,
                measurementMode = LevelMeasurementMode.TotalFromBottom,
                measureType = MeasureType.Length
            };

            this.DataMeasurementMode = sectionHeaderData.measurementMode;
            this.DataMeasureType = sectionHeaderData.measureType;

            this.ShouldSave = true;
        }

       

        private LiftStationOperatingMode(LiftStationOperatingMode other) {

            this.sectionHeaderData = other.sectionHeaderData;

            this.DataMeasurementMode = other.DataMeasurementMode;
            this.DataMeasureType = other.DataMeasureType;

            this.Entries = new List<OperatingModeEntry>(other.Entries.Count);
            foreach (var item in other.Entries) {
                this.Entries.Add(item.Clone());
            }

            this.Id = other.Id;

            this.LastGeometryArea = other.LastGeometryArea;
            this.LastPumpCount = other.LastPumpCount;
            this.LastWellDepth = other.LastWellDepth;
            
            this.ShouldSave = other.ShouldSave;
        }

        public LiftStationOperatingMode Clone() {
            return new LiftStationOperatingMode(this);
        }

       

        internal static LiftStationOperatingMode CreateFromRawData(byte[] rawData, ushort offset, int dataSize, IDeviceConfigurationValidation validationCallback) {

            var result = new LiftStationOperatingMode {
                
                //
                // by default, the data are in meter and well data measurement
                //

                DataMeasurementMode = LevelMeasurementMode.TotalFromBottom,
                DataMeasureType = MeasureType.Length,
            };

            int deserializeSize;

            result.sectionHeaderData = SerializationHelper.RawUnserializeAtOffsetExpandWithZeroes<SectionHeaderData>(
                                                                rawData, offset, dataSize, out deserializeSize);

            if (result.sectionHeaderData.headerSize != currentVersionHeaderSize) {
                validationCallback.PreProcessInvalidDataLength(BLOCK_ID.Volucalc, result.sectionHeaderData.headerSize, offset);
            }

            byte itemCount = result.sectionHeaderData.itemCount;
            byte itemSize = result.sectionHeaderData.itemSize;
            
            result.Entries = new List<OperatingModeEntry>(itemCount);
            int pos = offset + result.sectionHeaderData.headerSize;
            for (int i = 0; i < itemCount; i++) {
                var item = OperatingModeEntry.CreateFromRawData(rawData, pos, itemSize, validationCallback);
                result.Entries.Add(item);
                pos += itemSize;
            }

            //
            // the gives object is in the file's measurement mode, and file's measure type
            // we convert it now for the user (with a regeneration if necessary)
            //

            if (result.DataMeasurementMode != result.UserMeasurementMode || result.DataMeasureType != result.UserMeasureType) {
                //
                // Save the fact the LastWellDepth  "HasValue"
                // because we need it to prevent
                // TotalHeight = 0 and TotalHeigthWithoutFootValve = 0
                // in case of valve installed in negative position
                //
                var hasValue = result.LastWellDepth.HasValue;

                result = OperatingModeFactory.AdjustMeasures(
                                        result, 
                                        result.UserMeasurementMode, 
                                        result.UserMeasureType,
                                        result.LastWellDepth ?? 0.0,
                                        result.LastGeometryArea ?? 1.0);

                // Restore the state of LastWellDepth  "HasValue"
                if(!hasValue)
                    result.LastWellDepth = null;
            }

            return result;
        }

      

        public LevelMeasurementMode DataMeasurementMode { get; set; }

        public MeasureType DataMeasureType { get; set; }

        public List<OperatingModeEntry> Entries { get; set; }

        /// <summary>
        /// get an array of bytes containing the serialized form of this object.
        /// The semantic of project file says that the measure fields will be saved in the format
        /// described by DataMeasurementMode and DataMeasureType properties.
        /// So if we are currently using a different format, we must convert values
        /// to comply with these properties
        /// </summary>
        /// <returns></returns>
        public byte[] GetRawData() {
            LiftStationOperatingMode useForSaving;

            // check if values currently in memory use a format describe
            // by DataMeasurementMode and DataMeasureType properties

            if (this.DataMeasurementMode != LevelMeasurementMode.TotalFromBottom ||
                this.DataMeasureType != MeasureType.Length) {
                
                // user values are using a different format than file ones ...
                // convert all measures ...

                useForSaving = OperatingModeFactory.AdjustMeasures(
                    
                                        this,
                                        LevelMeasurementMode.TotalFromBottom,
                                        MeasureType.Length,
                                        this.LastWellDepth??0.0,
                                        this.LastGeometryArea??1.0);

                //
                // The call to AdjustMeasures() set LastWellDepth and LastGeometryArea
                // with values update for user's measurement Mode
                // (Total From Bottom and U_M2 for Lift Station)
                //
                // We must pass this value we had when calling GetRawData()
                // otherwise we could recompute TotalHeight single User get hardware's setting
                // when plugging the device.
                //

                // Save the fact the LastWellDepth  "HasValue"
                // because we need it to prevent
                // TotalHeight = 0 and TotalHeigthWithoutFootValve = 0
                // in case of valve installed in negative position
                //
                if(!this.LastWellDepth.HasValue) {
                    useForSaving.LastWellDepth = null;
                }
            } else {

                // we are currently using the data format described by DataMeasurementMode and DataMeasureType
                // we can save the data as they exists into memory
                useForSaving = this;
            }

            //
            // Save the users' measurements mode and measure type to their target measurements mode and measure type :
            //
            useForSaving.UserMeasurementMode = DataMeasurementMode;

            useForSaving.UserMeasureType = DataMeasureType;

            return useForSaving.DoGetRawData();
        }

        public LiftStationOperatingModeId Id {
            get {
                return sectionHeaderData.id;
            }

            set {
                sectionHeaderData.id = value;
            }
        }

        public double? LastGeometryArea {
            get {
                return SerializationHelper.ToDoubleOrNull(sectionHeaderData.lastGeometryArea);

            }

            set {
                sectionHeaderData.lastGeometryArea = SerializationHelper.ToFloatOrNaN(value);
            }
        }

        public int? LastPumpCount {
            get {
                if (sectionHeaderData.lastPumpCount != unknownPumpCountValue) {
                    return (int)sectionHeaderData.lastPumpCount;
                }
                return null;
            }
            set {
                sectionHeaderData.lastPumpCount = value.HasValue ? (sbyte)value.Value : unknownPumpCountValue;
            }
        }

        public double? LastWellDepth {
            get {
                return SerializationHelper.ToDoubleOrNull(sectionHeaderData.lastWellDepth);
            }

            set {
                sectionHeaderData.lastWellDepth = SerializationHelper.ToFloatOrNaN(value);
            }
        }

        /// <summary>
        /// This flag is used to indicates if the operating mode object should be saved
        /// (sent to the project file) when a project is saved.
        /// </summary>
        public bool ShouldSave { get; set; }

        
        /// <summary>
        /// The measurements mode the user choose to use. This is the value he want to obtain
        /// </summary>
        public LevelMeasurementMode UserMeasurementMode {
            get {
                return sectionHeaderData.measurementMode;
            }
            set {
                sectionHeaderData.measurementMode = value;
            }
        }

        /// <summary>
        /// The measure type the user choose to use. This is the value he want to obtain
        /// </summary>
        public MeasureType UserMeasureType {
            get {
                return sectionHeaderData.measureType;
            }
            set {
                sectionHeaderData.measureType = value;
            }
        }

        #region ICloneable Members

        object ICloneable.Clone() {
            return Clone();
        }

        #endregion



        private byte[] DoGetRawData() {

            this.sectionHeaderData.itemCount = (byte)this.Entries.Count;
            this.sectionHeaderData.itemSize = OperatingModeEntry.currentVersionDataSize;

            byte[] rawData = new byte[Marshal.SizeOf(this.sectionHeaderData) +
                                        this.sectionHeaderData.itemCount * this.sectionHeaderData.itemSize];

            byte[] sectionRawData = SerializationHelper.RawSerialize(this.sectionHeaderData);

            Array.Copy(sectionRawData, rawData, sectionRawData.Length );

            int offset = sectionRawData.Length;

            foreach (var entry in this.Entries) {
                byte[] entryRawData = entry.GetRawData();
                Array.Copy(entryRawData, 0, rawData, offset, entryRawData.Length);
                offset += entryRawData.Length;
            }

            return rawData;
        }
    }
}
