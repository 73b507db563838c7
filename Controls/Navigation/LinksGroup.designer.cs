namespace BriraRa.Controls.Navigation
{
    partial class LinksGroup
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ultraGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.linkLabelTitle = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.labelDescription = new System.Windows.Forms.Label();
            this.ultraPictureBox = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.linkLabelAlternate = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.timerEffect = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox)).BeginInit();
            this.ultraGroupBox.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBox
            // 
            this.ultraGroupBox.Controls.Add(this.tableLayoutPanel);
            this.ultraGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox.Name = "ultraGroupBox";
            this.ultraGroupBox.Size = new System.Drawing.Size(250, 66);
            this.ultraGroupBox.TabIndex = 0;
            this.ultraGroupBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ultraPictureBox_MouseClick);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.linkLabelTitle, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.labelDescription, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.ultraPictureBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.linkLabelAlternate, 1, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(3, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(244, 63);
            this.tableLayoutPanel.TabIndex = 3;
            this.tableLayoutPanel.MouseEnter += new System.EventHandler(this.tableLayoutPanel1_MouseEnter);
            this.tableLayoutPanel.MouseLeave += new System.EventHandler(this.tableLayoutPanel1_MouseLeave);
            this.tableLayoutPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel_MouseClick);
            // 
            // linkLabelTitle
            // 
            this.linkLabelTitle.AutoSize = true;
            this.linkLabelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkLabelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelTitle.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelTitle.Location = new System.Drawing.Point(57, 3);
            this.linkLabelTitle.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabelTitle.MinimumSize = new System.Drawing.Size(10, 0);
            this.linkLabelTitle.Name = "linkLabelTitle";
            this.linkLabelTitle.Size = new System.Drawing.Size(184, 20);
            this.linkLabelTitle.TabIndex = 1;
            this.linkLabelTitle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTitle_LinkClicked);
            this.linkLabelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.linkLabelTitle_MouseDown);
            this.linkLabelTitle.MouseEnter += new System.EventHandler(this.linkLabelTitle_MouseEnter);
            this.linkLabelTitle.MouseLeave += new System.EventHandler(this.linkLabelTitle_MouseLeave);
            this.linkLabelTitle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.linkLabelTitle_MouseClick);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDescription.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelDescription.Location = new System.Drawing.Point(57, 29);
            this.labelDescription.Margin = new System.Windows.Forms.Padding(3);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(184, 13);
            this.labelDescription.TabIndex = 2;
            this.labelDescription.Visible = false;
            this.labelDescription.MouseClick += new System.Windows.Forms.MouseEventHandler(this.labelDescription_MouseClick);
            this.labelDescription.MouseEnter += new System.EventHandler(this.labelDescription_MouseEnter);
            this.labelDescription.MouseLeave += new System.EventHandler(this.labelDescription_MouseLeave);
            // 
            // ultraPictureBox
            // 
            this.ultraPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ultraPictureBox.BorderShadowColor = System.Drawing.Color.Empty;
            this.ultraPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraPictureBox.Location = new System.Drawing.Point(3, 3);
            this.ultraPictureBox.Name = "ultraPictureBox";
            this.tableLayoutPanel.SetRowSpan(this.ultraPictureBox, 3);
            this.ultraPictureBox.Size = new System.Drawing.Size(48, 48);
            this.ultraPictureBox.TabIndex = 0;
            this.ultraPictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ultraPictureBox_MouseClick);
            this.ultraPictureBox.MouseEnter += new System.EventHandler(this.ultraPictureBox_MouseEnter);
            this.ultraPictureBox.MouseLeave += new System.EventHandler(this.ultraPictureBox_MouseLeave);
            // 
            // linkLabelAlternate
            // 
            this.linkLabelAlternate.AutoSize = true;
            this.linkLabelAlternate.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelAlternate.Location = new System.Drawing.Point(57, 48);
            this.linkLabelAlternate.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabelAlternate.Name = "linkLabelAlternate";
            this.linkLabelAlternate.Size = new System.Drawing.Size(0, 12);
            this.linkLabelAlternate.TabIndex = 3;
            this.linkLabelAlternate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAlternate_LinkClicked);
            this.linkLabelAlternate.MouseEnter += new System.EventHandler(this.linkLabelAlternate_MouseEnter);
            this.linkLabelAlternate.MouseLeave += new System.EventHandler(this.linkLabelAlternate_MouseLeave);
            // 
            // timerEffect
            // 
            this.timerEffect.Interval = 50;
            this.timerEffect.Tick += new System.EventHandler(this.timerEffect_Tick);
            // 
            // LinksGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBox);
            this.DoubleBuffered = true;
            this.Name = "LinksGroup";
            this.Size = new System.Drawing.Size(250, 66);
            this.VisibleChanged += new System.EventHandler(this.LinksGroup_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox)).EndInit();
            this.ultraGroupBox.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Timer timerEffect;
        private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelTitle;
        private System.Windows.Forms.Label labelDescription;
        private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelAlternate;
    }
}
