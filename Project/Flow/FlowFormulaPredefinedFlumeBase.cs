/*
 * Base for flumes chosen from a predefined table. SelectFlume looks up the table entry whose width
 * matches the given width and keeps it in SelectedFlume. GetInternalFormula then builds its
 * formula from that entry, or returns NoInternalFlowFormula while nothing is selected.
 */
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Flow
{
    public abstract class FlowFormulaPredefinedFlumeBase : FlowFormulaBase
    {

        protected FlowFormulaPredefinedFlumeBase(FlowFormulaId id)
            : base(id)
        {

        }

        public override FlowFormulaBase GetInternalFormula()
        {
            return SelectedFlume != null ? SelectedFlume.CreateFormula() : NoInternalFlowFormula;
        }

        public PredefinedFlumeData SelectedFlume { get; set; }

        public void SelectFlume(double? width, LengthUnit widthUnit)
        {
            if (width.HasValue)
            {
                LengthUnitConverter conv = new LengthUnitConverter();

                // The match tolerance of 0.0001 is given in the converter's base unit and is
                // converted into the table's width unit before Find.
                double epsilon = 0.1 / 1000;
                double widthInMM = width.Value;

                // A width already in the table's unit is used as is; otherwise it goes from
                // widthUnit to the converter's base unit and then into the table's unit.
                if (widthUnit != PredefinedFlumesVisitor.WidthUnit)
                {
                    conv.UserUnit = widthUnit;
                    widthInMM = conv.ConvertFrom(widthInMM);
                    conv.UserUnit = PredefinedFlumesVisitor.WidthUnit;
                    widthInMM = conv.ConvertTo(widthInMM);
                }

                conv.UserUnit = PredefinedFlumesVisitor.WidthUnit;
                double epsilonToUserUnits = conv.ConvertTo(epsilon);

                SelectedFlume = PredefinedFlumesVisitor.Find(widthInMM, epsilonToUserUnits);
            }
            else
            {
                // A null width clears any earlier selection, so GetInternalFormula falls back to
                // NoInternalFlowFormula.
                SelectedFlume = null;
            }
        }
    }
}
