using System.ComponentModel;

namespace BriraRa.Project.VolumetricFlow
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class InputPipeInfo
    {
        private InputPipeInfo()
        {

        }

        public static InputPipeInfo Create()
        {
            InputPipeInfo inputPipeInfo = new InputPipeInfo();

            inputPipeInfo.Clear();

            return inputPipeInfo;
        }

        public double? Diameter
        {
            get;
            set;
        }

        public double? Height
        {
            get;
            set;
        }

        public double? MaxFormulaHeight
        {
            get;
            set;
        }

        public InputPipeOptions Options
        {
            get;
            set;
        }

        public double? Slope
        {
            get;
            set;
        }

        public InputPipeVolumeMethod VolumeMethod
        {
            get;
            set;
        }

        private const int currentVersionDataSize = 20;

        private const int dataSize_V1 = 20;

        /// <summary>
        /// Read from Volucalc.
        /// </summary>
        /// <param name="rawData">Raw data.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="inputPipeDataSize">Input data size.</param>
        /// <param name="dataLengthOffset">Data length offset.</param>
        /// <param name="validationCallback">Validation callback.</param>
        /// <returns>The input pipe info.</returns>
        public static InputPipeInfo CreateFromRawData(byte[] rawData, int offset, int inputPipeDataSize, int dataLengthOffset, BriraRa.Project.Configuration.IDeviceConfigurationValidation validationCallback)
        {
            if (inputPipeDataSize < dataSize_V1)
            {
                validationCallback.PreProcessInvalidDataLength(Configuration.BLOCK_ID.Volucalc, inputPipeDataSize, dataLengthOffset);
                return null;
            }

            // Data contains an input pipe structure
            int written;

            Data data = Configuration.SerializationHelper.RawUnserializeAtOffsetExpandWithZeroes<Data>(
                rawData, offset, inputPipeDataSize, out written);

            // Create an object to start manipulating it
            InputPipeInfo info = new InputPipeInfo()
            {
                Diameter = Configuration.SerializationHelper.ToDoubleOrNull(data.inputPipeDiameter),
                Height = Configuration.SerializationHelper.ToDoubleOrNull(data.inputPipeHeight),
                MaxFormulaHeight = Configuration.SerializationHelper.ToDoubleOrNull(data.inputPipeMaxFormulaHeight),
                Slope = Configuration.SerializationHelper.ToDoubleOrNull(data.inputPipeSlope),
                Options = data.inputPipeOptions,
                VolumeMethod = data.inputPipeMethod
            };

            bool dataLengthIsValid = true;

            // Validate data length
            if (inputPipeDataSize != currentVersionDataSize)
            {
                dataLengthIsValid = false;
            }

            if (!dataLengthIsValid)
            {
                validationCallback.PreProcessInvalidDataLength(Configuration.BLOCK_ID.Volucalc, inputPipeDataSize, dataLengthOffset);
            }

            return info;
        }

        /// <summary>
        /// Gets raw data.
        /// </summary>
        /// <returns>The raw data.</returns>
        public byte[] GetRawData()
        {
            Data data = new Data
            {
                inputPipeDiameter = Configuration.SerializationHelper.ToFloatOrNaN(Diameter),
                inputPipeHeight = Configuration.SerializationHelper.ToFloatOrNaN(Height),
                inputPipeMaxFormulaHeight = Configuration.SerializationHelper.ToFloatOrNaN(MaxFormulaHeight),
                inputPipeMethod = VolumeMethod,
                inputPipeOptions = Options,
                inputPipeSlope = Configuration.SerializationHelper.ToFloatOrNaN(Slope),
                inputPipeReserved = 0
            };

            byte[] rawData = Configuration.SerializationHelper.RawSerialize(data);

            return rawData;
        }

        // Check if this option is enabled.
        public bool HasOption(InputPipeOptions testOption)
        {
            return (Options & testOption) == testOption;
        }

        /// <summary>
        /// Clear this instance. Set options to none, and method to 'none'.
        /// </summary>
        private void Clear()
        {
            Slope = Diameter = Height = MaxFormulaHeight = null;
            VolumeMethod = InputPipeVolumeMethod.None;
            Options = InputPipeOptions.None;
        }

        #region Internal Data

        private struct Data
        {
            /// <summary>
            /// The input pipe height.
            /// </summary>
            public float inputPipeHeight;

            /// <summary>
            /// The input pipe diameter.
            /// </summary>
            public float inputPipeDiameter;

            /// <summary>
            /// The input pipe slope.
            /// </summary>
            public float inputPipeSlope;

            /// <summary>
            /// The input pipe max formula height.
            /// </summary>
            public float inputPipeMaxFormulaHeight;

            /// <summary>
            /// The input pipe method.
            /// </summary>
            public InputPipeVolumeMethod inputPipeMethod;

            /// <summary>
            /// The input pipe options.
            /// </summary>
            public InputPipeOptions inputPipeOptions;

            /// <summary>
            /// The input pipe reserved.
            /// </summary>
            public ushort inputPipeReserved;
        };

        #endregion
    }
}
