using System;
using System.Linq;
using BriraRa.Project.General;

namespace BriraRa.Project.VolumetricFlow
{
    [Flags]
    public enum InputPipeOptions : byte
    {
        None = 0,
        InputBottomHeight = 0x01
    }

    /// <summary>
    /// Defines how the input pipes volume, if any, should be handled in the volume computation.
    /// </summary>
    /// <seealso cref="VolumeComputingOptions"/>
    public enum InputPipeVolumeMethod : byte
    {
        /// <summary>
        /// Not specified.
        /// </summary>
        None,

        /// <summary>
        /// Include the formula to compute the input pipe volume in the volume table column formulas.
        /// </summary>
        InclinedPipeFormula,

        /// <summary>
        /// Include the input pipes volume, computed as a median.
        /// </summary>
        IncludedInVolumes,

        /// <summary>
        /// Consider the input pipes volume as negligible, ignore it.
        /// </summary>
        IgnorePipeVolume,

        /// <summary>
        /// Include some computed input pipes volume.
        /// </summary>
        UnknownPipeVolume
    }

    /// <summary>
    /// Derived from MermaidCore LiftStation*.cs
    /// </summary>
    public enum LiftStationOperatingModeId : byte
    {
        /// <summary>
        /// Configured in each running mode settings.
        /// </summary>
        Custom,

        /// <summary>
        /// A single start-stop level pair shared by all pump.
        /// With no intermediate level, all pumps will be running whenever the start level will occur.
        /// The stop level will then stop all running pumps.
        /// </summary>
        SharedIntermediateLevels,

        /// <summary>
        /// A single start-stop level pair shared and synchronized for all pumps.
        /// All pumps will be running whenever the start level will occur, but be started in a 
        /// synchronized way.
        /// The stop level will then stop all running pumps.
        /// No pumps have residual or incremental levels.
        /// </summary>
        CommonStopLevel,

        /// <summary>
        /// Individual start-stop levels are configured for all pumps.
        /// The number of running pumps depend on the incoming flow and pump capacity.
        /// No pumps have residual or incremental levels.
        /// </summary>
        DistinctStartsAndStops,

        /// <summary>
        /// Works as in <see cref="LiftStationOperatingModeId.DistinctStartsAndStops"/> except that levels for starting
        /// extra pumps are reset after pump stops and pump extra starts.
        /// </summary>
        SmartMode,

        /// <summary>
        /// Level configuration so that Mermaid 1 configuration datafiles can be used.
        /// </summary>
        MermaidCompatible
    }

    /// <summary>
    /// Defines the method to interpret levels when creating a flow curve table out of an shaft volume.
    /// </summary>
    public enum VolumeFormulaId : byte
    {
        /// <summary>
        /// Not specified.
        /// </summary>
        None,

        /// <summary>
        /// No volume table at all.
        /// Produces a simplified table: flow = f(level) => flow = KArea(level) * levelSpeed(t)
        /// </summary>
        SimpleGeometryArea,

        /// <summary>
        /// Simple Cubic meters.
        /// Produces a simplified table: flow = f(level) => flow = KVol(level) * 86400 * levelSpeed(t)/Interval(t)
        /// </summary>
        VolumeInCubicMeters,

        /// <summary>
        /// Full volume table and data.
        /// Produces a more complex table with the input volume, output volume and computed levelSpeed, 
        /// flowIn and flowOut columns.
        /// </summary>
        FormulaTable,
    }

    /// <summary>
    /// Defines the running pump combinations.
    /// </summary>
    [Flags]
    public enum RunningPumps : byte
    {
        /// <summary>
        /// No pumps running.
        /// </summary>
        None = 0,

        /// <summary>
        /// The first pump running.
        /// </summary>
        P1 = 0x01,

        /// <summary>
        /// The second pump running.
        /// </summary>
        P2 = 0x02,

        /// <summary>
        /// The third pump running.
        /// </summary>
        P3 = 0x04,

        /// <summary>
        /// The fourth pump running.
        /// </summary>
        P4 = 0x08,

        /// <summary>
        /// The fifth pump running.
        /// </summary>
        P5 = 0x10,

        /// <summary>
        /// The sixth pump running.
        /// </summary>
        P6 = 0x20,

        /// <summary>
        /// This is a master pump combined with another pump.
        /// </summary>
        Master = 0x40,

        /// <summary>
        /// All first four pumps running.
        /// </summary>
        All_4 = P4 + P3 + P2 + P1,

        /// <summary>
        /// All pumps running, including the master pump status if any.
        /// </summary>
        All = P6 + P5 + P4 + P3 + P2 + P1 + Master,

        /// <summary>
        /// Unknown running pump combination.
        /// </summary>
        Unknown = 0xff
    }

    /// <summary>
    /// Describes example usages of combinations of levels and events that trigger the start and stop pump/operations.
    /// </summary>
    /// <seealso cref="LiftStationDataManager.SetLiftStationOperatingMode"/>
    [Flags]
    public enum LevelStates : ushort
    {
        None    = 0x0000,
        S1      = 0x0001,
        S2      = 0x0002,
        S3      = 0x0004,
        S4      = 0x0008,
        S5      = 0x0010,
        S6      = 0x0020,
        S7      = 0x0040,
        S8      = 0x0080,
        S9      = 0x0100,
        S10     = 0x0200,
        S11     = 0x0400,
        S12     = 0x0800,
        S13     = 0x1000,
        S14     = 0x2000,
        S15     = 0x4000,
        S16     = 0x8000,

        All     = 0xffff
    }
}
