/*
 * Holds a fixed set of grid appearances, each built once in InitializeComponent and wrapped in an
 * AppearanceComponent, and hands them out through read-only properties and a motor-number lookup.
 * The wrappers are added to the components container, so disposing this component disposes every
 * wrapper and with it every appearance. Callers receive the shared instances, so changing one
 * alters it everywhere it is used.
 */
using Infragistics.Win;
using System.ComponentModel;

namespace BriraRa.Controls.Grid
{
	public partial class CommonAppearances : Component
	{
        //common appearance control
        public CommonAppearances()
        {
            InitializeComponent();
        }

        public CommonAppearances(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        public Appearance GetBooleanMotor(int i)
        {
            // Numbers 1 to 4 each have their own appearance; any other value, such as 0, 5 or -1,
            // falls back to the MotorN appearance.
            switch (i)
            {
                case 1: return appearanceBooleanMotor1.Appearance;
                case 2: return appearanceBooleanMotor2.Appearance;
                case 3: return appearanceBooleanMotor3.Appearance;
                case 4: return appearanceBooleanMotor4.Appearance;
                default: return appearanceBooleanMotorN.Appearance;
            }
        }

        #region Properties
        //boolean appearence for ac true
        [Browsable(false)]
        public Appearance BooleanACPowerPresent
        {
            // Returns the instance held by the wrapper, not a copy.
            get
            {
                return appearanceBooleanACPresent.Appearance;
            }
        }

        //boolean appearence for ac failure
        [Browsable(false)]
        public Appearance BooleanACPowerFailure
        {
            get
            {
                return appearanceBooleanACFailure.Appearance;
            }
        }
        //boolean appearence for motor state Stopped
        [Browsable(false)]
        public Appearance BooleanMotorStopped
        {
            get
            {
                return appearanceBooleanMotorStopped.Appearance;
            }
        }

        //boolean appearence for problem
        [Browsable(false)]
        public Appearance BooleanProblem
        {
            get { return appearanceBooleanProblem.Appearance; }
        }

        //appearence for inactive caption
        [Browsable(false)]
        public Appearance InactiveCaption
        {
            get { return appearanceInactiveCaption.Appearance; }
        }

        /// <summary>
        /// Browsable(false) keeps these properties out of the designer's property grid; they have
        /// no setter, so only InitializeComponent decides their settings.
        /// </summary>
        [Browsable(false)]
        public Appearance UnfocusedSelection
        {
            get { return appearanceUnfocusedSelection.Appearance; }
        }

        #endregion Properties

        protected override void Dispose(bool disposing)
        {
            // Disposing the container disposes each AppearanceComponent added in
            // InitializeComponent, which in turn disposes its appearance.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }           
	}
}
