/*
 * Pairs one device IO with one function and keeps only the hardware IO types that both accept,
 * which limits every sensor choice. The constructor computes that set, picks the default sensor
 * for the function group, replaces it if it is reserved for another function, and then clears the
 * change flag. A sensor can be chosen by code or by instance. Each one is wrapped in a
 * SensorIOInfo over the same compatible set. GetCompatibleSensors lists the available choices by
 * group, obsolescence and function restriction. Modified combines this object's flag with the
 * sensor's own.
 */
using BriraRa.Project.Hardware;
using BriraRa.Project.Sensors;
using System.Collections.Generic;

namespace BriraRa.Project.Functions
{
    /// <summary>
    /// Le DeviceIOFunction est la classe à utiliser dans la configuration.
    /// Elle contient le restricteur de type de capteurs et le restricteur d'action
    /// </summary>
    public class DeviceIOFunction
    {
        /// <summary>
        /// Hardware IO types usable by both the device IO and the function. It is computed once in
        /// the constructor and passed to every SensorIOInfo built here.
        /// </summary>
        private SortedSet<HardwareIOType> compatibleIOs;
        private SensorIOInfo currentSensor;
        private AbstractDeviceIO deviceIO;
        private IOFunction ioFunction;
        private bool modified;

        public DeviceIOFunction(AbstractDeviceIO deviceIO, IOFunction ioFunction)
        {
            this.deviceIO = deviceIO;
            this.ioFunction = ioFunction;
            // The SortedSet constructor copies the device's supported types, so IntersectWith
            // narrows only this copy. For example, a device supporting InputDigital and Input_5V
            // paired with an AnalogInputFunction leaves only Input_5V.
            this.compatibleIOs = new SortedSet<HardwareIOType>(deviceIO.SupportedHardwareIO);
            this.compatibleIOs.IntersectWith(ioFunction.GetCompatibleHardwareIO());

            // This goes through the code setter, which builds the sensor and sets modified. The
            // group default may be restricted to another function, so it is checked next.
            this.CurrentSensorCode = SensorsList.GetDefaultSensorCodeFor(ioFunction.Group);
            this.EnsureCurrentSensorIsValid(ioFunction);

            // Cleared last so that the initial sensor selection is not reported as a change.
            this.modified = false;
        }

        public SensorIOInfo CurrentSensor
        {
            get
            {
                // Reading while no sensor exists builds one for SensorCode.None through the code
                // setter, which also sets modified.
                if (this.currentSensor == null)
                {
                    this.CurrentSensorCode = SensorCode.None;
                }
                return this.currentSensor;
            }
            set
            {
                this.currentSensor = value;
                this.modified = true;
            }
        }

        public SensorCode CurrentSensorCode
        {
            get
            {
                return this.currentSensor == null ? SensorCode.None : this.currentSensor.Info.Code;
            }
            set
            {
                // Rebuilds only when no sensor exists or the code differs. Assigning the current
                // code again changes nothing and leaves modified untouched.
                if ((this.currentSensor == null) || (value != this.currentSensor.Info.Code))
                {
                    var sensor = SensorsList.GetSensor(value);
                    this.currentSensor = new SensorIOInfo(sensor, this.compatibleIOs);
                    this.modified = true;
                }
            }
        }

        public IOFunction Function
        {
            get
            {
                return this.ioFunction;
            }
        }

        /// <summary>
        /// Retourne le type de capteur en fonction de l'action
        /// </summary>
        public IEnumerable<SensorIOInfo> GetCompatibleSensors(bool? includeObsoleteSensorsOverride = null)
        {
            // This is an iterator, so the filtering and the settings read happen only when the
            // result is enumerated. A sensor is yielded only if obsolete sensors are allowed or it
            // is not obsolete, it lists this function's group, it is unrestricted or restricted to
            // this function's code, and its SensorIOInfo over the compatible types is not empty.
            var availableIOs = this.compatibleIOs;
            var group = this.Function.Group;

            // An explicit true or false overrides the configurator setting, and null falls back to
            // it.
            var includeObsoleteSensors = (includeObsoleteSensorsOverride != null)
                                             ? includeObsoleteSensorsOverride.GetValueOrDefault()
                                             : Configuration.ConfiguratorSettings.Default.ObsoleteSensors;

            foreach (var sensorInfo in SensorsList.All)
            {
                if (!(!includeObsoleteSensors && sensorInfo.IsObsolete))
                {
                    if (sensorInfo.FunctionGroups.Contains(group))
                    {
                        if ((sensorInfo.RestrictToFunction != null) && (sensorInfo.RestrictToFunction != this.Function.Code))
                        {
                            continue;
                        }

                        var sensorIOInfo = new SensorIOInfo(sensorInfo, availableIOs);

                        if (!sensorIOInfo.IsEmpty)
                        {
                            yield return sensorIOInfo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retourne le label de l'action
        /// </summary>
        /// <param name="deviceFeatures">deviceFeatures utile pour le contenu du label</param>
        /// <returns>Retourne le label de l'action à afficher dans la liste déroulante.</returns>
        public string GetDisplayName(Products.AbstractDevicesFeatures deviceFeatures)
        {
            return this.ioFunction.GetDisplayName(deviceFeatures);
        }

        public AbstractDeviceIO HardwareIO
        {
            get
            {
                return this.deviceIO;
            }
        }

        /// <summary>
        /// Renvoi true si l'action a la valeur par défaut de l'action
        /// </summary>
        public bool IsDefault { get; set; }

        public bool IsDisabled
        {
            get
            {
                return this.Function.Code == FunctionCode.None;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return this.compatibleIOs.Count == 0;
            }
        }

        public bool IsSpecific { get; set; }

        public bool Modified
        {
            get
            {
                // Also true when only the sensor's own info reports a change.
                return this.modified || ((this.currentSensor != null) && this.currentSensor.Modified);
            }
        }

        /// <summary>
        /// If the current sensor is tied to another function code, it is replaced by the first
        /// compatible sensor, obsolete ones included, that is not tied elsewhere. If no sensor
        /// qualifies, the current one stays.
        /// </summary>
        private void EnsureCurrentSensorIsValid(IOFunction ioFunction)
        {
            if (this.CurrentSensor.Info.RestrictToFunction != null &&
                this.CurrentSensor.Info.RestrictToFunction != ioFunction.Code)
            {
                foreach (var sensorIOInfo in this.GetCompatibleSensors(true))
                {
                    if (sensorIOInfo.Info.RestrictToFunction != null &&
                        sensorIOInfo.Info.RestrictToFunction != ioFunction.Code)
                    {
                        continue;
                    }
                    this.CurrentSensor = sensorIOInfo;
                    return;
                }
            }
        }
    }
}
