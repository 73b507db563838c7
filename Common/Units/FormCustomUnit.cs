/*
 * Collects three free-text values (measure, symbol and name) in a fixed-size dialog whose Measure,
 * UnitSymbol and UnitName properties read and write the text boxes directly. Values set before the
 * dialog is shown appear as defaults, and edits are read back afterwards. buttonOk and
 * buttonCancel close it with DialogResult OK or Cancel, also reachable with Enter and Esc. No text
 * is validated or trimmed, so empty input comes back as entered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BriraRa.Common.Units
{
    public class FormCustomUnit : Form
    {
        #region Instance fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanelUnit;
        private Label labelMeasure;
        private Label labelSymbol;
        private Label labelName;
        private TextBox textBoxMeasure;
        private TextBox textBoxSymbol;
        private TextBox textBoxName;
        private Button buttonOk;
        private Button buttonCancel;
        private GroupBox groupBoxUnit;
        private HelpProvider helpProvider;
        #endregion

        public FormCustomUnit()
        {
            this.InitializeComponent();
        }

        public string Measure
        {
            get { return this.textBoxMeasure.Text; }
            set { this.textBoxMeasure.Text = value; }
        }

        public string UnitName
        {
            get { return this.textBoxName.Text; }
            set { this.textBoxName.Text = value; }
        }

        public string UnitSymbol
        {
            get { return this.textBoxSymbol.Text; }
            set { this.textBoxSymbol.Text = value; }
        }

        private void FormCustomUnit_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Cancelling the event stops the title-bar help button from putting the form into its
        /// default context-help mode; F1 help still comes from helpProvider, using the keyword and
        /// navigator loaded from resources.
        /// </summary>
        private void FormCustomUnit_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCustomUnit));
            this.tableLayoutPanelUnit = new System.Windows.Forms.TableLayoutPanel();
            this.labelMeasure = new System.Windows.Forms.Label();
            this.labelSymbol = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxMeasure = new System.Windows.Forms.TextBox();
            this.textBoxSymbol = new System.Windows.Forms.TextBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxUnit = new System.Windows.Forms.GroupBox();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.tableLayoutPanelUnit.SuspendLayout();
            this.groupBoxUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelUnit
            // 
            resources.ApplyResources(this.tableLayoutPanelUnit, "tableLayoutPanelUnit");
            this.tableLayoutPanelUnit.Controls.Add(this.labelMeasure, 0, 0);
            this.tableLayoutPanelUnit.Controls.Add(this.labelSymbol, 0, 1);
            this.tableLayoutPanelUnit.Controls.Add(this.labelName, 0, 2);
            this.tableLayoutPanelUnit.Controls.Add(this.textBoxMeasure, 1, 0);
            this.tableLayoutPanelUnit.Controls.Add(this.textBoxSymbol, 1, 1);
            this.tableLayoutPanelUnit.Controls.Add(this.textBoxName, 1, 2);
            this.tableLayoutPanelUnit.Name = "tableLayoutPanelUnit";
            // 
            // labelMeasure
            // 
            resources.ApplyResources(this.labelMeasure, "labelMeasure");
            this.labelMeasure.Name = "labelMeasure";
            // 
            // labelSymbol
            // 
            resources.ApplyResources(this.labelSymbol, "labelSymbol");
            this.labelSymbol.Name = "labelSymbol";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // textBoxMeasure
            // 
            resources.ApplyResources(this.textBoxMeasure, "textBoxMeasure");
            this.textBoxMeasure.Name = "textBoxMeasure";
            // 
            // textBoxSymbol
            // 
            resources.ApplyResources(this.textBoxSymbol, "textBoxSymbol");
            this.textBoxSymbol.Name = "textBoxSymbol";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxUnit
            // 
            resources.ApplyResources(this.groupBoxUnit, "groupBoxUnit");
            this.groupBoxUnit.Controls.Add(this.tableLayoutPanelUnit);
            this.groupBoxUnit.Name = "groupBoxUnit";
            this.groupBoxUnit.TabStop = false;
            // 
            // FormCustomUnit
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBoxUnit);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCustomUnit";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FormCustomUnit_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FormCustomUnit_HelpButtonClicked);
            this.tableLayoutPanelUnit.ResumeLayout(false);
            this.tableLayoutPanelUnit.PerformLayout();
            this.groupBoxUnit.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
