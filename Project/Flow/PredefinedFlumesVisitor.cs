/*
 * Records which predefined flumes can be chosen for the last formula visited. Leopold-Lagco,
 * Palmer-Bowlus and Parshall formulas store their constant table together with width, height and
 * flow units. Every other formula stores an empty list. All and Find read the list lazily: each
 * enumeration builds new PredefinedFlumeData objects, and each object's factory turns its table
 * row into a FlowFormulaStandard using the visitor's units.
 */
namespace BriraRa.Project.Flow
{
    using BriraRa.Common.Units.Converters;
    using System;
    using System.Collections.Generic;

    public class PredefinedFlumesVisitor : IFlowFormulaVisitor
    {
        /// <summary>
        /// Null until the first Visit, which is why All throws InvalidOperationException before any
        /// formula has been visited.
        /// </summary>
        private Func<IEnumerable<PredefinedFlumeData>> getFlumes = null;

        public IEnumerable<PredefinedFlumeData> All
        {
            get
            {
                if (this.getFlumes == null)
                {
                    throw new InvalidOperationException();
                }
                // Enumerates afresh on every read, so flumes from two reads are different
                // instances even for the same row.
                return this.getFlumes();
            }
        }

        /// <summary>
        /// Returns the first flume in table order whose Width lies within width plus or minus
        /// tolerance, bounds included, or null if none does. For example, Find(6, 0.5) accepts
        /// widths from 5.5 to 6.5. Units are not compared.
        /// </summary>
        public PredefinedFlumeData Find(double width, double tolerance)
        {
            foreach (var flume in this.All)
            {
                if (flume.Width >= width - tolerance && flume.Width <= width + tolerance)
                {
                    return flume;
                }
            }
            return null;
        }

        /// <summary>
        /// These units are set only by the three flume visits; a visit that stores an empty list
        /// leaves the earlier values in place.
        /// </summary>
        public FlowUnit FlowUnit { get; private set; }

        public LengthUnit HeightUnit { get; private set; }

        public LengthUnit WidthUnit { get; private set; }

        #region IFlowFormulaVisitor Members

        /// <summary>
        /// Formulas without standard sizes get an empty list, so All returns no flumes instead of
        /// throwing.
        /// </summary>
        public void Visit(FlowFormulaCaliforniaPipe element)
        {
            this.SetNoPredefinedFlumes();
        }

        public void Visit(FlowFormulaCipollettiWeir element)
        {
            this.SetNoPredefinedFlumes();
        }

        public void Visit(FlowFormulaContractedRectangularWeir element)
        {
            this.SetNoPredefinedFlumes();
        }

        public void Visit(FlowFormulaLeopoldLagco element)
        {
            var standardFlumes = new StandardFlumeData[] {
                new StandardFlumeData( 4f, 0.8448f, 0f, 1.0f, 1.547f),
                new StandardFlumeData( 6f, 1.2430f, 0f, 1.0f, 1.547f),
                new StandardFlumeData( 8f, 1.6360f, 0f, 1.0f, 1.547f),
                new StandardFlumeData(10f, 2.0230f, 0f, 1.0f, 1.547f),
                new StandardFlumeData(12f, 2.4070f, 0f, 1.0f, 1.547f),
                new StandardFlumeData(15f, 2.9770f, 0f, 1.0f, 1.547f),
                new StandardFlumeData(18f, 3.5420f, 0f, 1.0f, 1.547f),
                new StandardFlumeData(21f, 4.1030f, 0f, 1.0f, 1.547f),
                new StandardFlumeData(24f, 4.6600f, 0f, 1.0f, 1.547f),
                new StandardFlumeData(30f, 5.7640f, 0f, 1.0f, 1.547f),
            };

            // Flumes from this table carry inches as their width unit; formulas built from them
            // use feet for height and US gallons per minute for flow.
            this.SetPredefinedFlumes(element, standardFlumes, LengthUnit.Inches, LengthUnit.Feet, FlowUnit.USGallonsPerMinute);
        }

        public void Visit(FlowFormulaLookUpTable element)
        {
            this.SetNoPredefinedFlumes();
        }

        public void Visit(FlowFormulaManningOpenChannel element)
        {
            this.SetNoPredefinedFlumes();
        }

        public void Visit(FlowFormulaManningPipe element)
        {
            this.SetNoPredefinedFlumes();
        }

        public void Visit(FlowFormulaMeasured element)
        {
            this.SetNoPredefinedFlumes();
        }

        public void Visit(FlowFormulaNone element)
        {
            this.SetNoPredefinedFlumes();
        }

        public void Visit(FlowFormulaPalmerBowlus element)
        {
            // Each row becomes one selectable flume: its W becomes the flume width, and its A to D
            // become the parameters of the FlowFormulaStandard created for it.
            var standardFlumes = new StandardFlumeData[] {
                new StandardFlumeData(  4f, 1.73f,     0.00588f, 1.0f, 1.9573f),
                new StandardFlumeData(  6f, 2.071f,    0.005421f, 1.0f, 1.9025f),
                new StandardFlumeData(  8f, 2.837f,    0.01456f, 1.0f, 1.9724f),
                new StandardFlumeData( 10f, 2.843f,    0.0161f, 1.0f, 1.953f),
                new StandardFlumeData( 12f, 3.142f,    0.017f, 1.0f, 1.9362f),
                new StandardFlumeData( 15f, 3.574f,    0.01682f, 1.0f, 1.9062f),
                new StandardFlumeData( 18f, 3.988f,    0.01875f, 1.0f, 1.8977f),
                new StandardFlumeData( 21f, 4.223f,    0.039f, 1.0f, 1.9619f),
                new StandardFlumeData( 24f, 4.574f,    0.0408f, 1.0f, 1.9497f),
                new StandardFlumeData( 27f, 4.97f,     0.038f, 1.0f, 1.9269f),
                new StandardFlumeData( 30f, 5.022f,    0.0625f, 1.0f, 1.9663f),
                new StandardFlumeData( 36f, 5.462f,    0.08f, 1.0f, 1.991f),
                new StandardFlumeData( 42f, 6.12f,     0.078f, 1.0f, 1.9628f),
                new StandardFlumeData( 60f, 7.138f,    0.126f, 1.0f, 1.9833f),
                new StandardFlumeData( 72f, 7.839f,   0.155f, 1.0f, 1.9871f),
            };

            this.SetPredefinedFlumes(element, standardFlumes,
                LengthUnit.Inches, LengthUnit.Feet, FlowUnit.USGallonsPerMinute);
        }

        public void Visit(FlowFormulaParshall element)
        {
            var standardFlumes = new StandardFlumeData[] {
                new StandardFlumeData(   1f, 0.338f,  0f, 1.0f, 1.55f),
                new StandardFlumeData(   2f, 0.676f,  0f, 1.0f, 1.55f),
                new StandardFlumeData(   3f, 0.992f,  0f, 1.0f, 1.547f),
                new StandardFlumeData(   6f, 2.06f,  0f, 1.0f, 1.58f),
                new StandardFlumeData(   9f, 3.07f,  0f, 1.0f, 1.53f),
                new StandardFlumeData(  12f, 4f,  0f, 1.0f, 1.522f),
                new StandardFlumeData(  18f, 6f,  0f, 1.0f, 1.538f),
                new StandardFlumeData(  24f, 8f,  0f, 1.0f, 1.55f),
                new StandardFlumeData(  36f, 12f,  0f, 1.0f, 1.566f),
                new StandardFlumeData(  48f, 16f,  0f, 1.0f, 1.578f),
                new StandardFlumeData(  54f, 20f,  0f, 1.0f, 1.587f),
                new StandardFlumeData(  60f, 24f,  0f, 1.0f, 1.595f),
                new StandardFlumeData(  72f, 28f,  0f, 1.0f, 1.601f),
                new StandardFlumeData(  84f, 32f,  0f, 1.0f, 1.607f),
                new StandardFlumeData( 120f, 39.38f, 0f, 1.0f, 1.600f),
                new StandardFlumeData( 144f, 46.75f, 0f, 1.0f, 1.600f),
                new StandardFlumeData( 180f, 57.81f, 0f, 1.0f, 1.600f),
                new StandardFlumeData( 240f, 76.25f,  0f, 1.0f, 1.600f),
                new StandardFlumeData( 300f, 94.69f,  0f, 1.0f, 1.600f),
                new StandardFlumeData( 360f, 113.13f,  0f, 1.0f, 1.600f),
                new StandardFlumeData( 480f, 150,  0f, 1.0f, 1.600f),
                new StandardFlumeData( 600f, 186.88f,  0f, 1.0f, 1.600f),
            };

            this.SetPredefinedFlumes(element, standardFlumes,
                LengthUnit.Inches, LengthUnit.Feet, FlowUnit.USGallonsPerMinute);
        }

        public void Visit(FlowFormulaPolynomial element)
        {
            this.SetNoPredefinedFlumes();
        }

        public void Visit(FlowFormulaStandard element)
        {
            this.SetNoPredefinedFlumes();
        }

        public void Visit(FlowFormulaSuppressedRectangularWeir element)
        {
            this.SetNoPredefinedFlumes();
        }

        public void Visit(FlowFormulaVNotchWeir element)
        {
            this.SetNoPredefinedFlumes();
        }

        #endregion

        /// <summary>
        /// Builds a new formula from one row's A to D, reading HeightUnit and FlowUnit when the
        /// factory runs, not when the table was stored.
        /// </summary>
        private FlowFormulaBase CreateFormula(StandardFlumeData[] data, int index)
        {
            return new FlowFormulaStandard(data[index].A, data[index].B, data[index].C, data[index].D, this.HeightUnit, this.FlowUnit);
        }

        private IEnumerable<PredefinedFlumeData> EnumerateFlumes(FlowFormulaBase sourceFormula, StandardFlumeData[] data)
        {
            for (var i = 0; i < data.Length; ++i)
            {
                // A per-iteration copy is needed because a for loop shares one variable across
                // closures; without it, every factory would see i equal to data.Length and index
                // past the end.
                var index = i;
                yield return new PredefinedFlumeData(data[i].W, this.WidthUnit, sourceFormula, () => this.CreateFormula(data, index));
            }
        }

        /// <summary>
        /// An iterator that yields nothing; each read gives a new empty sequence.
        /// </summary>
        private static IEnumerable<PredefinedFlumeData> NoPredefinedFlumes
        {
            get
            {
                yield break;
            }
        }

        private void SetNoPredefinedFlumes()
        {
            this.getFlumes = () => NoPredefinedFlumes;
        }
        private void SetPredefinedFlumes(FlowFormulaBase sourceFormula, StandardFlumeData[] data, LengthUnit widthUnit, LengthUnit heightUnit, FlowUnit flowUnit)
        {
            this.WidthUnit = widthUnit;
            this.HeightUnit = heightUnit;
            this.FlowUnit = flowUnit;
            // Captures this table and source formula; nothing is enumerated until All is read.
            this.getFlumes = () => this.EnumerateFlumes(sourceFormula, data);
        }
    }
}
