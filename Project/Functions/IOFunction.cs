/*
 * Describes an IO function: its code and group, flags for analog range and value per pulse, an
 * optional pump and phase id, and the set of hardware IO types it can run on, which each subclass
 * supplies. Display names for the function and its alarms are looked up in the function code
 * resources by code name. A pump variant is tried first when the function's pump exists on the
 * product, and a bracketed internal name serves as the fallback. The subclasses differ only in
 * group, flags and compatible IO types: digital and analog inputs and outputs, power outputs,
 * expansion ports whose types are given at construction, and a disabled function.
 */
using BriraRa.Project.Alarms;
using BriraRa.Project.Events;
using BriraRa.Project.Hardware;
using BriraRa.Project.Products;
using System.Collections.Generic;
using System.Text;

namespace BriraRa.Project.Functions
{
    /// <summary>
    /// Classe de base du composant gérant une fonction.
    /// </summary>
    public abstract class IOFunction
    {
        protected IOFunction(FunctionCode code, FunctionGroup group)
        {
            this.Code = code;
            this.Group = group;
        }

        /// <summary>
        /// Représente le code/l'attributs associés à l'action
        /// </summary>
        public bool AllowsDuplicate { get; set; }
        public FunctionCode Code { get; private set; }
        public FunctionGroup Group { get; private set; }
        public bool HasAnalogRange { get; protected set; }
        public bool HasValuePerPulse { get; protected set; }

        public bool IsGenericFunction { get; set; }

        /// <summary>
        /// Works out the pump flag from the product, then defers to the overload that takes it
        /// directly.
        /// </summary>
        public string GetAlarmDisplayName(AbstractDevicesFeatures product, AlarmType alarmType, AlarmEventType.Categories category)
        {
            return this.GetAlarmDisplayName(alarmType, category, this.IsPumpFunction(product));
        }

        /// <summary>
        /// First looks for a resource keyed with the alarm type's suffix, with the suffix required
        /// so a plain function name is not accepted. If that gives null, it builds a default alarm
        /// name from the event matching the function code and the function's display name, which
        /// may be the bracketed internal name.
        /// </summary>
        public string GetAlarmDisplayName(AlarmType alarmType, AlarmEventType.Categories category, bool isPumpFunction)
        {
            string displayName = null;
            var resourceSuffix = AlarmEventType.GetResourceSuffixFor(alarmType);
            if (!string.IsNullOrEmpty(resourceSuffix))
            {
                displayName = this.GetDisplayName(isPumpFunction, resourceSuffix, true, false);
            }

            if (displayName == null)
            {
                var deviceEvent = ValraVexExtendedEvent.From(ValraVexEventHelper.From(this.Code));
                var functionDisplayName = this.GetDisplayName(isPumpFunction, null, false, true);
                displayName = AlarmEventType.GetDefaultAlarmName(alarmType, deviceEvent, functionDisplayName, category);
            }

            return displayName;
        }

        /// <summary>
        /// Retourne le label de l'action en fonction du produit.
        /// </summary>
        /// <returns>Le label de l'action à afficher dans la liste déroulante.</returns>
        public string GetDisplayName(AbstractDevicesFeatures devicesFeatures, string optionalSuffix = null)
        {
            // Internal names are allowed here, so a missing resource yields the code name in
            // brackets rather than null or empty.
            return this.GetDisplayName(this.IsPumpFunction(devicesFeatures), optionalSuffix, false, true);
        }

        public int? PhaseId { get; set; }
        public int? PumpId { get; set; }

        /// <summary>
        /// DeviceIOFunction intersects the set returned here with the device's own supported set.
        /// </summary>
        public abstract SortedSet<HardwareIOType> GetCompatibleHardwareIO();

        /// <summary>
        /// For code name C and suffix S, a pump function first tries key C_PumpS, then every
        /// function tries CS. If the suffix is not required and a non-empty suffix found nothing,
        /// it recurses with no suffix and internal names disallowed, so only this outer call can
        /// produce the bracketed form. With allowInternalName the last resort is [C]; otherwise
        /// null or an empty string can be returned.
        /// </summary>
        private string GetDisplayName(bool isPumpFunction, string suffix, bool suffixRequired, bool allowInternalName)
        {
            if (suffix == null)
            {
                // A null suffix becomes empty so the keys concatenate cleanly and the test below
                // can tell whether a suffix was given.
                suffix = string.Empty;
            }

            string displayName = null;
            string baseName = this.Code.ToString();

            if (isPumpFunction)
            {
                var pumpBaseName = new StringBuilder(baseName);
                pumpBaseName.Append("_Pump");
                pumpBaseName.Append(suffix);
                displayName = ValraVexEventNameHelper.GetNameByKey(FunctionCodeResources.ResourceManager, pumpBaseName.ToString());
            }

            if (string.IsNullOrEmpty(displayName))
            {
                displayName = ValraVexEventNameHelper.GetNameByKey(FunctionCodeResources.ResourceManager, baseName + suffix);
            }

            if (!suffixRequired && string.IsNullOrEmpty(displayName) && suffix != string.Empty)
            {
                displayName = this.GetDisplayName(isPumpFunction, null, false, false);
            }

            if (allowInternalName && string.IsNullOrEmpty(displayName))
            {
                displayName = string.Format("[{0}]", baseName);
            }

            return displayName;
        }

        private bool IsPumpFunction(AbstractDevicesFeatures devicesFeatures)
        {
            // True only when a pump is assigned and its number does not exceed the product's pump
            // count. For example, PumpId 2 on a product with 1 pump is not treated as a pump
            // function.
            return this.PumpId.HasValue &&
                this.PumpId.Value <= devicesFeatures.ElectricityAndPumpInfo.Pumps;
        }
    }

    /// <summary>
    /// Function for an unused IO: code and group are None, and Disabled is the only compatible IO
    /// type. DeviceIOFunction.IsDisabled recognises it by its code.
    /// </summary>
    public class DisabledFunction : IOFunction
    {
        public DisabledFunction()
            : base(FunctionCode.None, FunctionGroup.None)
        {
        }

        public override SortedSet<HardwareIOType> GetCompatibleHardwareIO()
        {
            return new SortedSet<HardwareIOType> { HardwareIOType.Disabled };
        }
    }

    public class AnalogInputFunction : IOFunction
    {
        /// <summary>
        /// Places the function in the generic analog input group and marks it generic. The chained
        /// constructor runs first and sets the analog range flag.
        /// </summary>
        public AnalogInputFunction(FunctionCode code)
            : this(code, FunctionGroup.AnalogInputGeneric)
        {
            this.IsGenericFunction = true;
        }

        /// <summary>
        /// The optional pumpId ties the input to a pump, which changes the display name lookup
        /// through IsPumpFunction.
        /// </summary>
        public AnalogInputFunction(FunctionCode code, FunctionGroup group, int? pumpId = null)
            : base(code, group)
        {
            this.HasAnalogRange = true;
            this.PumpId = pumpId;
        }

        public override SortedSet<HardwareIOType> GetCompatibleHardwareIO()
        {
            // A new set is built on every call, so callers can change it without affecting the
            // function.
            return new SortedSet<HardwareIOType>
            {
                HardwareIOType.Input_4_20mA,
                HardwareIOType.Input_5V,
                HardwareIOType.Input_10V,
                HardwareIOType.Input_24V,
                HardwareIOType.InputConverter_5V,
                HardwareIOType.InputConverter_10V
            };
        }
    }

    public class AnalogOutputFunction : IOFunction
    {
        /// <summary>
        /// Chains to the group constructor with the generic analog output group, then records
        /// isGeneric, which defaults to true.
        /// </summary>
        public AnalogOutputFunction(FunctionCode code, bool isGeneric = true)
            : this(code, FunctionGroup.AnalogOutputGeneric)
        {
            this.IsGenericFunction = isGeneric;
        }

        public AnalogOutputFunction(FunctionCode code, FunctionGroup group)
            : base(code, group)
        {
            this.HasAnalogRange = true;
        }

        public override SortedSet<HardwareIOType> GetCompatibleHardwareIO()
        {
            return new SortedSet<HardwareIOType>
            {
                HardwareIOType.Output_4_20mA
            };
        }
    }

    public class DigitalInputFunction : IOFunction
    {
        public DigitalInputFunction(FunctionCode code)
            : base(code, FunctionGroup.DigitalInputGeneric)
        {
        }

        public override SortedSet<HardwareIOType> GetCompatibleHardwareIO()
        {
            return new SortedSet<HardwareIOType>
            {
                HardwareIOType.InputDigital
            };
        }
    }

    public class DigitalOutputFunction : IOFunction
    {
        public DigitalOutputFunction(FunctionCode code)
            : base(code, FunctionGroup.DigitalOutputGeneric)
        {
        }

        public override SortedSet<HardwareIOType> GetCompatibleHardwareIO()
        {
            return new SortedSet<HardwareIOType>
            {
                HardwareIOType.OutputDigital,
            };
        }
    }

    public class ExpansionPortFunction : IOFunction
    {
        /// <summary>
        /// Copied from the params array at construction. GetCompatibleHardwareIO returns this same
        /// instance on every call, whereas the other functions build a new set each time.
        /// </summary>
        private readonly SortedSet<HardwareIOType> compatibleHardwareIO;

        public ExpansionPortFunction(FunctionCode code, params HardwareIOType[] compatibleHardwareIO)
            : base(code, FunctionGroup.ExpansionPort)
        {
            this.compatibleHardwareIO = new SortedSet<HardwareIOType>(compatibleHardwareIO);
        }

        public override SortedSet<HardwareIOType> GetCompatibleHardwareIO()
        {
            return this.compatibleHardwareIO;
        }
    }

    public class PowerOutputFunction : IOFunction
    {
        public PowerOutputFunction(FunctionCode code)
            : base(code, FunctionGroup.PowerOutput)
        {
        }

        public override SortedSet<HardwareIOType> GetCompatibleHardwareIO()
        {
            return new SortedSet<HardwareIOType>
                   {
                       HardwareIOType.PowerOutput_12VDC_SemiControlled,
                   };
        }
    }
}
