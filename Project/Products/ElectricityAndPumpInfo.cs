/*
 * Models a site's phase count and pump mix, and ActualAllPhases decides whether the current on
 * every phase fits within four measurement inputs. The derived pump counts limit the
 * variable-speed count to the total number of pumps and treat the remaining pumps as fixed speed.
 * Clone copies all six settings and Equals compares all six, while the hash uses only three of
 * them.
 */
using System;

namespace BriraRa.Project.Products
{
    public class ElectricityAndPumpInfo : ICloneable
    {
        public ElectricityAndPumpInfo()
        {
            // A new instance measures variable-speed pumps per pump and has no WattNode
            // measurement.
            VariableSpeedPumpsCurrent = PumpMeasureMode.PerPump;
            WattNodeMeasures = PumpMeasureMode.None;
        }

        public bool ActualAllPhases
        {
            get
            {
                // The channel count below is checked only when all phases are wanted or there is
                // one phase. Otherwise the result is false.
                var enough = AllPhases || Phases == 1;

                if (enough)
                {
                    //we have all phases or only one phase this oversimplifies a bit because we could
                    //have 3 variable speed pumps and one wattnode measuring 2 phases out of 3, which would
                    //also give us all info ...
                    var pumps = ActualVariableSpeedPumps;
                    var fixpumps = ActualFixedSpeedPumps;
                    // Example: with 3 phases, 2 pumps and 1 variable-speed pump, this gives 1 +
                    // 1*3 = 4, and PerPump then adds 3, so 7 > 4 gives false.
                    var channels = pumps + fixpumps * Phases;

                    switch (VariableSpeedPumpsCurrent)
                    {
                        // Global adds one set of phase channels shared by all variable-speed
                        // pumps. None adds nothing.
                        case PumpMeasureMode.Global:
                            if (ActualVariableSpeedPumps > 0)
                            {
                                channels += Phases;
                            }
                            break;
                        case PumpMeasureMode.PerPump:
                            channels += pumps * Phases;
                            break;
                    }

                    enough = channels <= 4; //nr opf inputs
                }

                return enough;
            }
        }

        public int ActualFixedSpeedPumps
        {
            get
            {
                // This is never negative, because the variable-speed count is capped at Pumps.
                return Pumps - ActualVariableSpeedPumps;
            }
        }

        public int ActualVariableSpeedPumps
        {
            get
            {
                // With 2 pumps and VariableSpeedPumps set to 5, this gives 2.
                return Math.Min(Pumps, VariableSpeedPumps);
            }
        }

        public bool AllPhases { get; set; }

        public int Phases { get; set; }

        public int Pumps { get; set; }

        public int VariableSpeedPumps { get; set; }

        public PumpMeasureMode VariableSpeedPumpsCurrent { get; set; }

        public PumpMeasureMode WattNodeMeasures { get; set; }
        
        public ElectricityAndPumpInfo Clone()
        {
            return new ElectricityAndPumpInfo
            {
                AllPhases = this.AllPhases,
                Phases = Phases,
                Pumps = Pumps,
                VariableSpeedPumpsCurrent = VariableSpeedPumpsCurrent,
                VariableSpeedPumps = VariableSpeedPumps,
                WattNodeMeasures = WattNodeMeasures,
            };
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as ElectricityAndPumpInfo);
        }

        public bool Equals(ElectricityAndPumpInfo info)
        {
            return info != null
                && AllPhases == info.AllPhases
                && Phases == info.Phases
                && Pumps == info.Pumps
                && VariableSpeedPumpsCurrent == info.VariableSpeedPumpsCurrent
                && VariableSpeedPumps == info.VariableSpeedPumps
                && WattNodeMeasures == info.WattNodeMeasures;
        }

        public override int GetHashCode()
        {
            // Equal objects still hash the same, because every field used here is also compared by
            // Equals.
            return Phases.GetHashCode() ^ Pumps.GetHashCode() ^ VariableSpeedPumps.GetHashCode();
        }
    }
}
