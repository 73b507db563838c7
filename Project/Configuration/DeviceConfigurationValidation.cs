/*
 * Defines the callbacks a configuration loader calls to report problems. The PreProcess methods
 * report problems found while reading blocks; OldBlockAlarmConfiguration, for example, reports
 * length, version and padding errors and then continues loading. The other members cover
 * validation after opening, exceptions, unknown blocks and a log.
 */
namespace BriraRa.Project.Configuration {
  using System;
  using BriraRa.Project.Events;
  using BriraRa.Project.Functions;
  using BriraRa.Project.Hardware;
  using BriraRa.Project.Sensors;
  using BriraRa.Project.VolumetricFlow;

  public enum DeviceConfigurationValidationMode {
    Default = 0,
    Strict = 1,
    Log   = 2,
    Confirm = 3,
    WithUserConfirmationNotAllowCancelOpening = 4,
  }

  public interface IDeviceConfigurationValidation {
    void ClearLog();

    string GetLog();
    void PreProcessIncompatibleSensor(int index, SensorCode incompatibleSensor, SensorCode usedSensor);
    void PreProcessInvalidDataLength(BLOCK_ID id, Int32 invalidSize, Int32? offset = null);
    void PreProcessInvalidDataOffset(BLOCK_ID id, Int32 invalidOffset, Int32? offset = null);
    /// <summary>
    /// OldBlockAlarmConfiguration passes the offset of dummy1 here when the padding bytes are not
    /// zero.
    /// </summary>
    void PreProcessInvalidDataValue(BLOCK_ID id, Int32? offset = null);
    void PreProcessInvalidDataVersion(BLOCK_ID id, UInt32 invalidVersion, Int32? offset = null);
    void PreProcessInvalidIOSetup(int index);
    void PreProcessInvalidIOType(int index, HardwareIOType invalidType, HardwareIOType usedType);
    void PreProcessInvalidLevelState(int id, LevelStates levelStates, double? measure);
    void PreProcessResetToDefaultFunction(int index, ValraVexEvent oldEventType, FunctionCode newFunctionCode);
    void PreProcessUnknownIOType(int index, HardwareIOType invalidType, HardwareIOType? usedType);
    void PreProcessUnknownSensor(int index, SensorCode unknownSensor, SensorCode? usedSensor);
    void PreProcessUpdateEventType(int index, ValraVexEvent oldEvent, ValraVexEvent newEvent);
    void PreProcessUpdateFunctionCode(int index, FunctionCode oldFunction, FunctionCode newFunction);
    void PreProcessUpdateLevelSensor(int index, SensorCode sensorCode, Single oldZeroLevel, Single newZeroLevel);
    void PreProcessUpdateSensorCode(int index, SensorCode oldSensor, SensorCode newSensor);
    void PreProcessUpdateSubFunctionCode(int index, Byte oldSubFunction, Byte oldDummy2, Byte newSubFunction, Byte newDummy2);
    void PreProcessUnsavedIOType(int index);

    Boolean PostOpenValidation(DeviceConfiguration configuration);
    /// <summary>
    /// Because displayMessage is an out parameter, every implementation must assign it before
    /// returning.
    /// </summary>
    void ProcessException(Exception exception, out Boolean displayMessage);
    /// <summary>
    /// keepBlock is passed by reference, so the implementation can change the caller's decision to
    /// keep the unknown block.
    /// </summary>
    void ProcessUnknownBlock(ConfigurationBlockHeader header, Byte[] data, ref Boolean keepBlock);

    Boolean SupportLog { get; }

  }

}
