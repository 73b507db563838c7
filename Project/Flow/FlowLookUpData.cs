namespace BriraRa.Project.Flow
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    using BriraRa.Project.Configuration;

    /// <summary>
    /// The look-up table of an open channel flow (block <see cref="BLOCK_ID.Overflow_Table"/>): after the header,
    /// pairs of level and flow, in meters and liters per second, by increasing level. The count of rows in use is
    /// the first flow parameter of the settings.
    /// </summary>
    public class FlowLookUpData
    {
        public enum ValidationResult
        {
            NoError,
            EmptyTable,
            EmptyFlow,
            MissingGap,
            DuplicateLevels,
        }

        public class RowData
        {
            public double? Level { get; set; }
            public double? Flow { get; set; }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct Row
        {
            public float level;
            public float flow;
        }

        List<RowData> rows = new List<RowData>();

        public FlowLookUpData()
        {
        }

        public FlowLookUpData(ConfigurationBlockHeader header, byte[] data, IDeviceConfigurationValidation validationCallback)
        {
            int headerSize = Marshal.SizeOf(typeof(ConfigurationBlockHeader));
            int rowSize = Marshal.SizeOf(typeof(Row));
            if ((data.Length - headerSize) % rowSize != 0)
            {
                validationCallback.PreProcessInvalidDataLength(BLOCK_ID.Overflow_Table, data.Length);
            }
            for (int offset = headerSize; offset + rowSize <= data.Length; offset += rowSize)
            {
                Row row = SerializationHelper.RawUnserializeAtOffset<Row>(data, offset);
                rows.Add(new RowData { Level = SerializationHelper.ToDoubleOrNull(row.level), Flow = SerializationHelper.ToDoubleOrNull(row.flow) });
            }
        }

        /// <summary>
        /// Gets the count of rows the table can give, at most <paramref name="rowCount"/>.
        /// </summary>
        public int GetAdjustedRowCount(int rowCount)
        {
            return Math.Max(0, Math.Min(rowCount, rows.Count));
        }

        public List<RowData> LoadRows(int rowCount)
        {
            return rows.Take(GetAdjustedRowCount(rowCount)).Select(x => new RowData { Level = x.Level, Flow = x.Flow }).ToList();
        }

        /// <summary>
        /// Keeps the filled rows, sorted by level. Rows with neither level nor flow are skipped.
        /// </summary>
        /// <param name="validate">When <c>false</c>, the rows are kept whatever they hold.</param>
        /// <param name="rowCount">The count of rows kept.</param>
        public ValidationResult ValidateAndSaveToDeviceData(List<RowData> data, bool validate, out int rowCount)
        {
            var filled = data.Where(x => x.Level.HasValue || x.Flow.HasValue).ToList();
            ValidationResult result = ValidationResult.NoError;
            if (filled.Count == 0)
            {
                result = ValidationResult.EmptyTable;
            }
            else if (filled.Any(x => !x.Flow.HasValue))
            {
                result = ValidationResult.EmptyFlow;
            }
            else if (filled.Any(x => !x.Level.HasValue))
            {
                result = ValidationResult.MissingGap;
            }
            else if (filled.Select(x => x.Level.Value).Distinct().Count() != filled.Count)
            {
                result = ValidationResult.DuplicateLevels;
            }

            if (validate && result != ValidationResult.NoError)
            {
                rowCount = rows.Count;
                return result;
            }
            rows = filled.OrderBy(x => x.Level ?? double.MaxValue).ToList();
            rowCount = rows.Count;
            return validate ? result : ValidationResult.NoError;
        }

        public byte[] GetRawData()
        {
            var header = new ConfigurationBlockHeader
            {
                blockId = BLOCK_ID.Overflow_Table,
                usedBlockSize = (ushort)(Marshal.SizeOf(typeof(ConfigurationBlockHeader)) + rows.Count * Marshal.SizeOf(typeof(Row))),
            };
            var data = new List<byte>(SerializationHelper.RawSerialize(header));
            foreach (RowData row in rows)
            {
                data.AddRange(SerializationHelper.RawSerialize(new Row { level = SerializationHelper.ToFloatOrNaN(row.Level), flow = SerializationHelper.ToFloatOrNaN(row.Flow) }));
            }
            return data.ToArray();
        }
    }
}
