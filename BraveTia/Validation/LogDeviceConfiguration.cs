/*
 * Collects a readable text log of every problem and correction reported while a device
 * configuration is read, instead of asking the user. Each PreProcess callback writes one line into
 * the shared StringBuilder through the private Append helpers, so entries take the form "message
 * at index/in block ...: key = name [number], ...". The log grows across calls until ClearLog, and
 * GetLog returns everything collected so far. Unknown blocks are kept, exceptions are logged
 * rather than displayed, and opening is refused only for fatal errors, which adds a final
 * cancellation line.
 */
using System;
using System.Text;
using BriraRa.Project.Configuration;
using BriraRa.Project.Events;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using BriraRa.Project.Sensors;
using BriraRa.Project.VolumetricFlow;

namespace BriraRa.BraveTia.Validation
{
    public class LogDeviceConfiguration : IDeviceConfigurationValidation
    {
        /// <summary>
        /// Shared by every callback; entries accumulate in call order.
        /// </summary>
        private StringBuilder builder;

        public LogDeviceConfiguration()
        {
            builder = new StringBuilder();
        }

        public void ClearLog()
        {
            builder.Clear();
        }

        public string GetLog()
        {
            return builder.ToString();
        }

        public void PreProcessIncompatibleSensor(int index, SensorCode incompatibleSensor, SensorCode usedSensor)
        {
            // Index 3 with codes 5 and 7 gives "Incompatible sensor found at index 3 [n]: code = a
            // [5], used = b [7]", where n is 3 cast to IOSettingsZenviLia and a and b are the enum
            // names.
            AppendIOMessageAtIndex("Incompatible sensor found", index, true);

            AppendKeyValueCode("code", incompatibleSensor, true);
            AppendKeyValueCode("used", usedSensor, false);

            builder.AppendLine();
        }

        public void PreProcessInvalidDataLength(BLOCK_ID id, int invalidSize, int? offset)
        {
            AppendBlockMessage("Invalid data length found", id, offset, true);
            // N0 adds group separators and no decimals, so 1500 prints as "1,500" under an English
            // culture.
            builder.AppendFormat("length = {0:N0}", invalidSize);
            builder.AppendLine();
        }

        public void PreProcessInvalidDataOffset(BLOCK_ID id, int invalidOffset, int? offset)
        {
            AppendBlockMessage("Invalid offset found", id, offset, true);
            builder.AppendFormat("offset = {0:N0}", invalidOffset);
            builder.AppendLine();
        }

        public void PreProcessInvalidDataValue(BLOCK_ID id, int? offset = null)
        {
            // No separator here, since nothing follows the block and offset.
            AppendBlockMessage("Invalid data found", id, offset);
            builder.AppendLine();
        }

        public void PreProcessInvalidDataVersion(BLOCK_ID id, uint invalidVersion, int? offset = null)
        {
            AppendBlockMessage("Invalid data version found", id, offset, true);
            builder.AppendFormat("version = {0:N0}", invalidVersion);
            builder.AppendLine();
        }

        public void PreProcessInvalidIOSetup(int index)
        {
            AppendIOMessageAtIndex("Invalid I/O setup", index);
            builder.AppendLine();
        }

        public void PreProcessInvalidIOType(int index, HardwareIOType invalidType, HardwareIOType usedType)
        {
            AppendIOMessageAtIndex("Invalid I/O type found", index, true);

            AppendKeyValueCode("code", invalidType, true);
            AppendKeyValueCode("used", usedType, false);

            builder.AppendLine();
        }

        public void PreProcessInvalidLevelState(int id, LevelStates levelStates, double? measure)
        {
            // Level problems are identified by id rather than by I/O index, so this entry does not
            // use AppendIOMessageAtIndex.
            builder.AppendFormat("Invalid state for level id {0:N0}: ", id);

            AppendKeyValueCode("state", levelStates, true);

            // A missing measure is written as "<null>"; otherwise it gets two decimals, so 12.5
            // becomes "12.50".
            string strMeasure = measure.HasValue ? measure.Value.ToString("N2") : "<null>";
            AppendValue("measure", strMeasure, false);

            builder.AppendLine();
        }

        public void PreProcessResetToDefaultFunction(int index, ValraVexEvent oldEventType, FunctionCode newFunctionCode)
        {
            AppendIOMessageAtIndex("Function resetted to default", index, true);

            AppendKeyValueCode("saved event", oldEventType, true);
            AppendKeyValueCode("new function", newFunctionCode, false);

            builder.AppendLine();
        }

        public void PreProcessUnknownIOType(int index, HardwareIOType invalidType, HardwareIOType? usedType)
        {
            AppendIOMessageAtIndex("Unknown I/O type found", index, true);

            AppendKeyValueCode("code", invalidType, true);
            // The replacement type is logged only when one was chosen.
            if (usedType.HasValue)
            {
                AppendKeyValueCode("used", usedType, false);
            }

            builder.AppendLine();
        }

        public void PreProcessUnknownSensor(int index, SensorCode unknownSensor, SensorCode? usedSensor)
        {
            AppendIOMessageAtIndex("Unknown sensor found", index, true);

            AppendKeyValueCode("code", unknownSensor, true);
            if (usedSensor.HasValue)
            {
                AppendKeyValueCode("used", usedSensor.Value, false);
            }

            builder.AppendLine();
        }

        public void PreProcessUnsavedIOType(int index)
        {
            AppendIOMessageAtIndex("Unsaved I/O type", index);

            builder.AppendLine();
        }

        public void PreProcessUpdateEventType(int index, ValraVexEvent oldEvent, ValraVexEvent newEvent)
        {
            AppendIOMessageAtIndex("Event type updated", index, true);

            AppendKeyValueCode("old", oldEvent, true);
            AppendKeyValueCode("new", newEvent, false);

            builder.AppendLine();
        }

        public void PreProcessUpdateFunctionCode(int index, FunctionCode oldFunction, FunctionCode newFunction)
        {
            AppendIOMessageAtIndex("Function code updated", index, true);

            AppendKeyValueCode("old", oldFunction, true);
            AppendKeyValueCode("new", newFunction, false);

            builder.AppendLine();
        }

        public void PreProcessUpdateLevelSensor(int index, SensorCode sensorCode, float oldZeroLevel, float newZeroLevel)
        {
            AppendIOMessageAtIndex("Level sensor update", index, true);

            AppendKeyValueCode("sensor", sensorCode, true);
            // Both zero levels follow the sensor entry, so neither is first and each is preceded
            // by a comma.
            AppendValue("old zero", oldZeroLevel.ToString("N2"), false);
            AppendValue("new zero", newZeroLevel.ToString("N2"), false);

            builder.AppendLine();
        }

        public void PreProcessUpdateSensorCode(int index, SensorCode oldSensor, SensorCode newSensor)
        {
            AppendIOMessageAtIndex("Sensor code updated", index, true);

            AppendKeyValueCode("old", oldSensor, true);
            AppendKeyValueCode("new", newSensor, false);

            builder.AppendLine();
        }

        public void PreProcessUpdateSubFunctionCode(int index, byte oldSubFunction, byte oldDummy2, byte newSubFunction, byte newDummy2)
        {
            AppendIOMessageAtIndex("Sub-function updated", index, true);

            // Each side prints both bytes in braces, for example "old = {2, 0}, new = {4, 0}", and
            // AppendLine ends the entry.
            builder.Append("old = {");
            builder.AppendFormat("{0}, {1}", oldSubFunction, oldDummy2);
            builder.Append("}, new = {");
            builder.AppendFormat("{0}, {1}", newSubFunction, newDummy2);
            builder.AppendLine("}");
        }

        public bool PostOpenValidation(DeviceConfiguration configuration)
        {
            // Only fatal errors cancel opening. Every other problem was already logged by the
            // callbacks, and the file still opens.
            if (configuration.HasFatalErrors)
            {
                builder.AppendLine("File opening has been cancelled!");
                return false;
            }
            return true;
        }

        public void ProcessException(Exception exception, out bool displayMessage)
        {
            // The log takes the place of a message box, so the caller is told not to show one.
            displayMessage = false;

            // A blank line separates the exception from earlier entries, but none is added when it
            // is the first thing logged.
            if (builder.Length > 0)
            {
                builder.AppendLine();
            }

            string exceptionMessage = "An exception of type {0} has occured!";
            builder.AppendFormat(exceptionMessage, exception.GetType().Name);

            InvalidConfigurationFileException cfgException = exception as InvalidConfigurationFileException;
            // Configuration-file exceptions also carry a block id, an error code and the offending
            // value, and these are written before the message.
            if (cfgException != null) AppendExceptionInformation(cfgException);

            builder.AppendLine(exception.Message);
            builder.AppendLine();
        }

        public void ProcessUnknownBlock(ConfigurationBlockHeader header, byte[] data, ref bool keepBlock)
        {
            // Unknown blocks are always kept; only their id and used size are logged.
            keepBlock = true;

            builder.AppendFormat("Unknown block {0:N0} found (size = {1:N0} bytes)", (int)header.blockId, header.usedBlockSize);
            builder.AppendLine();
        }

        public bool SupportLog
        {
            get { return true; }
        }

        private void AppendBlockMessage(string message, BLOCK_ID blockId, int? offset, bool addSeparator = false)
        {
            // The block is shown by name and number, and the offset is added when one is given:
            // block 4 at offset 1024 gives "... in block <name> [4] at offset 1,024".
            builder.AppendFormat("{0} in block {1} [{2}]", message, blockId, (int)blockId);
            if (offset != null)
            {
                builder.AppendFormat(" at offset {0:N0}", offset);
            }
            if (addSeparator)
            {
                builder.AppendFormat(": ");
            }
        }

        private void AppendExceptionInformation(InvalidConfigurationFileException exception)
        {
            builder.AppendFormat("    Block Id: {0}", exception.BlockId);
            builder.AppendLine();

            builder.AppendFormat("    Error Code: {0} ({1:N0})", exception.Code, (int)exception.Code);
            builder.AppendLine();

            // The value line is skipped for null; otherwise the value's runtime type name is shown
            // beside it.
            if (exception.Value != null)
            {
                builder.AppendFormat("    Value: {0} [{1}]", exception.Value, exception.Value.GetType().Name);
                builder.AppendLine();
            }
        }

        private void AppendIOMessageAtIndex(string message, int index, bool addSeparator = false)
        {
            builder.Append(message);
            // The index is also cast to IOSettingsZenviLia, so the entry shows that enum's name
            // for it, or the plain number when no member matches.
            builder.AppendFormat(" at index {0} [{1}]", index, (IOSettingsZenviLia)index);
            if (addSeparator)
            {
                builder.Append(": ");
            }
        }

        private void AppendKeyValueCode(string label, Enum code, bool first)
        {
            // The first flag is false for every pair after the first, so a comma separates the
            // pairs.
            if (!first)
            {
                builder.Append(", ");
            }

            // Writes "label = name [number]", and Convert.ToInt32 gives the numeric value of the
            // boxed enum.
            builder.AppendFormat("{0} = {1} [{2}]", label, code, Convert.ToInt32(code));
        }

        private void AppendValue(string label, string value, bool first)
        {
            // Uses the same comma rule as AppendKeyValueCode, for values already formatted as
            // text.
            if (!first)
            {
                builder.Append(", ");
            }

            builder.AppendFormat("{0} = {1}", label, value);
        }
    }
}
