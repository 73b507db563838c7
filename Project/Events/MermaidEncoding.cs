namespace BriraRa.Project.Events {
    /// <summary>
    /// Provides constants and utilities for decoding ValraVex events.
    /// </summary>
    public static class MermaidEncoding {
        /// <summary>
        /// The minimum number of zeroes preceeding the back on track events.
        /// </summary>
        public const byte backOnTrackRequiredZeroes = 4;

        /// <summary>
        /// The size of the back on track data not counting the header byte.
        /// </summary>
        public const byte backOnTrackDataSize = 5;

        /// <summary>
        /// The mask for the back on track header byte.
        /// </summary>
        public const byte backOnTrackMask = 0xF0;

        /// <summary>
        /// The mask for the back on track revision.
        /// </summary>
        public const byte backOnTrackRevisionMask = 0x0F;

        /// <summary>
        /// The first revision of the Mermaid encoding that encoded the 100th
        /// of a second in the back on track event.
        /// </summary>
        public const byte firstRevisionWithHundredths = 3;

        /// <summary>
        /// The size of the time for Mermaid 4 (revision 2).
        /// </summary>
        public const byte fullTimeSizeSeconds = 4;

        /// <summary>
        /// The size of the time for Mermaid 5.03H (revision 3) and above that
        /// have the 100th of a second on the back-on-track and analog input.
        /// </summary>
        public const byte fullTimeSizeWithHundredths = 5;

        /// <summary>
        /// The mask for the back on track hundredths part.
        /// </summary>
        public const byte hundredthsMask = 0x7F;

        /// <summary>
        /// The start offset of the back on track hundredths part.
        /// </summary>
        public const byte hundredthsOffset = 4;

        /// <summary>
        /// The maximum size of Mermaid events.
        /// </summary>
        /// <remarks>
        /// Used to decide whether a partial event occured or not.
        /// </remarks>
        public const byte maxEventSize = 10;

        /// <summary>
        /// Obtains the event code, which is a value defined by the protocol and typically
        /// not equal to the <see cref="MermaidEventType"/> value.
        /// </summary>
        /// <param name="eventType">The object type.</param>
        /// <returns>The event code.</returns>
        public static byte EventCode(MermaidEventType eventType) {
            return (byte)(ushort)eventType;
        }

        /// <summary>
        /// Obtains the device time size for clock revisions.
        /// </summary>
        public static short FullTimeSize(ushort revision) {
            return revision >= firstRevisionWithHundredths ?
                fullTimeSizeWithHundredths : fullTimeSizeSeconds;
        }
    }
}
