/*
 * Declares the flow formula identifiers, a visitor interface with one Visit overload per formula
 * class, and the preset Manning coefficient identifiers. FlowFormulaId is stored as a byte, and
 * its members take the implicit values 0 through 14 in declaration order. Inserting or reordering
 * members therefore shifts every later value.
 */
using System.Xml.Serialization;
using System.Data.Odbc;

namespace BriraRa.Project.Flow {
    /// <summary>
    /// Indicates the formula used to calculate flow from level/pressure in a device.
    /// </summary>
    public enum FlowFormulaId : byte {
        /// <summary>
        /// None is 0, so a default or zero-initialized FlowFormulaId reads as None.
        /// </summary>
        None,

        ManningPipe,
        ManningOpenChannel,
        VNotchWeir,
        ContractedRectangularWeir,
        SuppressedRectangularWeir,
        CipollettiWeir,

        CaliforniaPipe,
        StandardFlowFormula,
        PolynomialFlowFormula,
        LookUpTable,
        Measured,

        Parshall,
        PalmerBowlus,
        LeopoldLagco,
    }

    /// <summary>
    /// Defines a visitor for flow description.
    /// </summary>
    public interface IFlowFormulaVisitor {
        /// <summary>
        /// Each formula class has its own overload. Adding a formula class needs a new method here,
        /// and every implementer must then provide it.
        /// </summary>
        void Visit(FlowFormulaCaliforniaPipe element);
        void Visit(FlowFormulaCipollettiWeir element);
        void Visit(FlowFormulaLeopoldLagco element);
        void Visit(FlowFormulaLookUpTable element);
        void Visit(FlowFormulaManningPipe element);
        void Visit(FlowFormulaManningOpenChannel element);
        void Visit(FlowFormulaContractedRectangularWeir element);
        void Visit(FlowFormulaMeasured element);
        void Visit(FlowFormulaPalmerBowlus element);
        void Visit(FlowFormulaParshall element);
        void Visit(FlowFormulaPolynomial element);
        void Visit(FlowFormulaStandard element);
        void Visit(FlowFormulaSuppressedRectangularWeir element);
        void Visit(FlowFormulaVNotchWeir element);
        void Visit(FlowFormulaNone element);
    }

    /// <summary>
    /// Indicates the index for preset Manning's Coefficient values.
    /// </summary>
    public enum ManningCoefficientId : int {
        /// <summary>
        /// Values are implicit from 0 in declaration order, so Plastic is 0 and Custom is 9.
        /// </summary>
        Plastic,
        UnpaintedSteel,
        PaintedSteel,
        ClayTile,
        FinishedConcrete,
        Clay,
        CastIron,
        UnfinishedConcrete,
        MetalStormDrain,
        Custom,
    };
}
