/*
 * Rebuilds configuration blocks from partial-change events by writing each event's bytes into one
 * MemoryStream per block id, and remembers the order in which blocks first appeared. ProcessHeader
 * must run before any data event, because it supplies the device id, the initial time and the
 * features. ProcessConfigurationData writes each change at its offset and starts a new
 * configuration whenever the device or the time differs from the last one. Finished blocks are cut
 * to the used size stored in their header. They are then passed to HandleStreams on a
 * configuration change, on an FRB_ID configuration event, at the end of the project, or on
 * dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;

namespace BriraRa.Project.Events.Decoder
{
    public abstract class MaidConfigBlockHelperBase : IDisposable
    {
        public Action<string> LogAction { get; protected set; }

        /// <summary>
        /// Blocks stay here after being handed over, so later partial changes patch the same bytes
        /// unless a delete or a NewFile reset removes them.
        /// </summary>
        private Dictionary<BLOCK_ID, MemoryStream> memoryStreams = null;

        /// <summary>
        /// Keeps first-insertion order; a block that is deleted and then re-added moves to the end.
        /// </summary>
        private List<BLOCK_ID> orderedBlocks = null;

        /// <summary>
        /// Block of the stream currently being filled; null forces the next part to look its stream
        /// up again.
        /// </summary>
        private BLOCK_ID? lastBlockId = null;

        private DateTime? initialTime = null;

        private DateTime? lastConfigTime = null;

        private uint? headerDeviceId = null;

        private uint? lastDeviceId = null;

        private AbstractDevicesFeatures deviceFeatures = null;

        private MemoryStream currentMemoryStream = null;

        private int headerBlocSize = 0;

        private bool needToUpdateLastBlockLength = false;

        private bool changesFound = false;

        private bool lastConfigurationOnly;

        public MaidConfigBlockHelperBase(bool lastConfigurationOnly = false)
        {
            // Writes at an offset below this size touch the block header, so the block length must
            // be read again when the block is flushed.
            this.headerBlocSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(ConfigurationBlockHeader));
            this.lastConfigurationOnly = lastConfigurationOnly;
        }

        #region IDisposable

        public virtual void Close()
        {
            this.Dispose(true);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void HandleEndProjectProcessing()
        {
            if (this.changesFound && this.lastConfigurationOnly == false && this.LogAction != null)
                this.LogAction("Partial changes found after last complete configuration!");

            this.ProcessStreams();
        }

        public void ProcessConfiguration(MaidConfigurationHelper helper)
        {
            if (this.changesFound && helper.GetBlockId() == BLOCK_ID.FRB_ID && this.lastConfigurationOnly == false)
                this.ProcessStreams();
        }

        public void ProcessConfigurationData(MaidConfigurationDataHelper helper)
        {
            if (this.memoryStreams == null)
                this.memoryStreams = new Dictionary<BLOCK_ID, MemoryStream>();

            if (this.orderedBlocks == null)
                this.orderedBlocks = new List<BLOCK_ID>();

            // Events whose TimeAsHundredths is below 100 take the header's initial time, so parts
            // stamped 42 and 99 fall into the same configuration.
            DateTime time = this.initialTime.HasValue == true && helper.TimeAsHundredths < 100 ? this.initialTime.Value : helper.Time;

            BLOCK_ID blockId = helper.GetBlockId();

            // Throws InvalidOperationException if ProcessHeader has not set the device id yet.
            uint deviceId = this.headerDeviceId.Value;

            // Also true for the first event after a hand-over, because ProcessStreams clears
            // changesFound; times are compared exactly.
            bool deviceChange = this.changesFound == false || deviceId != this.lastDeviceId || time != this.lastConfigTime;

            bool blockChange = deviceChange == true || blockId != this.lastBlockId;

            ushort modifiedDataOffset = helper.GetModifiedDataOffset();

            int modifiedDataSize = helper.GetModifiedDataSize();

            // An offset of 0 together with a size of 0 means the block is deleted, not written.
            bool delete = modifiedDataOffset == 0 && modifiedDataSize == 0;

            MaidConfigurationBaseHelper.ChangeReason reason = helper.GetReason();

            if (deviceChange == true)
            {
                // With lastConfigurationOnly, blocks are only flushed here and keep accumulating
                // until end of project or dispose.
                if (this.lastConfigurationOnly == true)
                {
                    this.FlushCurrentMemoryStream();
                    this.lastBlockId = null;
                }
                else
                    this.ProcessStreams();

                bool reset = reason == MaidConfigurationBaseHelper.ChangeReason.NewFile;

                this.PrepareNewConfiguration(deviceId, this.deviceFeatures, helper, time, reset);

                this.lastDeviceId = deviceId;
                this.lastConfigTime = time;
                // PrepareNewConfiguration sees the reset flag before the blocks are dropped, so a
                // NewFile event starts from an empty block set.
                if (reset == true)
                {
                    this.currentMemoryStream = null;
                    this.orderedBlocks.Clear();
                    this.memoryStreams.Clear();
                }
            }

            this.changesFound = true;

            if (delete == true)
            {
                // The current stream is dropped without trimming, and the method returns before
                // any bytes are written.
                this.orderedBlocks.Remove(blockId);
                this.memoryStreams.Remove(blockId);
                this.currentMemoryStream = null;
                this.lastBlockId = null;

                this.HandleDeletedBlock(blockId);

                return;
            }

            if (blockChange == true)
                this.FlushCurrentMemoryStream();

            if (modifiedDataOffset < headerBlocSize)
                this.needToUpdateLastBlockLength = true;


            if (blockChange == true)
            {
                // TryGetValue writes straight into currentMemoryStream, which is set to null on a
                // miss and then replaced.
                if (this.memoryStreams.TryGetValue(blockId, out this.currentMemoryStream) == true)
                {
                    this.HandleModifiedBlock(blockId);
                }
                else
                {
                    this.currentMemoryStream = new MemoryStream();
                    this.memoryStreams.Add(blockId, this.currentMemoryStream);
                    this.orderedBlocks.Add(blockId);
                    this.needToUpdateLastBlockLength = true;

                    this.HandleAddedBlock(blockId);
                }

                this.lastBlockId = blockId;
            }

            // A MemoryStream zero-fills any gap when written past its end: with length 10, writing
            // 4 bytes at offset 20 gives length 24 with bytes 10 to 19 set to zero.
            this.currentMemoryStream.Seek(modifiedDataOffset, System.IO.SeekOrigin.Begin);

            byte[] eventRawData = helper.CurrentEventInfo.RawData;
            int rawDataOffset = helper.GetConfigurationRawDataOffset();
            this.currentMemoryStream.Write(eventRawData, rawDataOffset, modifiedDataSize);

            // The last part closes the block, so it is trimmed now rather than on the next block
            // change.
            if ((helper.GetConfigurationFlags() & MaidConfigurationDataHelper.ConfigurationFlags.LastBlockPart) != 0)
            {
                this.FlushCurrentMemoryStream();
                this.lastBlockId = null;
            }
        }

        public void ProcessHeader(MaidHeaderEventHelper helper)
        {
            this.headerDeviceId = helper.SerialNumber;

            this.initialTime = helper.InitialTime;

            if (helper.ProductId != ProductId.None)
                this.deviceFeatures = ProductsFeaturesList.GetByProductId(helper.ProductId);
            else
                this.deviceFeatures = null;
        }

        #endregion // IDisposable

        /// <summary>
        /// Pending blocks are handed over before the streams are closed, so HandleStreams still
        /// sees readable data.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            this.ProcessStreams();

            if (this.memoryStreams != null)
            {
                foreach (KeyValuePair<BLOCK_ID, MemoryStream> pair in this.memoryStreams)
                {
                    pair.Value.Close();
                }
            }

            this.orderedBlocks = null;
            this.memoryStreams = null;
            this.currentMemoryStream = null;
        }

        protected abstract void HandleStreams(IEnumerable<Tuple<BLOCK_ID, MemoryStream>> blockStreams);

        protected abstract void PrepareNewConfiguration(uint deviceId, AbstractDevicesFeatures features, MaidConfigurationDataHelper helper, DateTime time, bool reset);

        protected virtual void HandleAddedBlock(BLOCK_ID blockId)
        {
        }

        protected virtual void HandleDeletedBlock(BLOCK_ID blockId)
        {
        }

        protected virtual void HandleModifiedBlock(BLOCK_ID blockId)
        {
        }

        /// <summary>
        /// The sequence is lazy and reads the live collections, so HandleStreams must consume it
        /// before the next event changes them.
        /// </summary>
        private IEnumerable<Tuple<BLOCK_ID, MemoryStream>> EnumerateMemoryStream()
        {
            if (this.orderedBlocks != null)
            {
                foreach (BLOCK_ID blockId in this.orderedBlocks)
                {
                    MemoryStream ms;
                    if (this.memoryStreams.TryGetValue(blockId, out ms) == true)
                        yield return Tuple.Create(blockId, ms);
                }
            }
        }

        /// <summary>
        /// If the header may have changed, the stream is cut to its used size. With length 120 and
        /// usedBlockSize 80 the result is 80 bytes; a stream shorter than the header is emptied.
        /// The position is not rewound.
        /// </summary>
        private void FlushCurrentMemoryStream()
        {
            if (this.currentMemoryStream != null)
            {
                if (this.needToUpdateLastBlockLength == true)
                {
                    if (this.currentMemoryStream.Length >= this.headerBlocSize)
                    {
                        this.currentMemoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                        byte[] rawData = new byte[this.headerBlocSize];
                        this.currentMemoryStream.Read(rawData, 0, this.headerBlocSize);
                        ConfigurationBlockHeader header = SerializationHelper.RawUnserialize<ConfigurationBlockHeader>(rawData);
                        this.currentMemoryStream.SetLength(Math.Min(this.currentMemoryStream.Length, header.usedBlockSize));
                    }
                    else
                    {
                        this.currentMemoryStream.SetLength(0);
                    }

                    this.needToUpdateLastBlockLength = false;
                }

                this.currentMemoryStream.Flush();
                this.currentMemoryStream = null;
            }
        }

        private void ProcessStreams()
        {
            this.FlushCurrentMemoryStream();

            this.lastBlockId = null;

            // The block set is not cleared after hand-over; only changesFound is reset, which
            // makes the next data event count as a configuration change.
            if (this.changesFound == true && this.orderedBlocks != null && this.orderedBlocks.Count > 0)
                this.HandleStreams(this.EnumerateMemoryStream());

            this.changesFound = false;
        }
    }
}
