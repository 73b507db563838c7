/*
 * Reports whether a flow formula id takes a channel width as its first parameter, by matching it
 * against a fixed set of nine ids.
 */
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Flow
{
    public class FlowFormulaHelper
    {
        
        public static bool IsParameter1ChannelWidth(FlowFormulaId id)
        {
            switch (id)
            {
                case FlowFormulaId.ManningPipe:
                case FlowFormulaId.ManningOpenChannel:
                case FlowFormulaId.ContractedRectangularWeir:
                case FlowFormulaId.SuppressedRectangularWeir:
                case FlowFormulaId.CipollettiWeir:
                case FlowFormulaId.CaliforniaPipe:
                case FlowFormulaId.Parshall:
                case FlowFormulaId.PalmerBowlus:
                case FlowFormulaId.LeopoldLagco:
                    return true;
            }
            // Every other id falls through to false, including None, Measured, VNotchWeir and the
            // standard and polynomial ids.
            return false;
        }
    }
}
