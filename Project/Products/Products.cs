/*
 * Declares product identifiers, device feature flags and a visitor over the per-product feature
 * classes. ProductId is byte-sized, and DeviceFeatures is a bit set.
 */
using BriraRa.Project.Device;
using BriraRa.Project.General;
using BriraRa.Project.Sensors;
using System;

namespace BriraRa.Project.Products
{
    /// <summary>
    /// Literals such as 08 and 09 are decimal in C#, not octal, so LevelMaid is 8 and VolucalcVS is
    /// 9.
    /// </summary>
    public enum ProductId : byte
    {
        None            = 00,
        Mermaid         = 01,
        EE400           = 02,
        OverflowMeter   = 03,
        PressureMaid    = 04,
        VolucalcHybrid  = 05,
        VolucalcRT      = 06,
        SensorMaid      = 07, 
        LevelMaid       = 08,
        VolucalcVS      = 09,
        VolucalcScada   = 10,
    }

    public enum PumpMeasureMode
    {
        None,
        PerPump,
        Global
    }

    [Flags]
    public enum DeviceFeatures
    {
        None                        = 0x00,
        Ethernet                    = 0x01,
        PumpCurves                  = 0x02,
        OpenChannelFlow             = 0x04,
        VariableSpeedMotors         = 0x08,
        CurrentOrVoltageInputs      = 0x10,
        ConfigurableIO              = 0x20,
        ConfigurableAlarms          = 0x40,
        ConfigurableLevels          = 0x80,
        LiftStationFlow             = 0x100,
        VolumetricFlow              = 0x200,
        PowerModules                = 0x400,
        Serial485                   = 0x800,
        UserInteraction             = 0x1000,
        USBKey                      = 0x2000,
    };

    [Flags]
    public enum ProjectInformationFlags
    {
        None                        = 0x00,
    }

    /// <summary>
    /// There are ten overloads, one per feature class. A new product feature class needs an
    /// overload here and in every implementer.
    /// </summary>
    public interface IProductVisitor
    {
        void Visit(MermaidFeatures element);
        void Visit(SensorMaidFeatures element);
        void Visit(LevelMaidFeatures element);
        void Visit(VolucalcHybridFeatures element);
        void Visit(PressureMaidFeatures element);
        void Visit(FlowMaidFeatures element);
        void Visit(EE_400Features element);
        void Visit(VolucalcRTFeatures element);
        void Visit(VolucalcVSFeatures element);
        void Visit(VolucalcScadaFeatures element);
    }
}
