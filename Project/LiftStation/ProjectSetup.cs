using BriraRa.Project.Device;
using BriraRa.Project.General;
using System.Linq;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Sensors;

namespace BriraRa.Project.LiftStation
{
    public enum WellGeometryType
    {
        Cylinder = 1,
        Cube = 2,
        Rectangle = 3,
        VolumeBetweenLevels = 4,
        Ellipse = 5,
        Area = 6,
        Formulas = 7,
    }

    /// <summary>
    /// Derived from MermaidCore_Level.h
    /// </summary>
    public enum LevelMeasurementMode : byte
    {
        /// <summary>
        /// Corresponds to the existing mode with nolevel1, nolevel2, nodepth configurations.
        /// level stored is Channel1
        /// </summary>
        TotalFromTop = 0,
        /// <summary>
        /// New mode including channel2, noline2, and depth.
        /// level stored is level from bottom, Channel1 is replaced by the new depth config.
        /// </summary>
        TotalFromBottom = 1,
        /// <summary>
        /// New mode for bubbler configurations (using ranges). 
        /// level stored is channel1.
        /// </summary>
        BetweenLevels = 2,
    }
}
