using System;

namespace BriraRa.Project.Events {
    /// <summary>
    /// Implements the scaling computation for Mermaid input of type analog status.
    /// Takes into account the input type.
    /// </summary>
    public class MermaidAnalogInputConverter {
        private const ushort rawMaximum = 1024;
        private double multiplier;
        private MermaidAnalogInputType inputType;

        /// <summary>
        /// Initializes a new instance of the <see cref="MermaidAnalogInputConverter"/> class.
        /// </summary>
        public MermaidAnalogInputConverter() {
            this.inputType = MermaidAnalogInputType.Inactive;
            UpdateMultiplier();
        }

        /// <summary>
        /// The Mermaid input type.
        /// </summary>
        public MermaidAnalogInputType InputType {
            get {
                return inputType;
            }
            set {
                if (value != inputType) {
                    inputType = value;
                    UpdateMultiplier();
                }
            }
        }

        /// <summary>
        /// The user value corresponding to the maximum device raw value.
        /// </summary>
        public double Maximum {
            get { return ToUser(rawMaximum); }
        }
        
        /// <summary>
        /// Computes the scaled device value -- from the given user value and
        /// the current input type.
        /// </summary>
        /// <param name="value">The user value.</param>
        public ushort ToRawValue(double value) {
            return (ushort)Math.Round(value / multiplier);
        }

        /// <summary>
        /// Computes the user perspective analog input ratio -- from the given
        /// device raw value and the current input type.
        /// </summary>
        /// <param name="rawValue">The raw value.</param>
        public double ToUser(ushort rawValue) {
            return rawValue * multiplier;
        }

        private void UpdateMultiplier() {
            switch (inputType) {
                case MermaidAnalogInputType.Inactive:
                    multiplier = 0.09765625;
                    break;

                case MermaidAnalogInputType.Voltage0To5V:
                    multiplier = 4.8828125E-3;
                    break;

                case MermaidAnalogInputType.Current4To20mA:
                    multiplier = 1.953125E-2;
                    break;
            }
        }
    }
}
