using System;

namespace BriraRa.Project.Events {
    /// <summary>
    /// A device event code, either a standard <see cref="ValraVexEvent"/> (0 to 255) or an extended float
    /// event <see cref="MaidExtendedAnalogEvent"/> (256 to 511), held in the one index space both share.
    /// </summary>
    public struct ValraVexExtendedEvent : IEquatable<ValraVexExtendedEvent>, IComparable<ValraVexExtendedEvent> {
        /// <summary>
        /// The invalid event (<see cref="ValraVexEvent.InvalidEvent"/>).
        /// </summary>
        public static readonly ValraVexExtendedEvent Invalid = new ValraVexExtendedEvent(0);

        private const ushort firstExtendedCode = (ushort)ValraVexEventRanges.FirstExtendedFloatEvent;
        private readonly ushort code;

        private ValraVexExtendedEvent(ushort code) {
            this.code = code;
        }

        public static ValraVexExtendedEvent From(ValraVexEvent eventType) {
            return new ValraVexExtendedEvent((byte)eventType);
        }

        public static ValraVexExtendedEvent From(MaidExtendedAnalogEvent eventType) {
            return new ValraVexExtendedEvent((ushort)eventType);
        }

        /// <summary>
        /// Reads the event of an alarm record: an extended float event is stored as <see cref="ValraVexEvent.ExtendedFloatEvent"/>
        /// and its low byte. Clears <paramref name="valid"/> when the bytes name no known event.
        /// </summary>
        public static ValraVexExtendedEvent FromAlarmDataBytes(ValraVexEvent dataType, byte extendedEventType, ref bool valid) {
            if (dataType == ValraVexEvent.ExtendedFloatEvent) {
                var extended = (MaidExtendedAnalogEvent)(ushort)(extendedEventType | firstExtendedCode);
                if (extended == MaidExtendedAnalogEvent.Count || !Enum.IsDefined(typeof(MaidExtendedAnalogEvent), extended)) {
                    valid = false;
                }
                return From(extended);
            }

            if (extendedEventType != 0 || !Enum.IsDefined(typeof(ValraVexEvent), dataType)) {
                valid = false;
            }
            return From(dataType);
        }

        public void ToAlarmDataBytes(out ValraVexEvent dataType, out byte extendedEventType) {
            if (this.IsExtendedFloatEvent) {
                dataType = ValraVexEvent.ExtendedFloatEvent;
                extendedEventType = (byte)(this.code - firstExtendedCode);
            } else {
                dataType = (ValraVexEvent)this.code;
                extendedEventType = 0;
            }
        }

        public MaidExtendedAnalogEvent Extended {
            get { return this.IsExtendedFloatEvent ? (MaidExtendedAnalogEvent)this.code : MaidExtendedAnalogEvent.InvalidEvent; }
        }

        public bool IsExtendedFloatEvent {
            get { return this.code >= firstExtendedCode; }
        }

        public bool IsStandardEvent {
            get { return this.code < firstExtendedCode; }
        }

        public ValraVexEvent Standard {
            get { return this.IsStandardEvent ? (ValraVexEvent)this.code : ValraVexEvent.InvalidEvent; }
        }

        public int CompareTo(ValraVexExtendedEvent other) {
            return this.code.CompareTo(other.code);
        }

        public bool Equals(ValraVexExtendedEvent other) {
            return this.code == other.code;
        }

        public override bool Equals(object obj) {
            return obj is ValraVexExtendedEvent && Equals((ValraVexExtendedEvent)obj);
        }

        public override int GetHashCode() {
            return this.code;
        }

        /// <summary>
        /// The name of the event's enum member, also the key of its resources.
        /// </summary>
        public override string ToString() {
            return this.IsExtendedFloatEvent ? this.Extended.ToString() : this.Standard.ToString();
        }

        public static bool operator ==(ValraVexExtendedEvent x, ValraVexExtendedEvent y) {
            return x.code == y.code;
        }

        public static bool operator !=(ValraVexExtendedEvent x, ValraVexExtendedEvent y) {
            return x.code != y.code;
        }
    }
}
