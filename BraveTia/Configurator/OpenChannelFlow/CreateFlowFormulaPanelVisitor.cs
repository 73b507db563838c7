/*
 * Maps a flow formula to the settings its configuration panel needs, using the visitor pattern.
 * Each Visit overload first calls PreVisit to reset the shared fields to defaults, then overrides
 * the panel factory and display flags for that formula type. Callers read CreatePanel,
 * DisplayEstimationPanel, DisplayOverflowWarning and Image after a visit. The fields describe only
 * the most recently visited formula.
 */
using System;
using System.Drawing;

using BriraRa.Project.Configuration;
using BriraRa.Project.Flow;

namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
    class CreateFlowFormulaPanelVisitor : IFlowFormulaVisitor
    {
        public Func<DeviceConfiguration, FlowFormulaBasePanel> CreatePanel { get { return createPanel; } }

        public bool DisplayEstimationPanel { get { return displayEstimationPanel; } }

        /// <summary>
        /// A null flag reads as true. PreVisit leaves it null, and the lookup-table visit sets it
        /// to null, so a lookup table still reports the overflow warning.
        /// </summary>
        public bool DisplayOverflowWarning { get { return displayOverflowWarning ?? true; } }

        public Image Image
        {
            get
            {
                // The image loads lazily, once per visit. PreVisit sets the flag, and the first
                // read clears it and looks up the resource by the name of the formula id. If that
                // lookup yields no Image, null is kept and not retried until the next visit.
                if (loadDefaultImage)
                {
                    loadDefaultImage = false;
                    image = FlowFormulaImagesResources.ResourceManager.GetObject(formulaId.ToString()) as Image;
                }

                return image;
            }
        }

        public void Visit(FlowFormulaCaliforniaPipe element)
        {
            // PreVisit must run first because it records the id and resets every field. Each
            // overload then sets only what differs from those defaults.
            PreVisit(element);

            createPanel = context => FlowWeir.CreateForCaliforniaPipe(context);
            displayOverflowWarning = true;
        }

        public void Visit(FlowFormulaCipollettiWeir element)
        {
            PreVisit(element);

            createPanel = context => FlowWeir.CreateForWeir(context);
            displayOverflowWarning = true;
        }

        public void Visit(FlowFormulaContractedRectangularWeir element)
        {
            PreVisit(element);

            createPanel = context => FlowWeir.CreateForWeir(context);
            displayOverflowWarning = true;
            displayEstimationPanel = true;
        }

        public void Visit(FlowFormulaLeopoldLagco element)
        {
            PreVisit(element);

            createPanel = context => new FlowPredefinedFlume(context);
            displayOverflowWarning = true;
        }

        public void Visit(FlowFormulaLookUpTable element)
        {
            PreVisit(element);

            createPanel = context => new FlowFormulaLookupTable(context);
            // Null here is read back as true by DisplayOverflowWarning, not as false.
            displayOverflowWarning = null;
            displayEstimationPanel = false;
        }

        public void Visit(FlowFormulaManningOpenChannel element)
        {
            PreVisit(element);

            createPanel = context => FlowManning.CreateForOpenChannel(context);
            displayOverflowWarning = true;
        }

        public void Visit(FlowFormulaManningPipe element)
        {
            PreVisit(element);

            createPanel = context => FlowManning.CreateForPipe(context);
            displayOverflowWarning = true;
        }

        public void Visit(FlowFormulaMeasured element)
        {
            PreVisit(element);

            createPanel = context => new FlowMeasured(context);
            displayOverflowWarning = false;
            displayEstimationPanel = false;
        }

        /// <summary>
        /// No factory is assigned here, so CreatePanel keeps the PreVisit factory, which returns
        /// null for any configuration.
        /// </summary>
        public void Visit(FlowFormulaNone element)
        {
            PreVisit(element);

            displayOverflowWarning = false;
            displayEstimationPanel = false;
        }

        public void Visit(FlowFormulaPalmerBowlus element)
        {
            PreVisit(element);

            createPanel = context => new FlowPredefinedFlume(context);
            displayOverflowWarning = true;
        }

        public void Visit(FlowFormulaParshall element)
        {
            PreVisit(element);

            createPanel = context => new FlowPredefinedFlume(context);
            displayOverflowWarning = true;
        }

        public void Visit(FlowFormulaPolynomial element)
        {
            PreVisit(element);

            createPanel = context => new FlowPolynomial(context);
            displayOverflowWarning = true;
        }

        public void Visit(FlowFormulaStandard element)
        {
            PreVisit(element);

            createPanel = context => new FlowFormulaStd(context);
            displayOverflowWarning = true;
        }

        public void Visit(FlowFormulaSuppressedRectangularWeir element)
        {
            PreVisit(element);

            createPanel = context => FlowWeir.CreateForWeir(context);
            displayOverflowWarning = true;
        }

        public void Visit(FlowFormulaVNotchWeir element)
        {
            PreVisit(element);

            createPanel = context => FlowWeir.CreateForVNotch(context);
            displayOverflowWarning = true;
        }

        private void PreVisit(FlowFormulaBase flowFormula)
        {
            formulaId = flowFormula.Id;

            // The defaults are a factory that returns null, an unset overflow flag, a shown
            // estimation panel, and an image cleared and marked for reload.
            createPanel = context => null;
            displayOverflowWarning = null;
            displayEstimationPanel = true;
            loadDefaultImage = true;
            image = null;
        }

        private Image image;
        private FlowFormulaId formulaId;
        private Func<DeviceConfiguration, FlowFormulaBasePanel> createPanel;
        private bool displayEstimationPanel;
        private bool? displayOverflowWarning;
        private bool loadDefaultImage;
    }
}
