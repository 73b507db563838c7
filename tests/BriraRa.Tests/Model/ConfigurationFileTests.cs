/*
 * Saves DeviceConfiguration objects to device settings files in new temporary folders, loads them
 * back through LoadSettings, and checks two things: edited values survive the round trip, and
 * altered files are refused with a specific InvalidConfigurationFileException code. The helpers do
 * four jobs: build a unique file path, load a file while asserting that no unknown blocks were
 * reported, build a one-curve pump curve file, and save a default LevelMaid configuration. The
 * refusal tests then patch that saved file byte by byte. One test instead checks how choosing a
 * power source sets the power input's function. The round-trip test writes to the process-wide
 * UnitsSettings.Default and resets it before it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BriraRa.Common.Units;
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Alarms;
using BriraRa.Project.Configuration;
using BriraRa.Project.Events;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using BriraRa.Project.Products;
using BriraRa.Project.PumpCurves;
using Xunit;

namespace BriraRa.Tests.Model
{
    public class ConfigurationFileTests
    {
        /// <summary>
        /// Each call makes a new folder, named by a GUID, under the temp path, so tests never read
        /// or overwrite each other's files; the name ends in the device config extension.
        /// </summary>
        private static string NewFileName()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, "VS000042" + DeviceConfiguration.DeviceConfigFileExtension);
        }

        /// <summary>
        /// Every load in these tests goes through this helper, so each one also asserts that the
        /// loader reported no unknown blocks; a file that fails to load throws out of here, which
        /// the refusal tests catch.
        /// </summary>
        private static DeviceConfiguration Load(string fileName)
        {
            var configuration = new DeviceConfiguration();
            DateTime? time;
            bool unknownBlocks;
            configuration.LoadSettings(fileName, true, out time, out unknownBlocks);
            Assert.False(unknownBlocks);
            return configuration;
        }

        private static PumpCurvesSetup.FileNameAndContent PumpCurve()
        {
            var curve = new PumpCurveSpeedPoints { Speed = 1750, Points = new List<PumpCurvePoint>() };
            // The flat array alternates flow and head; grouping by index / 2 pairs indexes 0–1,
            // 2–3 and so on, giving the points (0, 30), (20, 27), (40, 18) and (60, 3) at 1750
            // rpm.
            foreach (var point in new[] { 0, 30.0, 20, 27, 40, 18, 60, 3 }.Select((value, index) => new { value, index }).GroupBy(x => x.index / 2))
            {
                curve.Points.Add(new PumpCurvePoint { Flow = point.First().value, Head = point.Last().value });
            }
            var content = new PumpCurveFileContent { Curves = new List<PumpCurveSpeedPoints> { curve }, Setup = new PumpCurveSetup { SelectedCurveMethod = PumpCurveMethod.QuadraticCurve } };
            return new PumpCurvesSetup.FileNameAndContent { FileName = "pump.xml", Content = content, FixedSpeed = 1750 };
        }

        [Fact]
        public void AChangedConfigurationIsSavedAndLoadedBackEqual()
        {
            UnitsSettings.Default.UnitLength = LengthUnit.Feet;
            var configuration = new DeviceConfiguration();
            configuration.SetSelectedProduct(ProductId.VolucalcVS, true);
            configuration.Serial = 42;
            configuration.DeviceName = "Station 12";
            // The IO and the function are chosen so that the new function differs from the IO's
            // current one; if the default were saved unchanged, the test would pass even if the
            // function were never written.
            AbstractDeviceIO io = configuration.SelectedProduct.ActualDeviceIOs
                .First(x => x.GetCompatibleFunctions(configuration.SelectedProduct).Any(f => f.Function.Code != x.CurrentFunctionCode));
            FunctionCode function = io.GetCompatibleFunctions(configuration.SelectedProduct).First(f => f.Function.Code != io.CurrentFunctionCode).Function.Code;
            io.CurrentFunctionCode = function;
            configuration.AlarmsConfiguration.AddAlarm(new AlarmItem
            {
                AlarmType = AlarmType.High,
                EventType = ValraVexExtendedEvent.From(ValraVexEvent.Level),
                Flags = AlarmFlags.Active,
                Threshold1 = 2.5,
                Name = "High level",
            });
            configuration.VolucalcConfiguration.MainAlgorithm = FlowAlgorithm.PumpCurves;
            configuration.PumpCurvesSetup = new PumpCurvesSetup(PumpCurve(), configuration.SelectedProduct.ElectricityAndPumpInfo.Pumps);
            configuration.VolucalcConfiguration.CostPerkWh = 0.125;
            string fileName = NewFileName();

            configuration.SaveSettings(fileName);
            DeviceConfiguration loaded = Load(fileName);

            Assert.Equal(ProductId.VolucalcVS, loaded.ProductId);
            Assert.Equal("Station 12", loaded.DeviceName);
            Assert.Equal(42, loaded.Serial);
            // The length unit chosen at the start is stored in the device settings as the byte
            // value of the LengthUnit enum.
            Assert.Equal((byte)LengthUnit.Feet, loaded.dSettings.units.length);
            // The loaded configuration has its own IO objects, so the changed IO is found again by
            // its position in ActualDeviceIOs.
            int index = Array.IndexOf(configuration.SelectedProduct.ActualDeviceIOs, io);
            Assert.Equal(function, loaded.SelectedProduct.ActualDeviceIOs[index].CurrentFunctionCode);
            AlarmItem alarm = loaded.AlarmsConfiguration.All.Single();
            Assert.Equal(AlarmType.High, alarm.AlarmType);
            Assert.Equal(2.5, alarm.Threshold1);
            Assert.Equal("High level", alarm.Name);
            Assert.Equal(FlowAlgorithm.PumpCurves, loaded.VolucalcConfiguration.MainAlgorithm);
            // CostPerkWh is compared to 6 decimal places rather than exactly.
            Assert.Equal(0.125, loaded.VolucalcConfiguration.CostPerkWh, 6);
            Assert.Equal(configuration.PumpCurvesSetup.PumpCount, loaded.PumpCurvesSetup.PumpCount);
            Assert.Equal(configuration.PumpCurvesSetup.GetPumpCurvesRawData(), loaded.PumpCurvesSetup.GetPumpCurvesRawData());
            // The units default is shared by the whole process, so it is reset here to keep feet
            // out of later tests.
            UnitsSettings.Default.Reset();
        }

        /// <summary>
        /// Saves an unchanged LevelMaid configuration and returns its path; the refusal tests below
        /// start from this valid file and alter its bytes.
        /// </summary>
        private static string SavedFileName()
        {
            var configuration = new DeviceConfiguration();
            configuration.SetSelectedProduct(ProductId.LevelMaid, true);
            string fileName = NewFileName();
            configuration.SaveSettings(fileName);
            return fileName;
        }

        [Fact]
        public void ACWithLithiumBatteryBackupKeepsTheACPowerInput()
        {
            var configuration = new DeviceConfiguration();
            configuration.SetSelectedProduct(ProductId.PressureMaid, true);
            configuration.SelectedProduct.SelectedPowerSource = PowerSources.ACWithLithiumBatteryBackup;

            // Single also asserts that the product has exactly one VdcPower IO.
            Assert.Equal(FunctionCode.PowerSourceAC, configuration.SelectedProduct.ActualDeviceIOs.OfType<VdcPower>().Single().CurrentFunctionCode);
        }

        [Fact]
        public void AFileFromANewerVersionIsRefused()
        {
            string fileName = SavedFileName();
            byte[] data = File.ReadAllBytes(fileName);
            // The byte at offset 4 carries the settings struct version that is compared with
            // CurrentDeviceSettingStructVersion; a value one above it must give FileToRecent.
            data[4] = DeviceConfiguration.CurrentDeviceSettingStructVersion + 1;
            File.WriteAllBytes(fileName, data);

            var exception = Assert.Throws<InvalidConfigurationFileException>(() => Load(fileName));
            Assert.Equal(InvalidConfigurationFileException.ErrorCode.FileToRecent, exception.Code);
        }

        [Fact]
        public void ADamagedFileIsRefused()
        {
            string fileName = SavedFileName();
            byte[] data = File.ReadAllBytes(fileName);
            // Dropping the last 10 bytes must make the load fail with InvalidSize.
            File.WriteAllBytes(fileName, data.Take(data.Length - 10).ToArray());

            var exception = Assert.Throws<InvalidConfigurationFileException>(() => Load(fileName));
            Assert.Equal(InvalidConfigurationFileException.ErrorCode.InvalidSize, exception.Code);
        }

        [Fact]
        public void AnUnknownBlockIsDroppedOrRefusedAsTheValidationAllows()
        {
            string fileName = SavedFileName();
            // Six extra bytes are appended after the saved content; the default load must still
            // succeed and keep the product, while a strict validation callback must refuse the
            // same file with UnknownBlock.
            File.WriteAllBytes(fileName, File.ReadAllBytes(fileName).Concat(new byte[] { 0x40, 0x00, 0x06, 0x00, 1, 2 }).ToArray());

            Assert.Equal(ProductId.LevelMaid, Load(fileName).ProductId);
            var configuration = new DeviceConfiguration { ValidationCallback = new StrictDeviceConfigurationValidation(true) };
            DateTime? time;
            bool unknownBlocks;
            var exception = Assert.Throws<InvalidConfigurationFileException>(() => configuration.LoadSettings(fileName, true, out time, out unknownBlocks));
            Assert.Equal(InvalidConfigurationFileException.ErrorCode.UnknownBlock, exception.Code);
        }
    }
}
