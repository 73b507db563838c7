namespace BriraRa.Controls.Grid
{
    partial class CommonAppearances
    {
        private System.ComponentModel.IContainer components;
        private AppearanceComponent appearanceBooleanMotor1;
        private AppearanceComponent appearanceBooleanMotor2;
        private AppearanceComponent appearanceBooleanMotor3;
        private AppearanceComponent appearanceBooleanMotorN;
        private AppearanceComponent appearanceBooleanProblem;
        private AppearanceComponent appearanceInactiveCaption;
        private AppearanceComponent appearanceBooleanMotorStopped;
        private AppearanceComponent appearanceBooleanACPresent;
        private AppearanceComponent appearanceBooleanACFailure;
        private AppearanceComponent appearanceUnfocusedSelection;
        private AppearanceComponent appearanceBooleanMotor4;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearanceMotor1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearanceMotor2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearanceMotor3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearanceMotorN = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearanceProblem = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearanceCaption = new Infragistics.Win.Appearance("InactiveCaption");
            Infragistics.Win.Appearance appearanceMotorStopped = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearanceACPresent = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearanceACFailure = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearanceSelection = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearanceMotor4 = new Infragistics.Win.Appearance();
            this.appearanceBooleanMotor1 = new AppearanceComponent();
            this.appearanceBooleanMotor2 = new AppearanceComponent();
            this.appearanceBooleanMotor3 = new AppearanceComponent();
            this.appearanceBooleanMotorN = new AppearanceComponent();
            this.appearanceBooleanProblem = new AppearanceComponent();
            this.appearanceInactiveCaption = new AppearanceComponent();
            this.appearanceBooleanMotorStopped = new AppearanceComponent();
            this.appearanceBooleanACPresent = new AppearanceComponent();
            this.appearanceBooleanACFailure = new AppearanceComponent();
            this.appearanceUnfocusedSelection = new AppearanceComponent();
            this.appearanceBooleanMotor4 = new AppearanceComponent();
            this.components = new System.ComponentModel.Container();
            this.components.Add(this.appearanceBooleanMotor1);
            this.components.Add(this.appearanceBooleanMotor2);
            this.components.Add(this.appearanceBooleanMotor3);
            this.components.Add(this.appearanceBooleanMotorN);
            this.components.Add(this.appearanceBooleanProblem);
            this.components.Add(this.appearanceInactiveCaption);
            this.components.Add(this.appearanceBooleanMotorStopped);
            this.components.Add(this.appearanceBooleanACPresent);
            this.components.Add(this.appearanceBooleanACFailure);
            this.components.Add(this.appearanceUnfocusedSelection);
            this.components.Add(this.appearanceBooleanMotor4);
            // 
            // appearanceBooleanMotor1
            // 
            appearanceMotor1.BackColor = System.Drawing.Color.FromArgb(255, 160, 160);
            this.appearanceBooleanMotor1.Appearance = appearanceMotor1;
            // 
            // appearanceBooleanMotor2
            // 
            appearanceMotor2.BackColor = System.Drawing.Color.LightGray;
            this.appearanceBooleanMotor2.Appearance = appearanceMotor2;
            // 
            // appearanceBooleanMotor3
            // 
            appearanceMotor3.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.appearanceBooleanMotor3.Appearance = appearanceMotor3;
            // 
            // appearanceBooleanMotorN
            // 
            appearanceMotorN.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.appearanceBooleanMotorN.Appearance = appearanceMotorN;
            // 
            // appearanceBooleanProblem
            // 
            appearanceProblem.BackColor = System.Drawing.Color.Red;
            appearanceProblem.BackColor2 = System.Drawing.Color.White;
            appearanceProblem.BackHatchStyle = Infragistics.Win.BackHatchStyle.ForwardDiagonal;
            this.appearanceBooleanProblem.Appearance = appearanceProblem;
            // 
            // appearanceInactiveCaption
            // 
            appearanceCaption.BackColor = System.Drawing.SystemColors.Control;
            appearanceCaption.BackColor2 = System.Drawing.SystemColors.ControlLight;
            appearanceCaption.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearanceCaption.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearanceCaption.ForeColor = System.Drawing.SystemColors.ControlText;
            appearanceCaption.TextHAlignAsString = "Center";
            appearanceCaption.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.appearanceInactiveCaption.Appearance = appearanceCaption;
            // 
            // appearanceBooleanMotorStopped
            // 
            appearanceMotorStopped.ForeColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.appearanceBooleanMotorStopped.Appearance = appearanceMotorStopped;
            // 
            // appearanceBooleanACPresent
            // 
            appearanceACPresent.BackColor = System.Drawing.Color.Gold;
            this.appearanceBooleanACPresent.Appearance = appearanceACPresent;
            // 
            // appearanceBooleanACFailure
            // 
            appearanceACFailure.BackColor = System.Drawing.Color.OrangeRed;
            this.appearanceBooleanACFailure.Appearance = appearanceACFailure;
            // 
            // appearanceUnfocusedSelection
            // 
            appearanceSelection.BackColor = System.Drawing.SystemColors.Control;
            appearanceSelection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.appearanceUnfocusedSelection.Appearance = appearanceSelection;
            // 
            // appearanceBooleanMotor4
            // 
            appearanceMotor4.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.appearanceBooleanMotor4.Appearance = appearanceMotor4;
        }

        #endregion
    }
}
