using System;                                                                   // NOTE: en realidad sí se usa
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using BriraRa.Common.Units.Converters;                                         // NOTE: En realidad sí se usa
using BriraRa.Common.Utilities;
using BriraRa.Common.WinForms;
using BriraRa.BraveTia.Controls.LiftStation;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;



namespace BriraRa.Controls.Station
{
    public partial class CombinationFlowsControl : UserControl
    {
        #region Constantes y varibles privadas
        private const String keyColumnFlow = "Flow";
        private const String keyColumnPumps = "Pumps";

        private const Int32 supportedPumps = 8;                                 // Soporta sólo 8 bombas

        private Double[] flows = null;
        private Boolean loadDone = false;

        private Int32 displayedPumpCount = 0;

        private FlowUnit oldFlowUnit;
        #endregion

        public CombinationFlowsControl()
        {
            InitializeComponent();
        }



        public void CommitRow()
        {
            gridFlow.PerformAction(UltraGridAction.CommitRow);
        }


        public void LoadData(Int32 pumpCount, params Double[] combinationFlows)
        {
            if (pumpCount > supportedPumps)                                     // Si supera el límite, abortar
                throw new ArgumentOutOfRangeException();

            this.displayedPumpCount = pumpCount;

            Int32 combinationCount = 1 << pumpCount;                            // Crear un arreglo de caudales con todas las posibles combinaciones posibles, y no posibles.
            this.flows = new Double[combinationCount];
            if (combinationFlows != null)
                Array.Copy(combinationFlows, this.flows, combinationFlows.Length);
            for (Int32 i = (combinationFlows != null ? combinationFlows.Length : 0); i != combinationCount; i++)
                this.flows[i] = Double.NaN;

            if (this.loadDone)
            {
                UpdateColumnsVisibility();
                LoadRows();
                UpdateRowsVisibility();
                UpdateUnits();
            }
        }



        #region Private methods

        private UltraGridColumn GetPumpColumn(Int32 pump)
        {
            String caption = String.Format("Pump {0}", pump);
            return this.gridFlow.Rows.Band.Columns[caption];
        }



        private void InitializeColumnsCaptions()
        {
	        ColumnsCollection colums = this.gridFlow.Rows.Band.Columns;
            for (Int32 i = 1; i <= supportedPumps; i++)                         // Recorrer todas las columnas de tipo Pump
            {
                String columnName = String.Format("Pump {0}", i);                // Obtener su nombre
                colums[columnName].Header.Caption =                             // Colocar el nombre de bomba correspondiente
                    String.Format(LiftStationResources.CaptionPumpN, i);
            }


            colums[CombinationFlowsControl.keyColumnFlow].Header.Caption = LiftStationResources.CaptionFlow;
            colums[CombinationFlowsControl.keyColumnPumps].Header.Caption = LiftStationResources.CaptionPumps;
        }



        private void LoadRows()
        {
            this.ultraDataSourceFlow.Rows.Clear();                              // Eliminar todas las filas que pudiera tener el DataSource

            Int32 simultaneousPumps = Math.Min(displayedPumpCount, supportedPumps);
            UInt16 powCombinations = (UInt16)(1 << simultaneousPumps);           // Calcular la cantidad de posibles combinaciones

            Boolean[] onOffs = new Boolean[supportedPumps];                      // Crear un arreglo de bomba encendida o apagada
                                                                                
            String listSeparator = LiftStationResources.StringListSeparator;     // Obtener el caracter separador estándar de cadenas
            String listLastSeparator = LiftStationResources.StringListLastSeparator;

            for (UInt16 combination = 1; combination != powCombinations; combination++)   // Recorrer todas las posibles combinaciones, exceptuando la 0, que está apagado todo (asumir)
            {
                UInt32 pumps = 0;                                               // Cantidad de bombas prendidas para esta combinación
                UInt32 required = 0;                                            // Cantidad de bombas requeridas, saber cuál es la última encendida
                StringBuilder caption = new StringBuilder();                    // Cadena de texto para almacenar el texto descriptivo

                Int32 mark = -1;
                for (UInt32 p = 0, q = 1; p != supportedPumps; p++)             // Iterar por los bits de la combinación
                {
                    Boolean bit = (combination & q) != 0;                       // Indica si el bit especificado por 'p' es encendido o apagado
                    onOffs[p] = bit;                                            // Almacenar preferentemente en el arreglo

                    if (bit == true)                                            // Si el bit indica encendido, contar este como una bomba encendida más
                    {
                        pumps++;                                                // Incrementar la cantidad de bombas encendidas
                        required = p + 1;                                       // Incrementar la bomba requerida

                        if (caption.Length > 0)                                 // Cuando detecte alguien especificado, 
                        {                                                       // y también si esto no es lo primero
                            mark = caption.Length;                              // Almacenar la posición de separación
                            caption.Append(listSeparator);                      // Añadir entonces un separador antes de la bomba
                        }

                        caption.AppendFormat("{0:N0}", (p + 1));                // Añadir la bomba encendida
                    }

                    q *= 2;                                                     // Incrementar siguiente bomba para la máscara
                }


                String finalCaption = caption.ToString();                       // Para imprimir la combinación de bombas que están prendidas
                if (mark >= 0 && listSeparator != listLastSeparator)            // Colocar el separador especial antes de la última bomba, sólo si hay
                    finalCaption = finalCaption.Remove(mark, listSeparator.Length).Insert(mark, listLastSeparator);

                UInt32 sortCode = (pumps << 16) + 65535U - BinaryEncoding.ReverseBits((byte)combination);  // Crear un código para ordenar

                UltraDataRow dataRow = this.ultraDataSourceFlow.Rows.Add(new Object[] {   // Añadir la fila que contiene la información correspondiente
                    onOffs[0],
                    onOffs[1],
                    onOffs[2],
                    onOffs[3],
                    onOffs[4],
                    onOffs[5],
                    onOffs[6],
                    onOffs[7],
                    pumps, sortCode, required, finalCaption, null });

                dataRow.Tag = combination;
            }
        }



        private void UpdateColumnsVisibility()
        {
            for (Int32 i = 1; i <= supportedPumps; i++)                         // Recorrer todas las columnas de tipo Pump
            {
                GetPumpColumn(i).Hidden = (i > displayedPumpCount);
            }
        }



        private void UpdateRowsVisibility()
        {
            ColumnFilter filterRequired = this.gridFlow.Rows.Band.ColumnFilters["Required"];
            filterRequired.FilterConditions.Clear();
            filterRequired.FilterConditions.Add(FilterComparisionOperator.LessThanOrEqualTo, this.displayedPumpCount);
        }



        private void UpdateUnits()
        {
            if (flows == null)
                return;

            FlowUnitConverter converter = this.unitComponent.Manager.FlowUnitConverter;

            String unitSymbol = converter.UnitSymbol;
            foreach (SummarySettings summaries in this.gridFlow.Rows.Band.Summaries)
                summaries.DisplayFormat = unitSymbol;

            this.gridFlow.Rows.Band.Columns[CombinationFlowsControl.keyColumnFlow].Format = String.Format("N{0}", unitComponent.Manager.ComputeFlowDecimals());
            foreach (UltraDataRow row in this.ultraDataSourceFlow.Rows)
            {
                UInt16? combination = row.Tag as UInt16?;
                if (combination != null)
                {
                    Double flow = this.flows[combination.Value];

                    if (Double.IsNaN(flow))
                        row[CombinationFlowsControl.keyColumnFlow] = null;
                    else
                        row[CombinationFlowsControl.keyColumnFlow] = converter.ConvertTo(flow);
                }
            }
        }
        #endregion 



        #region Eventos de la forma

        private void CombinationFlowsControl_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            
            InitializeColumnsCaptions();

            this.oldFlowUnit = this.unitComponent.Manager.FlowUnitConverter.UserUnit;

            for (int i = 1; i <= CombinationFlowsControl.supportedPumps; i++)
            {
                this.gridFlow.Helper.SetStateAppearanceForMotor(i, GetPumpColumn(i));
            }

            UpdateColumnsVisibility();
            if (this.flows != null)
            {
                LoadRows();
                UpdateRowsVisibility();
                UpdateUnits();
            }

            this.loadDone = true;

            this.unitComponent.OnUnitChanged += this.unitManager_OnUnitChanged;
            this.unitComponent.OnUnitChanging += this.unitManager_OnUnitChanging;
        }



        protected override void Dispose(Boolean disposing)
        {
            if (disposing) {
                if (this.unitComponent != null) {
                    this.unitComponent.OnUnitChanged -= this.unitManager_OnUnitChanged;
                    this.unitComponent.OnUnitChanging -= this.unitManager_OnUnitChanging;
                    this.unitComponent = null;
                }

                if (components != null) {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion



        #region Eventos de UnitManager

        private void unitManager_OnUnitChanged(object sender, EventArgs e)
        {
            if (this.unitComponent.Manager.FlowUnitConverter.UserUnit != this.oldFlowUnit)
            {
                UpdateUnits();
                this.oldFlowUnit = this.unitComponent.Manager.FlowUnitConverter.UserUnit;
            }
        }



        private void unitManager_OnUnitChanging(object sender, EventArgs e)
        {
        }
        #endregion



        #region Eventos de UltraGrid

        private void ultraDataSourceFlow_RowEndEdit(object sender, RowEndEditEventArgs e)
        {
            UInt16? combination = e.Row.Tag as UInt16?;
            if (combination != null)                                            // Toda fila principal de un registro
            {
                Double? userFlow = e.Row.GetCellValue(CombinationFlowsControl.keyColumnFlow) as Double?;
                Double? baseFlow = this.unitComponent.Manager.FlowUnitConverter.ConvertFrom(userFlow);
                this.flows[combination.Value] = (Double)(baseFlow != null ? baseFlow : Double.NaN);

                if (CombinationFlowEndEdit != null)
                {
                    CombinationFlowEndEditArgs args = new CombinationFlowEndEditArgs(combination.Value, baseFlow);
                    CombinationFlowEndEdit.Invoke(this, args);
                }
            }
        }

        #endregion



        #region Eventos de CombinationFlwoControl

        public event EventHandler<CombinationFlowEndEditArgs> CombinationFlowEndEdit;
        #endregion
    }
}
