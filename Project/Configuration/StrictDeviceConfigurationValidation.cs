/*
 * Turns each problem the configuration reader reports into an InvalidConfigurationFileException
 * that names a block, an error code and the offending size, offset, version, index, sensor, type
 * or level state, so opening stops at the first one. The reports of upgrades made to older values
 * are empty and leave the reader's change in place. Unknown blocks are refused or dropped
 * depending on the flag given at construction. No log is kept, and after opening a configuration
 * passes only if it holds no fatal errors.
 */
namespace BriraRa.Project.Configuration
{
    using System;
    using BriraRa.Project.Events;
    using BriraRa.Project.Functions;
    using BriraRa.Project.Hardware;
    using BriraRa.Project.Sensors;
    using BriraRa.Project.VolumetricFlow;

    /// <summary>
    /// The default validation: a file holding an invalid or unknown value is refused with an
    /// <see cref="InvalidConfigurationFileException"/>. The upgrades of older files are accepted as they are made.
    /// </summary>
    public class StrictDeviceConfigurationValidation : IDeviceConfigurationValidation
    {
        /// <summary>
        /// Read only by ProcessUnknownBlock and fixed for the life of the instance.
        /// </summary>
        readonly bool allowsCancelOpening;

        /// <param name="allowsCancelOpening">When <c>true</c> a file with unknown blocks is refused; else the blocks are dropped.</param>
        public StrictDeviceConfigurationValidation(bool allowsCancelOpening)
        {
            this.allowsCancelOpening = allowsCancelOpening;
        }

        /// <summary>
        /// Wraps any exception in an InvalidConfigurationFileException, so this validation raises a
        /// single exception type; it never returns normally.
        /// </summary>
        public static void RaiseFromException(Exception exception)
        {
            throw new InvalidConfigurationFileException(exception);
        }

        /// <summary>
        /// Reports the block id with the length of the data handed in; ProcessUnknownBlock calls it
        /// when the flag is set.
        /// </summary>
        public static void RaiseUnknownBlockException(ConfigurationBlockHeader header, byte[] data)
        {
            throw new InvalidConfigurationFileException(header.blockId, InvalidConfigurationFileException.ErrorCode.UnknownBlock, data.Length);
        }

        /// <summary>
        /// Logging is not supported: ClearLog does nothing, GetLog returns null and SupportLog is
        /// false.
        /// </summary>
        public void ClearLog() { }

        public string GetLog() { return null; }

        public bool SupportLog
        {
            get { return false; }
        }

        /// <summary>
        /// The incompatible sensor code becomes the exception's detail; usedSensor is not used,
        /// since the file is refused instead.
        /// </summary>
        public void PreProcessIncompatibleSensor(int index, SensorCode incompatibleSensor, SensorCode usedSensor)
        {
            throw new InvalidConfigurationFileException(BLOCK_ID.Device_Settings, InvalidConfigurationFileException.ErrorCode.InvalidIOData, incompatibleSensor);
        }

        /// <summary>
        /// Throws at once with the invalid size as detail; the optional offset is not carried into
        /// the exception.
        /// </summary>
        public void PreProcessInvalidDataLength(BLOCK_ID id, int invalidSize, int? offset = null)
        {
            throw new InvalidConfigurationFileException(id, InvalidConfigurationFileException.ErrorCode.InvalidSize, invalidSize);
        }

        public void PreProcessInvalidDataOffset(BLOCK_ID id, int invalidOffset, int? offset = null)
        {
            throw new InvalidConfigurationFileException(id, InvalidConfigurationFileException.ErrorCode.InvalidOffset, invalidOffset);
        }

        /// <summary>
        /// Unlike the other checks, the detail here is the offset itself, which may be null.
        /// </summary>
        public void PreProcessInvalidDataValue(BLOCK_ID id, int? offset = null)
        {
            throw new InvalidConfigurationFileException(id, InvalidConfigurationFileException.ErrorCode.UnknownValue, offset);
        }

        public void PreProcessInvalidDataVersion(BLOCK_ID id, uint invalidVersion, int? offset = null)
        {
            throw new InvalidConfigurationFileException(id, InvalidConfigurationFileException.ErrorCode.UnknownVersion, invalidVersion);
        }

        /// <summary>
        /// One bad IO entry refuses the whole file, with the entry's index as detail.
        /// </summary>
        public void PreProcessInvalidIOSetup(int index)
        {
            throw new InvalidConfigurationFileException(BLOCK_ID.Device_Settings, InvalidConfigurationFileException.ErrorCode.InvalidIOData, index);
        }

        /// <summary>
        /// Throws with the invalid type as detail; usedType is ignored.
        /// </summary>
        public void PreProcessInvalidIOType(int index, HardwareIOType invalidType, HardwareIOType usedType)
        {
            throw new InvalidConfigurationFileException(BLOCK_ID.Device_Settings, InvalidConfigurationFileException.ErrorCode.InvalidIOData, invalidType);
        }

        /// <summary>
        /// Level state errors are always reported against the Volucalc block, whatever the id; the
        /// states are the detail and the measure is ignored.
        /// </summary>
        public void PreProcessInvalidLevelState(int id, LevelStates levelStates, double? measure)
        {
            throw new InvalidConfigurationFileException(BLOCK_ID.Volucalc, InvalidConfigurationFileException.ErrorCode.InvalidLevelState, levelStates);
        }

        /// <summary>
        /// Unknown types and sensors share the Device_Settings block and the InvalidIOData code
        /// with invalid ones, so only the detail value tells them apart.
        /// </summary>
        public void PreProcessUnknownIOType(int index, HardwareIOType invalidType, HardwareIOType? usedType)
        {
            throw new InvalidConfigurationFileException(BLOCK_ID.Device_Settings, InvalidConfigurationFileException.ErrorCode.InvalidIOData, invalidType);
        }

        public void PreProcessUnknownSensor(int index, SensorCode unknownSensor, SensorCode? usedSensor)
        {
            throw new InvalidConfigurationFileException(BLOCK_ID.Device_Settings, InvalidConfigurationFileException.ErrorCode.InvalidIOData, unknownSensor);
        }

        /// <summary>
        /// The PreProcess methods from here on report conversions of older values; they are
        /// accepted silently, so none of them refuses a file.
        /// </summary>
        public void PreProcessResetToDefaultFunction(int index, ValraVexEvent oldEventType, FunctionCode newFunctionCode) { }

        public void PreProcessUnsavedIOType(int index) { }

        public void PreProcessUpdateEventType(int index, ValraVexEvent oldEvent, ValraVexEvent newEvent) { }

        public void PreProcessUpdateFunctionCode(int index, FunctionCode oldFunction, FunctionCode newFunction) { }

        public void PreProcessUpdateLevelSensor(int index, SensorCode sensorCode, float oldZeroLevel, float newZeroLevel) { }

        public void PreProcessUpdateSensorCode(int index, SensorCode oldSensor, SensorCode newSensor) { }

        public void PreProcessUpdateSubFunctionCode(int index, byte oldSubFunction, byte oldDummy2, byte newSubFunction, byte newDummy2) { }

        public bool PostOpenValidation(DeviceConfiguration configuration)
        {
            return !configuration.HasFatalErrors;
        }

        /// <summary>
        /// Asks for every exception to be displayed; the exception itself is not inspected.
        /// </summary>
        public void ProcessException(Exception exception, out bool displayMessage)
        {
            displayMessage = true;
        }

        /// <summary>
        /// With the flag set the call throws and the assignment below is never reached; otherwise
        /// keepBlock is set false so the block is not kept.
        /// </summary>
        public void ProcessUnknownBlock(ConfigurationBlockHeader header, byte[] data, ref bool keepBlock)
        {
            if (allowsCancelOpening)
            {
                RaiseUnknownBlockException(header, data);
            }
            keepBlock = false;
        }
    }
}
