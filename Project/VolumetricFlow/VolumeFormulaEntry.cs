/*
 * One cubic volume formula A·h³ + B·h² + C·h + D for heights from FromLevel, ordered by that
 * level, stored as a 20-byte record of five floats. Null marks a missing value: it spreads through
 * evaluation and is written through ToFloatOrNaN.
 */
using BriraRa.Project.Configuration;
using System;

namespace BriraRa.Project.VolumetricFlow
{
    public class VolumeFormulaEntry : System.IComparable<VolumeFormulaEntry>
    {
        /// <summary>
        /// Five byte-packed floats, 20 bytes, matching CurrentVersionItemSize; the d slot holds
        /// whatever constant GetRawData is given.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        struct ItemData
        {
            public float fromLevel;
            public float a; // Cubic coefficient
            public float b; // Parabolic coefficient
            public float c; // Linear coefficient
            public float d; // Constant
        }

        private const byte version1ItemSize = 20;
        public const byte CurrentVersionItemSize = 20;
        public const int ParameterCount = 4;

        public VolumeFormulaEntry()
        {
            // New entries have zero coefficients and no FromLevel.
            A = B = C = D = 0;
        }

        public double? A { get; set; }
        public double? B { get; set; }
        public double? C { get; set; }
        public double? D { get; set; }

        public void ClearFormulaParameters()
        {
            A = B = C = D = null;
        }

        public int CompareTo(VolumeFormulaEntry other)
        {
            // Entries lacking a FromLevel sort first and two of them compare equal; the binary
            // searches in VolumeFormulaEntries depend on this order.
            if (FromLevel.HasValue)
            {
                if (other.FromLevel.HasValue)
                {
                    return FromLevel.Value.CompareTo(other.FromLevel.Value);
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if (other.FromLevel.HasValue)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        public double? ComputeVolumeAtHeight(double? height)
        {
            // Horner form; a null height or coefficient makes the result null. With C = 3, D = 1
            // and A = B = 0, height 2 gives 7.
            return (((A * height) + B) * height + C) * height + D;
        }

        internal static VolumeFormulaEntry CreateFromData(byte[] rawData, int offset, int itemSize, IDeviceConfigurationValidation validationCallback)
        {
            // A size other than 20 is reported but still read, using the size given for this item.
            if (itemSize != CurrentVersionItemSize)
            {
                validationCallback.PreProcessInvalidDataLength(BLOCK_ID.Volucalc, itemSize, offset);
            }

            int finalSize;
            var rawEntry = SerializationHelper.RawUnserializeAtOffsetExpandWithZeroes<ItemData>(rawData, offset, itemSize, out finalSize);

            VolumeFormulaEntry entry = new VolumeFormulaEntry()
            {
                A = SerializationHelper.ToDoubleOrNull(rawEntry.a),
                B = SerializationHelper.ToDoubleOrNull(rawEntry.b),
                C = SerializationHelper.ToDoubleOrNull(rawEntry.c),
                D = SerializationHelper.ToDoubleOrNull(rawEntry.d),
                FromLevel = SerializationHelper.ToDoubleOrNull(rawEntry.fromLevel),
            };
            return entry;
        }

        public double? FromLevel { get; set; }

        /// <summary>
        /// Writes cumulativeVolume in place of D, since the section stores the volume below the
        /// level there; values are narrowed to float.
        /// </summary>
        internal byte[] GetRawData(double? cumulativeVolume)
        {
            var rawEntry = new ItemData()
            {
                a = SerializationHelper.ToFloatOrNaN(A),
                b = SerializationHelper.ToFloatOrNaN(B),
                c = SerializationHelper.ToFloatOrNaN(C),
                d = SerializationHelper.ToFloatOrNaN(cumulativeVolume),
                fromLevel = SerializationHelper.ToFloatOrNaN(FromLevel),
            };

            return SerializationHelper.RawSerialize(rawEntry);
        }
    }
}
