/*
 * Exposes the row a DbDataReader is currently on as a typed data page. The constructor looks up
 * each column's ordinal once by name. Each property and data call then reads that column from
 * whatever row the reader is positioned on. The values therefore change as the caller advances the
 * reader, and they are only meaningful while a row is current.
 */
using System;
using System.Text;
using System.Data.Common;

namespace BriraRa.Project.EventsData
{
    public class DbReaderDataPage
    {
        /// <summary>
        /// The ordinals are found here by column name, so the reader's result set must contain all
        /// seven named columns before this object is built.
        /// </summary>
        public DbReaderDataPage(DbDataReader reader_)
        {
            this.reader = reader_;

            columnDatalogger = reader.GetOrdinal("Datalogger");
            columnPageSerial = reader.GetOrdinal("PageSerial");
            columnInitialTime = reader.GetOrdinal("InitialTime");
            columnMemoryPage = reader.GetOrdinal("MemoryPage");
            columnBackOnTrackOffset = reader.GetOrdinal("BackOnTrackOffset");
            columnDataSize = reader.GetOrdinal("DataSize");
            columnData = reader.GetOrdinal("Data");
        }

        public uint Datalogger
        {
            // The column is read as a 64-bit integer and narrowed to uint; PageSerial below
            // follows the same pattern.
            get { return (uint)reader.GetInt64(columnDatalogger); }
        }

        public uint PageSerial
        {
            get { return (uint)reader.GetInt64(columnPageSerial); }
        }

        public DateTime InitialTime
        {
            // SpecifyKind only labels the value as UTC and does not shift it, so the stored time
            // must already be in UTC.
            get { return DateTime.SpecifyKind(reader.GetDateTime(columnInitialTime), DateTimeKind.Utc); }
        }

        public UInt16 MemoryPage
        {
            get { return (UInt16)reader.GetInt32(columnMemoryPage); }
        }

        public UInt16 BackOnTrackOffset
        {
            // The column is read as a 16-bit integer and cast to UInt16; DataSize below does the
            // same.
            get { return (UInt16)reader.GetInt16(columnBackOnTrackOffset); }
        }

        public UInt16 DataSize
        {
            get { return (UInt16)reader.GetInt16(columnDataSize); }
        }

        /// <summary>
        /// Retrieves and copies the data that was previously read during an operation such as DbDataReader.Read()
        /// </summary>
        public int GetData(byte[] buffer, int bufferIndex, int length)
        {
            // Reading always starts at offset 0 of the Data column; the return value is the number
            // of bytes actually copied, which can be fewer than length.
            int result = (int)reader.GetBytes(columnData, 0, buffer, bufferIndex, length);
            return result;
        }

        public Byte[] GetDataCopy()
        {
            // The buffer is sized from the DataSize column rather than from the blob itself, so
            // the two are expected to agree.
            Byte[] buffer = new byte[DataSize];
            GetData(buffer, 0, buffer.Length);

            return buffer;
        }

        int columnDatalogger;
        int columnPageSerial;
        int columnInitialTime;
        int columnMemoryPage;
        int columnBackOnTrackOffset;
        int columnDataSize;
        int columnData;

        DbDataReader reader;
    }
}
