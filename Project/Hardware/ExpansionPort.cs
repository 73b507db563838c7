/*
 * Describes an expansion port whose function is driven by the Modbus configuration.
 * HandleModbusConfigurationChange picks a WattNode code from the power-module settings and pump
 * count, or None, and forces the current function to that code. FillUnavailableFunctions then
 * blocks every other WattNode code, so only the chosen one can be selected. The accepted hardware
 * types are supplied from outside through SetAvailableHardwareIO.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using System.Collections.Generic;

namespace BriraRa.Project.Hardware
{
    public class ExpansionPort: AbstractDeviceIO
    {
        /// <summary>
        /// Holds the enum's zero value until HandleModbusConfigurationChange first runs.
        /// </summary>
        private FunctionCode defaultFunction;


        private SortedSet<HardwareIOType> supportedHardwareIO;

        public ExpansionPort()
        {
            DefaultMainLabel = new LabelInfo { Text = IOLabelResources.ExpansionPort, Color = System.Drawing.Color.White, TextColor = System.Drawing.Color.Black };
        }

        public override FunctionCode DefaultFunction => defaultFunction;

        protected override HashSet<FunctionCode> FillUnavailableFunctions(AbstractDevicesFeatures deviceFeatures)
        {
            var result = base.FillUnavailableFunctions(deviceFeatures);
            FillWithUnusedExpansionPortFunctions(result);
            return result;
        }

        public override void HandleModbusConfigurationChange(ModbusConfiguration configuration)
        {
            base.HandleModbusConfigurationChange(configuration);
            // A WattNode function is chosen only when power modules are used and a client mode is
            // set. Otherwise the port falls back to None.
            if (configuration.UsePowerModules && configuration.ClientMode != ModbusClientMode.None)
            {
                if (configuration.SinglePowerModule)
                {
                    defaultFunction = FunctionCode.WattNodeMaster;
                }else
                {
                    // Pump counts 1 to 4 map to WattNode_X1 to WattNode_X4; any other count gives
                    // None. For example, three pumps without a single module give WattNode_X3.
                    switch (configuration.PumpCount)
                    {
                        case 1:
                            defaultFunction = FunctionCode.WattNode_X1;
                            break;
                        case 2:
                            defaultFunction = FunctionCode.WattNode_X2;
                            break;
                        case 3:
                            defaultFunction = FunctionCode.WattNode_X3;
                            break;
                        case 4:
                            defaultFunction = FunctionCode.WattNode_X4;
                            break;
                        default:
                            defaultFunction = FunctionCode.None;
                            break;
                    }
                }
            }
            else
            {
                defaultFunction = FunctionCode.None;
            }
            // The port is forced onto the new default, and any function chosen earlier is
            // replaced.
            if (CurrentFunctionCode != defaultFunction)
            {
                CurrentFunctionCode = defaultFunction;
            }
        }

        public void SetAvailableHardwareIO(SortedSet<HardwareIOType> supportedHardwareIO)
        {
            this.supportedHardwareIO = supportedHardwareIO;
        }

        /// <summary>
        /// When nothing has been supplied, a new empty set is returned on each read, so changes a
        /// caller makes to it are not kept.
        /// </summary>
        public override SortedSet<HardwareIOType> SupportedHardwareIO => supportedHardwareIO ?? new SortedSet<HardwareIOType>();

        private void FillWithUnusedExpansionPortFunctions(HashSet<FunctionCode> result)
        {
            // For example, with WattNode_X2 as the default the other four codes become
            // unavailable. With None, all five do.
            var functionCodes = new FunctionCode[] { FunctionCode.WattNodeMaster, FunctionCode.WattNode_X1, FunctionCode.WattNode_X2, FunctionCode.WattNode_X3, FunctionCode.WattNode_X4 };
            foreach (var functionCode in functionCodes)
            {
                if (functionCode != defaultFunction)
                {
                    result.Add(functionCode);
                }
            }
        }
    }
}
