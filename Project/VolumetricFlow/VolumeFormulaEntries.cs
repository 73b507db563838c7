/*
 * Holds a sorted list of cubic volume formulas, one per starting level, and reads and writes them
 * as a binary section: a header followed by one fixed-size item per entry. Absolute entries are
 * evaluated at the raw height, relative ones at the height above their own FromLevel. MakeAbsolute
 * and MakeRelative convert between the two by shifting each polynomial, rebuilding the volume of
 * lower segments where needed. Data is always written relative, with each item's constant replaced
 * by that cumulative volume, and on load the header's edition flags decide which form stays in
 * memory.
 */
using BriraRa.Common.Utilities;
using BriraRa.Project.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.VolumetricFlow
{
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class VolumeFormulaEntries
    {
        /// <summary>
        /// The two edition flags select the in-memory form after loading, while
        /// RelativeHeightFormulaSaved marks that the stored items are relative.
        /// </summary>
        [Flags]
        enum Options : byte
        {
            None = 0,
            RelativeHeightEdition = 0x01,
            RelativeVolumeEdition = 0x02,
            RelativeHeightFormulaSaved = 0x04,
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        struct SectionHeaderData
        {
            public VolumeFormulaId id;
            public byte headerSize;
            public byte itemCount;
            public byte itemSize;
            public Options options;
            public byte reserved1;
            public ushort reserved2;
        }

        private const byte currentVersionHeaderSize = 8;
        private const byte version1aHeaderSize = 4;
        private const byte version1bHeaderSize = 8;
        private const int headerSizeIndex = 1;

        public VolumeFormulaEntries(bool isUsingRelativeFormulas = false)
        {
            Entries = new List<VolumeFormulaEntry>();
            IsUsingRelativeFormulas = isUsingRelativeFormulas;
        }

        public void AddEntry(VolumeFormulaEntry entry)
        {
            // BinarySearch orders by FromLevel, with null first. A non-negative index means that
            // level already exists; the complement of a negative index is the insertion point that
            // keeps the list sorted. Levels 0 and 2 plus 1 give ~1, so the new entry is inserted
            // at 1.
            int index = Entries.BinarySearch(entry);
            if (index >= 0)
            {
                throw new ArgumentException();
            }
            int newIndex = ~index;
            Entries.Insert((int)newIndex, entry);
        }

        public double? ComputeVolumeAtHeight(double height)
        {
            // Picks the last entry whose FromLevel is set and not above the height, which in the
            // sorted list is the segment containing it; heights below the first level give null.
            // Levels 0 and 2 at height 3 choose the level-2 entry, which a relative list evaluates
            // at 1.
            VolumeFormulaEntry entry = Entries.LastOrDefault(x =>
                 {
                     if (x.FromLevel <= height)
                     {
                         return x.FromLevel.HasValue;
                     }
                     else
                     {
                         return false;
                     }
                 });

            if (entry != null)
            {
                double? computedHeight = IsUsingRelativeFormulas ? height - entry.FromLevel : height;
                return entry.ComputeVolumeAtHeight(computedHeight);
            }
            return null;
        }

        internal static VolumeFormulaEntries CreateFromRawData(byte[] rawData, ushort offset, int dataSize, IDeviceConfigurationValidation validationCallback)
        {
            // The header size byte is read first because it decides how many header bytes exist;
            // sizes other than 4 and 8 are reported to the callback and reading goes on.
            int headerSizeOffset = UtilityFunctionsFor<SectionHeaderData>.OffsetOf(x => x.headerSize);
            var existingHeaderSize = rawData[offset + headerSizeOffset];
            switch (existingHeaderSize)
            {
                case version1aHeaderSize:
                case VolumeFormulaEntries.currentVersionHeaderSize:
                    break;

                default:
                    validationCallback.PreProcessInvalidDataLength(BLOCK_ID.Volucalc, existingHeaderSize, offset + headerSizeOffset);
                    break;
            }

            int finalHeaderSize;
            var rawHeader = SerializationHelper.RawUnserializeAtOffsetExpandWithZeroes<SectionHeaderData>(rawData, offset, existingHeaderSize, out finalHeaderSize);

            bool isUsingRelativeFormulas = IsOptionSet(ref rawHeader, Options.RelativeHeightFormulaSaved);
            VolumeFormulaEntries volumeEntries = new VolumeFormulaEntries() { Id = rawHeader.id, IsUsingRelativeFormulas = isUsingRelativeFormulas };

            // Items start after the header size recorded in the data, so a 4-byte header puts the
            // first item 4 bytes in.
            int currentOffset = offset + rawHeader.headerSize;
            for (int i = 0; i < rawHeader.itemCount; i++)
            {
                var entry = VolumeFormulaEntry.CreateFromData(rawData, currentOffset, rawHeader.itemSize, validationCallback);
                // Stored relative items carry in D the cumulative volume written by GetRawData. In
                // memory that constant becomes 0, or null when A, B and C are all null, and
                // MakeAbsolute rebuilds the offset by summing lower segments.
                if (isUsingRelativeFormulas)
                {
                    // Validate the entry
                    if ((entry.A == null) && (entry.B == null) && (entry.C == null))
                    {
                        entry.D = null;
                    }
                    else if (entry.D != null)
                    {
                        entry.D = 0;
                    }
                }

                volumeEntries.Entries.Add(entry);
                currentOffset += rawHeader.itemSize;
            }

            // Make sure we're using the right edition
            bool isHeaderSet0 = IsOptionSet(ref rawHeader, Options.RelativeHeightEdition) || IsOptionSet(ref rawHeader, Options.RelativeVolumeEdition);

            // Either edition flag keeps or converts to the relative form, and with neither set a
            // relative load is made absolute, so the in-memory form follows the edition flags
            // rather than the saved form.
            if (isHeaderSet0)
            {
                if (!isUsingRelativeFormulas)
                {
                    volumeEntries = volumeEntries.MakeRelative();
                }
            }
            else
            {
                if (isUsingRelativeFormulas)
                {
                    volumeEntries = volumeEntries.MakeAbsolute();
                }
            }

            return volumeEntries;
        }

        public List<VolumeFormulaEntry> Entries { get; private set; }
        public bool IsUsingRelativeFormulas { get; private set; }

        public byte[] GetRawData()
        {
            // An empty list yields null rather than a header with zero items.
            if (Entries.Count == 0)
            {
                return null;
            }

            byte[] rawData = new byte[currentVersionHeaderSize + Entries.Count * VolumeFormulaEntry.CurrentVersionItemSize];

            // Items are always written relative, so RelativeHeightFormulaSaved is always set; the
            // edition flags record whether the list was relative in memory, letting
            // CreateFromRawData restore that form.
            Options options = Options.RelativeHeightFormulaSaved;
            if (IsUsingRelativeFormulas)
            {
                options = Options.RelativeHeightEdition | Options.RelativeVolumeEdition | Options.RelativeHeightFormulaSaved;
            }
            
            var header = new SectionHeaderData()
            {
                id = Id,
                headerSize = currentVersionHeaderSize,
                itemCount = (byte)Entries.Count,
                itemSize = VolumeFormulaEntry.CurrentVersionItemSize,
                options = options,
            };

            var rawHeader = SerializationHelper.RawSerialize(header);

            Array.Copy(rawHeader, rawData, currentVersionHeaderSize);

            var entries = IsUsingRelativeFormulas ? Entries : this.MakeRelative().Entries;
            int currentOffset = currentVersionHeaderSize;
            VolumeFormulaEntry previousEntry = null;
            // Each item's d slot gets the volume below its level: the previous relative segment
            // evaluated over the gap between the two levels, added to the running total. A first
            // segment from 0 with C = 3 and a second from 2 write 0 and 6, and a null makes that
            // total and later totals null.
            double? cumulativeVolume = 0;

            foreach (var entry in entries)
            {
                if (previousEntry != null)
                {
                    double? dh = entry.FromLevel - previousEntry.FromLevel;
                    cumulativeVolume += previousEntry.ComputeVolumeAtHeight(dh);
                }

                var rawEntry = entry.GetRawData(cumulativeVolume);

                Array.Copy(rawEntry, 0, rawData, currentOffset, rawEntry.Length);
                currentOffset += rawEntry.Length;
                previousEntry = entry;
            }

            return rawData;
        }

        public VolumeFormulaId Id { get; set; }

        public VolumeFormulaEntries MakeAbsolute()
        {
            VolumeFormulaEntries volumeEntries = new VolumeFormulaEntries(false) { Entries = new List<VolumeFormulaEntry>(Entries.Count), Id = Id, IsUsingRelativeFormulas = false };

            VolumeFormulaEntry previousEntry = null;
            // Sums each previous relative segment over the gap to the current level, giving the
            // volume below each segment; once null it stays null, and the later D values are null.
            double? cumulativeRelativeVolume = 0;

            foreach (var entry in Entries)
            {
                if (previousEntry != null)
                {
                    if ((cumulativeRelativeVolume != null))
                    {
                        double? dh = entry.FromLevel - previousEntry.FromLevel;
                        cumulativeRelativeVolume += previousEntry.ComputeVolumeAtHeight(dh);
                    }
                }

                var fullEntry = new VolumeFormulaEntry()
                {
                    FromLevel = entry.FromLevel,
                    A = entry.A,
                };

                if (entry.FromLevel != null)
                {
                    // Substituting x = h - FromLevel into the relative cubic and expanding in
                    // powers of h gives the absolute coefficients, with the running total added to
                    // the constant. FromLevel 2, C = 3, D = 0 and total 6 give C = 3 and D = -6 +
                    // 6 = 0, so the volume at h = 2 is still 6.
                    double dh = -(double)entry.FromLevel;
                    fullEntry.B = ComputeAdjustedB(entry, dh);
                    fullEntry.C = ComputeAdjustedC(entry, dh);
                    if (cumulativeRelativeVolume != null)
                    {
                        double dv = (double)cumulativeRelativeVolume;
                        fullEntry.D = ComputeAdjustedD(entry, dh, dv);
                    }
                    else
                    {
                        fullEntry.D = null;
                    }
                }
                else
                {
                    // Without a start level no shift is possible, so only A is kept.
                    fullEntry.B = fullEntry.C = fullEntry.D = null;
                }

                volumeEntries.Entries.Add(fullEntry);
                previousEntry = entry;
            }

            return volumeEntries;
        }

        /// <summary>
        /// Shifts each absolute cubic to start at its own FromLevel using the same expansion with
        /// +FromLevel. The constant is not carried over: D keeps the constructor's 0 unless the
        /// source D is null, since the volume below a segment is rebuilt from earlier segments.
        /// </summary>
        public VolumeFormulaEntries MakeRelative()
        {
            VolumeFormulaEntries volumeEntries = new VolumeFormulaEntries(false) { Entries = new List<VolumeFormulaEntry>(Entries.Count), Id = Id, IsUsingRelativeFormulas = true };

            foreach (var entry in Entries)
            {
                var fullEntry = new VolumeFormulaEntry()
                {
                    FromLevel = entry.FromLevel,
                    A = entry.A,
                };

                if (entry.FromLevel != null)
                {
                    double dh = (double)entry.FromLevel;
                    fullEntry.B = ComputeAdjustedB(entry, dh);
                    fullEntry.C = ComputeAdjustedC(entry, dh);
                }
                else
                {
                    fullEntry.B = fullEntry.C = null;
                }

                if (entry.D == null)
                {
                    fullEntry.D = null;
                }

                volumeEntries.Entries.Add(fullEntry);
            }

            return volumeEntries;
        }

        /// <summary>
        /// With the level unchanged, the entry is replaced in place, which keeps the order.
        /// BinarySearch lands on some entry with that level, so the reference is searched for from
        /// there in both directions. Otherwise, or if it is not found, the old entry is removed and
        /// the new one re-added in sorted position, and AddEntry throws if that level is taken.
        /// </summary>
        public void UpdateEntry(VolumeFormulaEntry existingEntry, VolumeFormulaEntry updatedEntry)
        {
            bool updated = false;
            if (existingEntry.FromLevel == updatedEntry.FromLevel)
            {
                int index = Entries.BinarySearch(existingEntry);
                if (index >= 0)
                {
                    updated = FindExactMatchFrom(existingEntry, -1, ref index) ||
                              FindExactMatchFrom(existingEntry, +1, ref index);
                }

                if (updated)
                {
                    Entries[index] = updatedEntry;
                }
            }

            if (!updated)
            {
                Entries.Remove(existingEntry);
                AddEntry(updatedEntry);
            }
        }

        /// <summary>
        /// These give the coefficients of p(h + dh) for p(x) = A x³ + B x² + C x + D: 3A·dh + B,
        /// 3A·dh² + 2B·dh + C, and A·dh³ + B·dh² + C·dh + D + dv. A null A, B or C counts as 0,
        /// while a null own coefficient keeps the result null.
        /// </summary>
        private static double? ComputeAdjustedB(VolumeFormulaEntry entry, double dh)
        {
            return (entry.B == null) ? null : 3 * entry.A.GetValueOrDefault() * dh + entry.B;
        }

        private static double? ComputeAdjustedC(VolumeFormulaEntry entry, double dh)
        {
            return (entry.C == null) ? null : ((3 * entry.A.GetValueOrDefault() * dh + 2 * entry.B.GetValueOrDefault()) * dh + entry.C);
        }

        private static double? ComputeAdjustedD(VolumeFormulaEntry entry, double dh, double dv)
        {
            return (entry.D == null) ? null : (((entry.A.GetValueOrDefault() * dh + entry.B.GetValueOrDefault()) * dh + entry.C.GetValueOrDefault()) * dh + entry.D + dv);
        }

        private bool FindExactMatchFrom(VolumeFormulaEntry existingEntry, int step, ref int index)
        {
            bool found = false;

            // Walks from index in one direction until the list ends or the level changes, matching
            // by reference; index changes only on a match, so the second search starts where the
            // first did.
            for (int i = index; ((i >= 0) && (i < Entries.Count)); i += step)
            {
                var entry = Entries[i];
                if (entry == existingEntry)
                {
                    index = i;
                    found = true;
                    break;
                }
                else if (entry.FromLevel != existingEntry.FromLevel)
                {
                    break;
                }
            }

            return found;
        }

        private static bool IsOptionSet(ref SectionHeaderData data, Options option)
        {
            return (data.options & option) == option;
        }
    }
}
