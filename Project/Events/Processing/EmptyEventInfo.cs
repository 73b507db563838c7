/*
 * Event info holding no events: MoveNext always returns false, with zero event size and an empty
 * default name.
 */
using BriraRa.Project.EventsData;


namespace BriraRa.Project.Events.Processing
{
    internal class EmptyEventInfo : CurrentEventInfo
    {
        public override ushort EventDataSize
        {
            get { return 0; }
        }

        public override string EventDefaultName
        {
            get { return string.Empty; }
        }

        public override bool MoveNext()
        {
            return false;
        }
    }
}
