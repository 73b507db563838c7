/*
 * Keeps a current transformer size and an optional phase offset mode, copies them into a new
 * instance, and compares instances by those two values. Equals and GetHashCode read the same pair,
 * so equal instances hash alike.
 */
using System;

namespace BriraRa.Project.Configuration
{
    /// <summary>
    /// Represents the configuration of a WattNode.
    /// </summary>
    public sealed class WattNodeConfiguration 
    {
        public const double MaxFrequency = 100; // 100 hz
        public const double MaxVoltage = 1000; // 1000 V
      
        /// <summary>
        /// Both properties are value types, so the copy shares no state with the original.
        /// </summary>
        public WattNodeConfiguration Clone( )
        {
            return new WattNodeConfiguration
            {
                CurrentTransformerSize = CurrentTransformerSize,
                PhaseOffsetMode = PhaseOffsetMode
            };
        }
        public bool Equals(WattNodeConfiguration other)
        {
            // Two unset PhaseOffsetMode values count as equal here.
            if(other == null || CurrentTransformerSize != other.CurrentTransformerSize || PhaseOffsetMode != other.PhaseOffsetMode)
                return false;

            return true;
        }
        public override bool Equals(object obj)
        {
            return Equals(obj as WattNodeConfiguration);
        }
        public override int GetHashCode()
        {
            // An unset PhaseOffsetMode hashes to 0, leaving only the size's hash.
            return CurrentTransformerSize.GetHashCode() ^ PhaseOffsetMode.GetHashCode();
        }


        public UInt16 CurrentTransformerSize { get; set; }
        public WattNodePhaseOffsetMode? PhaseOffsetMode{ get; set; }

    }
}
