using BriraRa.Project.Functions;
using System.Collections.Generic;

namespace BriraRa.Project.Events {
    /// <summary>
    /// Contains helpers to deal with device events.
    /// </summary>
    public static class ValraVexEventHelper {
        /// <summary>
        /// Marks the first extended analog -- a PF.
        /// </summary>
        public const MaidExtendedAnalogEvent FirstExtendedAnalogEvent = MaidExtendedAnalogEvent.PowerFactorP1Ph1;

        /// <summary>
        /// Number of master channels.
        /// </summary>
        public const int MasterId = 7;

        /// <summary>
        /// The motor count for certain device functions.
        /// </summary>
        public const int MotorCount = 6;

        /// <summary>
        /// Marks the end of extended analog controls.
        /// </summary>
        public const MaidExtendedAnalogEvent NextExtendedAnalogEvent = MaidExtendedAnalogEvent.Count;

        /// <summary>
        /// The number of phases for certain device functions.
        /// </summary>
        public const int PhaseCount = 3;

        /// <summary>
        /// The number of reserved spaces for motors, even if only some
        /// are currently being measured.
        /// </summary>
        private const int reservedMotorCount = 8;

        /// <summary>
        /// Obtains a list of all valid extended analog events.
        /// </summary>
        public static IEnumerable<MaidExtendedAnalogEvent> AllValidExtendedAnalogEvents {
            get {
                foreach (MaidExtendedAnalogEvent item in System.Enum.GetValues(typeof(MaidExtendedAnalogEvent))) {
                    switch (item) {
                        case MaidExtendedAnalogEvent.InvalidEvent:
                        case MaidExtendedAnalogEvent.Count:
                            break;

                        default:
                            yield return item;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Converts the given function code into the function event type, if
        /// it may possibly exist. If no valid event can be created with the
        /// given code returns <c>InvalidEvent</c>.
        /// </summary>
        /// <param name="code">The function code.</param>
        public static ValraVexEvent From(FunctionCode code) {
            ValraVexEvent eventType = (ValraVexEvent)(byte)code;
            if ((byte)eventType == (int)code)
                return eventType;
            else
                switch (code) {
                    case BriraRa.Project.Functions.FunctionCode.PulseOutVolumeIn:
                        return ValraVexEvent.DigitalOutVolumeIn;

                    case BriraRa.Project.Functions.FunctionCode.PulseOutVolumeOut:
                        return ValraVexEvent.DigitalOutVolumeOut;

                    case BriraRa.Project.Functions.FunctionCode.PulseOutVolumeGeneric:
                        return ValraVexEvent.DigitalOutGenericVolume;

                    default:
                        return ValraVexEvent.InvalidEvent;
                }
        }

        /// <summary>
        /// Convert from an extended analog type to a motor code.
        /// </summary>
        /// <param name="extendedType">the type to convert.</param>
        public static int GetMotorCode(MaidExtendedAnalogEvent extendedType) {
            return (((ushort)((int)extendedType - (int)FirstExtendedAnalogEvent) / PhaseCount) % reservedMotorCount) + 1;
        }

        /// <summary>
        /// Converts a device event information to an actual function code. If
        /// the device event is <c>ExtendedFunction</c>, returns the value
        /// <c>FunctionCode.None</c> -- the enum will already be flagged in that
        /// case.
        /// </summary>
        public static FunctionCode ToFunctionCode(ValraVexEvent eventType) {
            switch (eventType) {
                case ValraVexEvent.DigitalOutGenericVolume:
                    return FunctionCode.PulseOutVolumeGeneric;

                case ValraVexEvent.DigitalOutVolumeIn:
                    return FunctionCode.PulseOutVolumeIn;

                case ValraVexEvent.DigitalOutVolumeOut:
                    return FunctionCode.PulseOutVolumeOut;

                case ValraVexEvent.ExtendedFunction:
                    return FunctionCode.None;

                default:
                    return (FunctionCode)eventType;
            }
        }

        /// <summary>
        /// Converts a device event information to a validated function code. If
        /// the device event is <c>ExtendedFunction</c>, returns <c>null</c>.
        /// </summary>
        public static FunctionCode? ToValidatedFunctionCode(ValraVexEvent eventType) {
            return eventType == ValraVexEvent.ExtendedFunction ? null :
                System.Enum.IsDefined(typeof(FunctionCode), (int)eventType) ? (FunctionCode)eventType : (FunctionCode?)null;
        }
    }
}
