/*
 * Holds one entry of the operating mode table as a packed record with a measure, a state, the
 * state it is coming from, a running pump count and a running pump mask. CreateFromRawData reads
 * the record from a byte buffer at an offset and GetRawData writes it back, so an entry read then
 * written keeps the same layout. The public properties read and write the record's fields, with
 * range checks on the pump count and the state. In the property grid, names come from a resource
 * lookup keyed by property name.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Text;

using BriraRa.Common.Attributes;
using BriraRa.Project.Configuration;
namespace BriraRa.Project.VolumetricFlow {
    public class OperatingModeEntry : ICloneable {

        // new layout is 12 bytes

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct Data {
            public float measure;
            public LevelStates state;
            public LevelStates comingFrom;
            public byte runningPumpsCount;
            public RunningPumps runningPumpsMask;
            public ushort reserved;
        };

        /// <summary>
        /// LiftStationOperatingMode writes this size into its header as itemSize, and
        /// CreateFromRawData compares incoming item sizes against it.
        /// </summary>
        internal const byte currentVersionDataSize = 12;
        private const byte version1ItemSize = 12;

        private Data data;

        public OperatingModeEntry() {
            data = new Data() {
                comingFrom = LevelStates.None,
                measure = float.NaN,
                reserved  = 0,
                runningPumpsCount = 0, 
                runningPumpsMask = RunningPumps.None,
                state = LevelStates.None
            };
        }

        public OperatingModeEntry Clone() {
            Data copyOfData;

            copyOfData = new Data();
            // Assigning the struct copies all its fields, so changes to the clone never reach this
            // entry.
            copyOfData = this.data;

            return new OperatingModeEntry() {
                data = copyOfData
            };
        }

        [LocalDisplayName]
        public LevelStates ComingFrom {
            get {
                return data.comingFrom;
            }

            set {
                data.comingFrom = value;
            }
        }

        /// <summary>
        /// A mismatched itemSize is only reported to the callback; the record is still read with
        /// that size, and the caller then advances by itemSize.
        /// </summary>
        internal static OperatingModeEntry CreateFromRawData(byte[] rawData, int offset, byte itemSize, IDeviceConfigurationValidation validationCallback) {

            if (itemSize != currentVersionDataSize) {
                validationCallback.PreProcessInvalidDataLength(BLOCK_ID.Volucalc, itemSize, offset);
            }

            int deserializeSize;
 
            return new OperatingModeEntry {
                data = SerializationHelper.RawUnserializeAtOffsetExpandWithZeroes<Data>(rawData, offset, itemSize, out deserializeSize)
            };
        }

        internal byte[] GetRawData() {
            return SerializationHelper.RawSerialize(data);
        }

        // we must return null when value is NaN
        [LocalDisplayName]
        public double? Measure {
            get {
                // A stored NaN means "no measure" and comes back as null; the setter stores NaN
                // for null, so the round trip holds.
                return SerializationHelper.ToDoubleOrNull(data.measure);
            }

            set {
                if (value.HasValue) {
                    // The value is narrowed to float, so 0.1 reads back as about
                    // 0.100000001490116.
                    data.measure = (float)value.Value;
                } else {
                    data.measure = float.NaN;
                }
            }
        }

        [LocalDisplayName]
        public int RunningPumpsCount {
            get {
                return data.runningPumpsCount;
            }

            set {
                // Accepts 0 through 4 inclusive; 5 or -1 throws before the byte is written.
                if (value < 0 || value > 4) {
                    throw new ArgumentOutOfRangeException();
                }
                data.runningPumpsCount = (byte)value;
            }
        }

        [LocalDisplayName]
        public RunningPumps RunningPumpsMask {
            get {
                return data.runningPumpsMask;
            }

            set {
                data.runningPumpsMask = value;
            }
        }

        [LocalDisplayName]
        public LevelStates State {
            get {
                return data.state;
            }

            set {
                // A value that IsSingleLevel rejects, such as a combination of levels, throws and
                // leaves the stored state unchanged.
                if (!LevelStatesHelper.IsSingleLevel(value)) {
                    throw new ArgumentOutOfRangeException();
                }
                data.state = value;
            }
        }

        #region ICloneable Members

        object ICloneable.Clone() {
            return Clone();
        }

        #endregion


        private class LocalDisplayNameAttribute : DisplayNameAttribute {

            private string key;

            public override string DisplayName {
                get {
                    // On first use, InitializeKeys sets each attribute's key to the name of the
                    // property it decorates, and that key is then looked up in the resources.
                    if (key == null) {
                        LocalizedAttributeHelper.InitializeKeys<OperatingModeEntry, LocalDisplayNameAttribute>(
                            (attr, propName) => attr.key = propName);
                    }

                    return OperationModeEntryResource.ResourceManager.GetString(key);
                }
            }
        }
    }
}
