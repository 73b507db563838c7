/*
 * Validates a device configuration as it is opened by asking the user, through message boxes owned
 * by the given window, how to treat blocks the reader does not recognise. The pre-processing
 * callbacks and log members do nothing, so the only state that matters is the unknown-block flag.
 * ProcessUnknownBlock sets it while the file is read, and PostOpenValidation, called afterwards,
 * reads it to decide whether to prompt. Opening succeeds when the configuration has no fatal
 * errors and, if unknown blocks were seen, the user does not cancel.
 */
using System;
using System.Windows.Forms;
using BriraRa.BraveTia.Configurator;
using BriraRa.Project.Configuration;
using BriraRa.Project.Events;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using BriraRa.Project.Sensors;
using BriraRa.Project.VolumetricFlow;

namespace BriraRa.BraveTia.Validation
{
    internal class ConfirmDeviceConfiguration : IDeviceConfigurationValidation
    {
        private IWin32Window owner;
        private bool extendedValidation;
        /// <summary>
        /// Set by ProcessUnknownBlock during reading and read by PostOpenValidation, so it is only
        /// meaningful once reading has finished.
        /// </summary>
        private bool hasUnknownBlocks;

        public ConfirmDeviceConfiguration(IWin32Window owner, bool extendedValidation)
        {
            this.owner = owner;
            this.extendedValidation = extendedValidation;
        }

        public void ClearLog() { }

        public string GetLog() { return null; }

        public void PreProcessIncompatibleSensor(int index, SensorCode incompatibleSensor, SensorCode usedSensor) { }

        public void PreProcessInvalidDataLength(BLOCK_ID id, int invalidSize, int? offset) { }

        public void PreProcessInvalidDataOffset(BLOCK_ID id, int invalidOffset, int? offset) { }

        public void PreProcessInvalidDataValue(BLOCK_ID id, int? offset) { }

        public void PreProcessInvalidDataVersion(BLOCK_ID id, uint invalidVersion, int? offset) { }

        public void PreProcessInvalidIOSetup(int index) { }

        public void PreProcessInvalidIOType(int index, HardwareIOType invalidType, HardwareIOType usedType) { }

        public void PreProcessInvalidLevelState(int id, LevelStates levelStates, double? measure) { }

        public void PreProcessResetToDefaultFunction(int index, ValraVexEvent oldEventType, FunctionCode newFunctionCode) { }

        public void PreProcessUnknownIOType(int index, HardwareIOType invalidType, HardwareIOType? usedType) { }

        public void PreProcessUnknownSensor(int index, SensorCode unknownSensor, SensorCode? usedSensor) { }

        public void PreProcessUnsavedIOType(int index) { }

        public void PreProcessUpdateEventType(int index, ValraVexEvent oldEvent, ValraVexEvent newEvent) { }

        public void PreProcessUpdateFunctionCode(int index, FunctionCode oldFunction, FunctionCode newFunction) { }

        public void PreProcessUpdateLevelSensor(int index, SensorCode sensorCode, float oldZeroLevel, float newZeroLevel) { }

        public void PreProcessUpdateSensorCode(int index, SensorCode oldSensor, SensorCode newSensor) { }

        public void PreProcessUpdateSubFunctionCode(int index, byte oldSubFunction, byte oldDummy2, byte newSubFunction, byte newDummy2) { }

        public bool PostOpenValidation(DeviceConfiguration context)
        {
            // Fatal errors refuse the file at once, and the prompt is shown only for a
            // configuration that otherwise opened.
            bool result = !context.HasFatalErrors;
            if (result && hasUnknownBlocks)
            {
                result = WarnUnknownBlocks(context, true);
            }
            return result;
        }

        public void ProcessException(Exception exception, out bool displayMessage)
        {
            displayMessage = true;
        }

        public void ProcessUnknownBlock(ConfigurationBlockHeader header, byte[] data, ref bool keepBlock)
        {
            // Only records that an unknown block was seen. keepBlock is left as the caller passed
            // it, so the choice to keep or drop the data waits for the prompt in
            // PostOpenValidation.
            hasUnknownBlocks = true;
        }

        public bool SupportLog
        {
            get { return false; }
        }

        /// <summary>
        /// Returns true when opening may go on, and false after the settings have been reset.
        /// </summary>
        private bool WarnUnknownBlocks(DeviceConfiguration context, bool allowsUnknownBlocks)
        {
            if (allowsUnknownBlocks)
            {
                // The default button is the third one, Cancel, so pressing Enter aborts the
                // opening.
                DialogResult result = MessageBox.Show(owner, TelveTiaResources.ConfirmUnsupportedBlock, Application.ProductName, MessageBoxButtons.YesNoCancel,
                                                      MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
                // Yes matches no case and keeps the unknown blocks. No strips their data but still
                // opens. Cancel resets the settings and reports failure.
                switch (result)
                {
                    case DialogResult.No:
                        context.ClearUnknownBlocksData();
                        break;

                    case DialogResult.Cancel:
                        context.ResetSettings();
                        return false;
                }
            }
            else
            {
                context.ResetSettings();
                MessageBox.Show(owner, TelveTiaResources.WarningNewerConfigurationFile, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
