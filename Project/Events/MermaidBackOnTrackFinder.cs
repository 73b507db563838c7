using BriraRa.Common.Utilities;
using System;

namespace BriraRa.Project.Events {
    /// <summary>
    /// Performs the decoding of fast discovery (Mermaid 4.0-5.0) back on track
    /// events inside a data block.
    /// </summary>
    public class MermaidBackOnTrackFinder {
        private long timeAsHundredths;
        private ushort backOnTrackOffset;
        private byte revision;
        private bool valid;

        /// <summary>
        /// Scans a block of data for a valid <c>back on track</c> event. The
        /// event will be found if valid (consists of proper number of 0x00s
        /// before of a valid event header) or the method will return otherwise.
        /// </summary>
        /// <param name="dataBlock">The data block to be scanned.</param>
        /// <param name="offset">The offset to start scanning. Useful if one
        /// wishes to skip headers or considerably large portions that it is
        /// known not contain BOT events.</param>
        /// <param name="length">The number of bytes to scan. This is different
        /// than the index the method should stop (that would be
        /// offset+length).</param>
        public void Scan(byte[] dataBlock, int offset, int length) {
            int validZeroNumber = 0;
            int limit = offset + length;

            this.timeAsHundredths = 0;
            this.backOnTrackOffset = 0;
            this.revision = 0;
            this.valid = false;
            for (int i = offset; i != limit; i++) {
                byte code = dataBlock[i];
                if (code != 0) {
                    if (validZeroNumber >= MermaidEncoding.backOnTrackRequiredZeroes &&
                        (code & MermaidEncoding.backOnTrackMask) == MermaidEncoding.backOnTrackMask) {
                        
                        int revision = code & MermaidEncoding.backOnTrackRevisionMask;
                        ushort fullSize = (ushort)MermaidEncoding.FullTimeSize((ushort)revision);

                        if (i + 1 + fullSize > limit) {
                            break;
                        }

                        this.revision = (byte)revision;
                        this.backOnTrackOffset = (ushort)(i - offset - 4);
                        ++i;
                        for (int l = i + 4; ; timeAsHundredths += dataBlock[i], ++i) {
                            if (i == l) {
                                break;
                            }
                            timeAsHundredths *= 256;
                        }
                        timeAsHundredths *= 100;
                        if (fullSize == 5) {
                            timeAsHundredths += (dataBlock[i] & MermaidEncoding.hundredthsMask);
                        }

                        valid = true;
                        break;
                    }
                    else {
                        validZeroNumber = 0;
                    }
                }
                else {
                    ++validZeroNumber;
                }
            }
        }
        /// <summary>
        /// Gets the calculated time in hundredths.
        /// </summary>
        public long TimeAsHundredths {
            get { return this.timeAsHundredths; }
        }

        /// <summary>
        /// Gets the calculated time as a <see cref="DateTime"/>.
        /// </summary>
        public DateTime Time {
            get { return TimeConverter.FromHundredths(this.timeAsHundredths); }
        }

        /// <summary>
        /// Gets the found event offset.
        /// </summary>
        public ushort BackOnTrackOffset {
            get { return this.backOnTrackOffset; }
        }
        
        /// <summary>
        /// Gets the found event revision.
        /// </summary>
        public byte Revision {
            get { return this.revision; }
        }
        
        /// <summary>
        /// Gets a value indicating whether a valid event was found.
        /// </summary>
        public bool Valid {
            get { return this.valid; }
        }
    }
}
