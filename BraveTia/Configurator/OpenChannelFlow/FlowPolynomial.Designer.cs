using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BriraRa.Common.WinForms;

namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
    partial class FlowPolynomial
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlowPolynomial));
            this.labelA = new System.Windows.Forms.Label();
            this.labelD = new System.Windows.Forms.Label();
            this.labelC = new System.Windows.Forms.Label();
            this.labelB = new System.Windows.Forms.Label();
            this.numericUpDownA = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownB = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownC = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownD = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.labelFlowSymbol = new System.Windows.Forms.Label();
            this.labelHeightSymbol = new System.Windows.Forms.Label();
            this.labelFlowUnit = new System.Windows.Forms.Label();
            this.labelHeightUnit = new System.Windows.Forms.Label();
            this.webBrowserFormula = new System.Windows.Forms.WebBrowser();
            this.labelABCDInfo = new System.Windows.Forms.Label();
            this.labelFlowInfo = new System.Windows.Forms.Label();
            this.labelABCD = new System.Windows.Forms.Label();
            this.labelHeightInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownD)).BeginInit();
            this.SuspendLayout();
            // 
            // labelA
            // 
            resources.ApplyResources(this.labelA, "labelA");
            this.labelA.Name = "labelA";
            // 
            // labelD
            // 
            resources.ApplyResources(this.labelD, "labelD");
            this.labelD.Name = "labelD";
            // 
            // labelC
            // 
            resources.ApplyResources(this.labelC, "labelC");
            this.labelC.Name = "labelC";
            // 
            // labelB
            // 
            resources.ApplyResources(this.labelB, "labelB");
            this.labelB.Name = "labelB";
            // 
            // numericUpDownA
            // 
            this.numericUpDownA.DecimalPlaces = 3;
            resources.ApplyResources(this.numericUpDownA, "numericUpDownA");
            this.numericUpDownA.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownA.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numericUpDownA.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.numericUpDownA.Name = "numericUpDownA";
            this.numericUpDownA.ValueChanged += new System.EventHandler(this.numericUpDownA_ValueChanged);
            // 
            // numericUpDownB
            // 
            this.numericUpDownB.DecimalPlaces = 3;
            this.numericUpDownB.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownB, "numericUpDownB");
            this.numericUpDownB.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numericUpDownB.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.numericUpDownB.Name = "numericUpDownB";
            this.numericUpDownB.ValueChanged += new System.EventHandler(this.numericUpDownB_ValueChanged);
            // 
            // numericUpDownC
            // 
            this.numericUpDownC.DecimalPlaces = 3;
            this.numericUpDownC.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownC, "numericUpDownC");
            this.numericUpDownC.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numericUpDownC.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.numericUpDownC.Name = "numericUpDownC";
            this.numericUpDownC.ValueChanged += new System.EventHandler(this.numericUpDownC_ValueChanged);
            // 
            // numericUpDownD
            // 
            this.numericUpDownD.DecimalPlaces = 3;
            this.numericUpDownD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownD, "numericUpDownD");
            this.numericUpDownD.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numericUpDownD.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.numericUpDownD.Name = "numericUpDownD";
            this.numericUpDownD.ValueChanged += new System.EventHandler(this.numericUpDownD_ValueChanged);
            // 
            // labelFlowSymbol
            // 
            resources.ApplyResources(this.labelFlowSymbol, "labelFlowSymbol");
            this.labelFlowSymbol.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelFlowSymbol.Name = "labelFlowSymbol";
            // 
            // labelHeightSymbol
            // 
            resources.ApplyResources(this.labelHeightSymbol, "labelHeightSymbol");
            this.labelHeightSymbol.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelHeightSymbol.Name = "labelHeightSymbol";
            // 
            // labelFlowUnit
            // 
            resources.ApplyResources(this.labelFlowUnit, "labelFlowUnit");
            this.labelFlowUnit.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelFlowUnit.Name = "labelFlowUnit";
            // 
            // labelHeightUnit
            // 
            resources.ApplyResources(this.labelHeightUnit, "labelHeightUnit");
            this.labelHeightUnit.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelHeightUnit.Name = "labelHeightUnit";
            // 
            // webBrowserFormula
            // 
            this.webBrowserFormula.AllowNavigation = false;
            this.webBrowserFormula.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowserFormula, "webBrowserFormula");
            this.webBrowserFormula.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserFormula.Name = "webBrowserFormula";
            this.webBrowserFormula.ScriptErrorsSuppressed = true;
            this.webBrowserFormula.ScrollBarsEnabled = false;
            this.webBrowserFormula.TabStop = false;
            this.webBrowserFormula.WebBrowserShortcutsEnabled = false;
            this.webBrowserFormula.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserFormula_DocumentCompleted);
            // 
            // labelABCDInfo
            // 
            resources.ApplyResources(this.labelABCDInfo, "labelABCDInfo");
            this.labelABCDInfo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelABCDInfo.Name = "labelABCDInfo";
            // 
            // labelFlowInfo
            // 
            resources.ApplyResources(this.labelFlowInfo, "labelFlowInfo");
            this.labelFlowInfo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelFlowInfo.Name = "labelFlowInfo";
            // 
            // labelABCD
            // 
            resources.ApplyResources(this.labelABCD, "labelABCD");
            this.labelABCD.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelABCD.Name = "labelABCD";
            // 
            // labelHeightInfo
            // 
            resources.ApplyResources(this.labelHeightInfo, "labelHeightInfo");
            this.labelHeightInfo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelHeightInfo.Name = "labelHeightInfo";
            // 
            // FlowPolynomial
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelHeightUnit);
            this.Controls.Add(this.webBrowserFormula);
            this.Controls.Add(this.labelFlowUnit);
            this.Controls.Add(this.labelFlowInfo);
            this.Controls.Add(this.labelHeightInfo);
            this.Controls.Add(this.labelABCDInfo);
            this.Controls.Add(this.numericUpDownA);
            this.Controls.Add(this.numericUpDownD);
            this.Controls.Add(this.labelFlowSymbol);
            this.Controls.Add(this.labelABCD);
            this.Controls.Add(this.labelHeightSymbol);
            this.Controls.Add(this.numericUpDownC);
            this.Controls.Add(this.labelA);
            this.Controls.Add(this.numericUpDownB);
            this.Controls.Add(this.labelD);
            this.Controls.Add(this.labelC);
            this.Controls.Add(this.labelB);
            this.Name = "FlowPolynomial";
            this.Load += new System.EventHandler(this.FlowFormulaStd_Load);
            this.Controls.SetChildIndex(this.labelB, 0);
            this.Controls.SetChildIndex(this.labelC, 0);
            this.Controls.SetChildIndex(this.labelD, 0);
            this.Controls.SetChildIndex(this.numericUpDownB, 0);
            this.Controls.SetChildIndex(this.labelA, 0);
            this.Controls.SetChildIndex(this.numericUpDownC, 0);
            this.Controls.SetChildIndex(this.labelHeightSymbol, 0);
            this.Controls.SetChildIndex(this.labelABCD, 0);
            this.Controls.SetChildIndex(this.labelFlowSymbol, 0);
            this.Controls.SetChildIndex(this.numericUpDownD, 0);
            this.Controls.SetChildIndex(this.numericUpDownA, 0);
            this.Controls.SetChildIndex(this.labelABCDInfo, 0);
            this.Controls.SetChildIndex(this.labelHeightInfo, 0);
            this.Controls.SetChildIndex(this.labelFlowInfo, 0);
            this.Controls.SetChildIndex(this.labelFlowUnit, 0);
            this.Controls.SetChildIndex(this.webBrowserFormula, 0);
            this.Controls.SetChildIndex(this.labelHeightUnit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelA;
        private System.Windows.Forms.Label labelD;
        private System.Windows.Forms.Label labelC;
        private System.Windows.Forms.Label labelB;
        private NumericUpDownWithNumPad numericUpDownA;
        private NumericUpDownWithNumPad numericUpDownB;
        private NumericUpDownWithNumPad numericUpDownC;
        private NumericUpDownWithNumPad numericUpDownD;
        private System.Windows.Forms.Label labelFlowSymbol;
        private System.Windows.Forms.Label labelHeightSymbol;
        private System.Windows.Forms.Label labelFlowUnit;
        private System.Windows.Forms.Label labelHeightUnit;
        private System.Windows.Forms.Label labelFlowInfo;
        private System.Windows.Forms.Label labelHeightInfo;
        private System.Windows.Forms.WebBrowser webBrowserFormula;
        private System.Windows.Forms.Label labelABCDInfo;
        private System.Windows.Forms.Label labelABCD;
    }
}
