/*
 * Drives EventsProcessor over hand-built ValraVex pages held in memory. A recording receiver
 * checks the order, times and values of the decoded events, the problems reported for cut or
 * missing pages, and how a location project frames events with its installation period and station
 * layout. Page bytes are laid out by helpers: big-endian seconds since the device epoch and floats
 * kept as three high bytes. Context and MemoryEventsDatabase supply only what a run reads. Smaller
 * tests decode a page directly, compare project setups and set file set options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BriraRa.Project.Context;
using BriraRa.Project.Device;
using BriraRa.Project.Events;
using BriraRa.Project.Events.Decoder;
using BriraRa.Project.EventsData;
using BriraRa.Project.General;
using BriraRa.Project.Installation;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Location;
using BriraRa.Project.Products;
using BriraRa.Project.Selection;
using BriraRa.Project.Sensors;
using Xunit;
using static System.FormattableString;

namespace BriraRa.Tests.Events
{
    public class EventLogModelTests
    {
        /// <summary>
        /// The datalogger serial used for every page, header and device setup; the serial parameter
        /// of Page is the page number, not this.
        /// </summary>
        private const uint Serial = 4321;

        // Device times count from 1980-01-01 UTC (CurrentEventInfo.TimeAsHundredths).
        private static readonly DateTime Epoch = new DateTime(1980, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Expected times below are read from this start, 08:00:00, plus the seconds the events
        /// add.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2024, 3, 5, 8, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void AProcessorRunDeliversTheDecodedEventsOfEachKindToTheApplyCallback()
        {
            // Each short event begins with the seconds since the previous event, so page 1 runs 0,
            // 2, 5, 6 and 6 seconds past Start. The digital byte 50 << 1 | 1 is 101: the low bit
            // is the state, On, and the rest, 50, are hundredths added to that event only, giving
            // 08:00:02.50 while the Level event 3 seconds on lands on 08:00:05.00.
            var page1 = Page(1, Header("Pump station 7", Start), BackOnTrack(Start),
                Ev(2, ValraVexEvent.ACPower, 50 << 1 | 1),      // digital: on, half a second late
                Ev(3, ValraVexEvent.Level, Float24(1.25f)),     // analog
                Ev(1, ValraVexEvent.VoltBatteryInternal, Float24(3.5f)),
                Ev(0, ValraVexEvent.HighLevelStart));           // ValraVex generic event
            // Page 2 restarts the clock with its own back-on-track at Start + 10 s. The time
            // change events carry full times, and Temperature counts its 4 seconds from the new
            // time, 08:01:10, giving 08:01:14.
            var page2 = Page(2, BackOnTrack(Start.AddSeconds(10)),
                Ev(0, ValraVexEvent.TimeChangeBefore, Seconds(Start.AddSeconds(10))),
                Ev(0, ValraVexEvent.TimeChangeAfter, Seconds(Start.AddSeconds(70))),
                Ev(4, ValraVexEvent.Temperature, Float24(-2.5f)));
            var recorder = new Recorder();

            // The processor gets its decoder from CreateEventInfo and reads pages from the
            // context's in-memory database; the progress callback answers true on every report.
            using (var processor = new EventsProcessor(new Context(DeviceProject(), page1, page2), CreateEventInfo))
            {
                processor.Run(recorder, progress => true);
            }

            Assert.Equal(new[]
            {
                "08:00:00.00 Header Pump station 7 4321",
                "08:00:00.00 BackOnTrack",
                "08:00:02.50 ACPower On",
                "08:00:05.00 Level 1.25",
                "08:00:06.00 VoltBatteryInternal 3.5",
                "08:00:06.00 HighLevelStart",
                "08:00:10.00 BackOnTrack",
                "08:00:10.00 TimeChangeBefore",
                "08:01:10.00 TimeChangeAfter from 08:00:10.00",
                "08:01:14.00 Temperature -2.5",
            }, recorder.Received);
            // Only the configuration blocks, which these pages do not carry, are missing.
            Assert.Equal(MaidDataPreValidate.Problems.MissingHeaderConfigurationData, recorder.CreateInfo().AllProblems);
            // The last good event is the Temperature event, 74 seconds after Start.
            Assert.Equal(Start.AddSeconds(74), recorder.ProcessingInfo.LastGoodEventTime);
        }

        [Fact]
        public void APageCutInAnEventGivesAPartialEventAndTheNextPageAMissingPage()
        {
            // Only the delta, the code and the first value byte of the Level event are kept. The
            // page is built without padding, so it ends right there.
            byte[] cut = Ev(5, ValraVexEvent.Level, Float24(2f)).Take(3).ToArray();
            var page1 = ValraVexEventInfo.CreatePageFromData(Serial, 1, BackOnTrack(Start).Concat(cut).ToArray());
            var page2 = Page(2, BackOnTrack(Start.AddSeconds(30)), Ev(1, ValraVexEvent.Level, Float24(3f)));

            Recorder recorder = RunAndRecordProblems(page1, page2);

            // The Level event needs 5 bytes (time, code, value); the page ends 3 bytes into it, at 9.
            Assert.Equal(new[] { "PartialEvent of 5", "MissingPage 1:9 to 2" }, recorder.ProblemsFound);
            // Nothing is decoded from the cut event; page 2 carries on from its own back-on-track,
            // with Level 3 one second later.
            Assert.Equal(new[] { "08:00:00.00 BackOnTrack", "08:00:30.00 BackOnTrack", "08:00:31.00 Level 3" }, recorder.Received);
        }

        [Fact]
        public void AGapInThePageSerialsGivesAMissingPage()
        {
            var page1 = Page(1, BackOnTrack(Start));
            var page4 = Page(4, BackOnTrack(Start.AddSeconds(30)));

            // Pages 2 and 3 are absent, so the gap is reported from page 2, offset 0, up to page
            // 4, and nothing else is reported.
            Assert.Equal(new[] { "MissingPage 2:0 to 4" }, RunAndRecordProblems(page1, page4).ProblemsFound);
        }

        [Fact]
        public void ALocationProjectRunFramesTheEventsWithItsStationLayoutAndInstallationPeriod()
        {
            // The installation runs from Start + 5 s to Start + 60 s and the added layout takes
            // effect at Start + 8 s, so the run has to place those changes among Level events at
            // 2, 7, 10, 59 and 61 seconds.
            LocationProjectSetup project = LocationProject();
            project.Station.Layouts.Add(new StationLayoutSetup { Configuration = { EffectiveDate = Start.AddSeconds(8) } });
            // Deltas of 2, 5 and 3 put page 1's Level events at 08:00:02, :07 and :10; on page 2,
            // deltas of 9 and 2 put them at 08:00:59 and 08:01:01.
            var page1 = Page(1, BackOnTrack(Start), Ev(2, ValraVexEvent.Level, Float24(1f)), Ev(5, ValraVexEvent.Level, Float24(2f)), Ev(3, ValraVexEvent.Level, Float24(3f)));
            var page2 = Page(2, BackOnTrack(Start.AddSeconds(50)), Ev(9, ValraVexEvent.Level, Float24(4f)), Ev(2, ValraVexEvent.Level, Float24(5f)));
            var recorder = new Recorder();

            using (var processor = new EventsProcessor(new Context(project, page1, page2), CreateEventInfo))
            {
                processor.Run(recorder, progress => true);
            }

            // Events before the installation are still delivered, between Ignore and End ignore.
            // The installation start at 5 s, the layout at 8 s and the installation end at 60 s
            // appear in time order among the events.
            Assert.Equal(new[]
            {
                "Location North",
                "Default layout",                      // the layout comes into effect after the installation starts
                "Ignore BeforeProject",
                "08:00:00.00 BackOnTrack",
                "08:00:02.00 Level 1",
                "End ignore",
                "08:00:05.00 Installation 3",
                "08:00:07.00 Level 2",
                "08:00:08.00 Layout",
                "08:00:10.00 Level 3",
                "08:00:50.00 BackOnTrack",
                "08:00:59.00 Level 4",
                "08:01:00.00 Installation end",        // Level 5, one second later, is not decoded
            }, recorder.Received);
        }

        [Fact]
        public void AChangedLocationProjectIsComparedLocationInstallationAndSensorsApart()
        {
            LocationProjectSetup project = LocationProject();
            // A clone compares equal, so every flag set below comes only from the three edits.
            Assert.False(SetupCompareHelper.Create(project, project.Clone()).AnyChanges);

            var changed = (LocationProjectSetup)project.Clone();
            changed.Station.Location.City = "Trois-Rivieres";
            changed.Installations[0].Installation.PeriodEnd = Start.AddDays(30);
            changed.Installations[0].Sensors.Digital1.FunctionCode = DigitalFunctionCode.Intrusion;
            SetupCompareHelper compare = SetupCompareHelper.Create(project, changed);

            // Each edit sets its own area's flag: the city sets location, the period end sets
            // installation, and the digital function code sets both sensors and Digital1. Analog1,
            // device, layout and project type stay unchanged.
            Assert.True(compare.IsLocationChanged);
            Assert.True(compare.IsInstallationChanged);
            Assert.True(compare.IsSensorsChanged);
            Assert.True(compare.IsSensorsDigital1Changed);
            Assert.False(compare.IsSensorsAnalog1Changed);
            Assert.False(compare.IsDeviceChanged);
            Assert.False(compare.IsStationLayoutChanged);
            Assert.False(compare.IsProjectTypeChanged);
            // A sensors-only project built from the same sensors differs from the location project
            // in project type.
            Assert.True(SetupCompareHelper.Create(project, new SensorsProjectSetup(changed.Installations[0].Sensors)).IsProjectTypeChanged);
        }

        [Fact]
        public void AnOptionSetOnFileSetOptionsIsKeptAndCanBeClearedAgain()
        {
            // The test expects SetOption to change the local value itself, setting or clearing
            // only the given flag and leaving the others.
            var options = OpenFileSetOptions.CompleteMonth;

            options.SetOption(OpenFileSetOptions.DataAfter, true);
            Assert.Equal(OpenFileSetOptions.CompleteMonth | OpenFileSetOptions.DataAfter, options);
            options.SetOption(OpenFileSetOptions.CompleteMonth, false);
            Assert.Equal(OpenFileSetOptions.DataAfter, options);
        }

        [Fact]
        public void APageIsDecodedWithoutProcessingInformation()
        {
            // Without processing information the decoder still walks a page: once CurrentPage is
            // set, each MoveNext steps to the next event and exposes its helper.
            var info = new ValraVexEventInfo(null);
            info.CurrentPage = Page(1, Header("Pump station 7", Start), BackOnTrack(Start), Ev(2, ValraVexEvent.Configuration, 1, 0, 0));
            var decoded = new List<string>();
            while (info.MoveNext())
            {
                decoded.Add(info.Helper.GetType().Name);
            }

            // Only the first three helpers are compared; what the padding after them yields is
            // left out of the check.
            Assert.Equal(new[] { "MaidHeaderEventHelper", "MaidBackOnTrackHelper", "MaidConfigurationHelper" }, decoded.Take(3));
        }

        [Fact]
        public void ACombinationEfficiencyInPercentIsDecodedAsAFraction()
        {
            var info = new ValraVexEventInfo(null);
            // The data bytes 5 and 1 are passed as they stand, ahead of the Efficiency code and
            // the value 85 in three float bytes.
            info.CurrentPage = Page(1, BackOnTrack(Start),
                Ev(1, ValraVexEvent.CombinationInfo, new byte[] { 5, 1, (byte)MaidCombinationInfoHelper.CombinationEvent.Efficiency }.Concat(Float24(85f)).ToArray()));
            float? efficiency = null;
            while (info.MoveNext())
            {
                if (info.Helper is MaidCombinationInfoHelper helper)
                {
                    // The loop keeps the last combination helper's value; 85 percent is expected
                    // as 0.85, compared to three decimals.
                    efficiency = helper.GetValue();
                }
            }

            Assert.Equal(0.85f, efficiency.Value, 3);
        }

        private static LocationProjectSetup LocationProject()
        {
            // One station, North with id 7, and one installation with id 3 on the test datalogger,
            // running from Start + 5 s to Start + 60 s.
            var station = new StationSetup { Location = { StationId = 7, Name = "North" } };
            var installation = new DataloggerInstallationSetup { DataloggerInstallationId = 3, PeriodStart = Start.AddSeconds(5), PeriodEnd = Start.AddSeconds(60) };
            var sensors = new DataloggerSensorsSetup { Configuration = { DataloggerConfigurationId = 5 } };
            var device = new DataloggerDeviceSetup { DataloggerDeviceId = Serial };
            return new LocationProjectSetup(station, new List<InstallationProjectSetup> { new InstallationProjectSetup(installation, device, sensors, station) });
        }

        private static Recorder RunAndRecordProblems(params EventsDataPage[] pages)
        {
            var recorder = new Recorder();
            // Partial events and missing pages are written with their size or page positions so
            // tests can compare them as strings; any other problem is written as its code.
            recorder.ProblemAction = p => recorder.ProblemsFound.Add(
                p.Helper is PartialEventHelper partial ? $"PartialEvent of {partial.MinimumExpectedSize}"
                : p.Helper is MissingPageHelper missing ? $"MissingPage {missing.FirstMissingPage}:{missing.FirstMissingPageOffset} to {missing.NextAvailablePage}"
                : p.Code.ToString());
            using (var processor = new EventsProcessor(new Context(DeviceProject(), pages), CreateEventInfo))
            {
                processor.Run(recorder, progress => true);
            }
            return recorder;
        }

        private static EventsDataPage Page(uint serial, params byte[][] events)
        {
            byte[] data = events.SelectMany(x => x).ToArray();
            // Rounds the length up to the next whole multiple of FullPageSize, always adding room:
            // a length of exactly one page grows to two. Array.Resize fills the new bytes with
            // zeros.
            Array.Resize(ref data, (data.Length / EventsDataPage.FullPageSize + 1) * EventsDataPage.FullPageSize);
            // Replaces those zeros, starting after the last event byte, with Padding codes.
            for (int i = events.Sum(x => x.Length); i < data.Length; i++)
            {
                data[i] = (byte)ValraVexEvent.Padding;
            }
            // Every page belongs to the Serial datalogger; serial here is only the page number.
            return ValraVexEventInfo.CreatePageFromData(Serial, serial, data);
        }

        // A 512-byte header section (0xFA marks the fields left unset).
        private static byte[] Header(string deviceName, DateTime time)
        {
            // Offsets used: 0 the header code, 1 the NUL-terminated ASCII device name, 23 the
            // big-endian datalogger serial, 35 the product id, 36 the header time. A name of up to
            // 21 characters fits before offset 23.
            var header = Enumerable.Repeat((byte)ValraVexEvent.Padding, ValraVexEventInfo.PageSectionSize).ToArray();
            header[0] = (byte)ValraVexEvent.HeaderPage;
            Encoding.ASCII.GetBytes(deviceName + "\0").CopyTo(header, 1);
            BigEndian(Serial).CopyTo(header, 23);
            header[35] = (byte)ProductId.PressureMaid;
            Seconds(time).CopyTo(header, 36);
            return header;
        }

        private static byte[] BackOnTrack(DateTime time)
        {
            // Six bytes: the back-on-track code, a byte of 1 and the absolute time in seconds,
            // from which the following short events count.
            return new byte[] { (byte)ValraVexEvent.BackOnTrack, 1 }.Concat(Seconds(time)).ToArray();
        }

        private static byte[] Ev(byte deltaSeconds, ValraVexEvent code, params byte[] data)
        {
            // The delta is a single byte, so one event can move the clock on by at most 255
            // seconds.
            return new[] { deltaSeconds, (byte)code }.Concat(data).ToArray();
        }

        private static byte[] Ev(byte deltaSeconds, ValraVexEvent code, int data)
        {
            // Only the low 8 bits of data are kept; 50 << 1 | 1 is 101 and fits.
            return Ev(deltaSeconds, code, (byte)data);
        }

        private static byte[] Seconds(DateTime time)
        {
            // Whole seconds since Epoch, with fractions dropped by the cast.
            return BigEndian((uint)(time - Epoch).TotalSeconds);
        }

        private static byte[] BigEndian(uint value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        // The device keeps the three high bytes of a float, most significant first.
        private static byte[] Float24(float value)
        {
            // BitConverter returns the machine's byte order; on a little-endian machine bytes[3]
            // is the most significant, so the lowest mantissa byte is the one dropped. Values used
            // here, such as 1.25, -2.5 and 85, lose nothing to that.
            byte[] bytes = BitConverter.GetBytes(value);
            return new[] { bytes[3], bytes[2], bytes[1] };
        }

        private static DeviceProjectSetup DeviceProject()
        {
            // A device-only project for the test datalogger, with no location, installation or
            // layout to frame the events.
            return new DeviceProjectSetup(new DataloggerDeviceSetup { DataloggerDeviceId = Serial });
        }

        private static CurrentEventInfo CreateEventInfo(EventsDataType type, ProjectProcessingInfo info)
        {
            // Ignores the data type and returns a fresh decoder bound to the run's processing
            // information.
            return new ValraVexEventInfo(null) { ProcessingInfo = info };
        }

        /// <summary>
        /// The model's own validating receiver; the decoded values are taken from the handlers it
        /// re-implements here, the others stay its own.
        /// </summary>
        private sealed class Recorder : MaidDataPreValidate, AnalogCallback, ValraVexCallback, TimeCallback, IProjectProcessingCallback
        {
            /// <summary>
            /// Every handled call in the order the processor made it, each with its event time
            /// where it has one.
            /// </summary>
            public readonly List<string> Received = new List<string>();
            /// <summary>
            /// Filled only when a test sets ProblemAction, as RunAndRecordProblems does.
            /// </summary>
            public readonly List<string> ProblemsFound = new List<string>();

            /// <summary>
            /// Listing the callback interfaces again makes these new methods the ones reached
            /// through those interfaces; each records its call and then calls the base, so the
            /// base's validation still runs.
            /// </summary>
            public new void HandleLocationChange(DateTime? time, LocationInformation location)
            {
                this.Received.Add($"Location {location.Name}");
                base.HandleLocationChange(time, location);
            }

            public new void HandleDefaultLayout()
            {
                this.Received.Add("Default layout");
                base.HandleDefaultLayout();
            }

            public new void HandleLayoutChange(DateTime? time, StationLayoutSetup layout)
            {
                this.Received.Add(Invariant($"{time:HH:mm:ss.ff} Layout"));
                base.HandleLayoutChange(time, layout);
            }

            public new void HandleInstallationChange(InstallationChangeArgs args)
            {
                // A null Installation marks the end of the installation period and is written as
                // end.
                this.Received.Add(Invariant($"{args.Time:HH:mm:ss.ff} Installation {args.Installation?.InstallationId.ToString() ?? "end"}"));
                base.HandleInstallationChange(args);
            }

            public new void BeginIgnoreEvents(EventTiming timing)
            {
                this.Received.Add($"Ignore {timing}");
                base.BeginIgnoreEvents(timing);
            }

            public new void EndIgnoreEvents()
            {
                this.Received.Add("End ignore");
                base.EndIgnoreEvents();
            }

            public new void HandleMaidAnalogEvent(MaidAnalogEventHelper helper)
            {
                // Invariant formatting keeps the decimal point in values such as 1.25 whatever the
                // culture.
                this.Add(helper, Invariant($"{helper.GetEventType()} {helper.GetValue()}"));
                base.HandleMaidAnalogEvent(helper);
            }

            public new void HandleMaidPreciseDigitalEvent(MaidPreciseDigitalEventHelper helper)
            {
                this.Add(helper, $"{helper.GetEventType()} {(helper.State ? "On" : "Off")}");
                base.HandleMaidPreciseDigitalEvent(helper);
            }

            public new void HandleValraVexGenericEvent(ValraVexGenericHelper helper)
            {
                this.Add(helper, helper.GetEventType().ToString());
                base.HandleValraVexGenericEvent(helper);
            }

            public new void HandleMaidHeaderEvent(MaidHeaderEventHelper helper)
            {
                this.Add(helper, $"Header {helper.DeviceName} {helper.SerialNumber}");
                base.HandleMaidHeaderEvent(helper);
            }

            public new void HandleMaidBackOnTrack(MaidBackOnTrackHelper helper)
            {
                this.Add(helper, "BackOnTrack");
                base.HandleMaidBackOnTrack(helper);
            }

            public new void HandleTimeChangeBefore(TimeChangeBeforeHelper helper)
            {
                this.Add(helper, "TimeChangeBefore");
                base.HandleTimeChangeBefore(helper);
            }

            public new void HandleTimeChangeAfter(TimeChangeAfterHelper helper)
            {
                // Expected to show 08:00:10, the time before the clock was set to 08:01:10.
                this.Add(helper, Invariant($"TimeChangeAfter from {helper.TimeBeforeChange:HH:mm:ss.ff}"));
                base.HandleTimeChangeAfter(helper);
            }

            private void Add(BaseHelper helper, string text)
            {
                // Times are written to hundredths, so the half second of the digital event shows.
                this.Received.Add(Invariant($"{helper.Time:HH:mm:ss.ff} {text}"));
            }
        }

        /// <summary>
        /// What the analysis program hands the processor: the project setup and its events database.
        /// </summary>
        private sealed class Context : IProjectContext
        {
            /// <summary>
            /// Only Setup and EventsDatabase carry data; the other members return null or throw
            /// NotSupportedException, and Clone returns this same context.
            /// </summary>
            public Context(ProjectSetup setup, params EventsDataPage[] pages)
            {
                this.Setup = setup;
                this.EventsDatabase = new MemoryEventsDatabase(pages);
            }

            public ProjectSetup Setup { get; set; }
            public EventsDatabase EventsDatabase { get; private set; }
            public ISetupManager SetupManager => null;
            public string MainEventsLocation => null;
            public string ProjectFileName => null;
            public IProjectContext Clone() => this;
            public void Dispose() { }
            public void AddNotificationTarget(IProjectContextChanges target) => throw new NotSupportedException();
            public void RemoveNotificationTarget(IProjectContextChanges target) => throw new NotSupportedException();
            public EventsProcessor CreateEventsProcessor() => throw new NotSupportedException();
            public T GetService<T>() where T : class => null;
        }

        private sealed class MemoryEventsDatabase : EventsDatabase
        {
            private readonly List<EventsDataPage> pages;

            public MemoryEventsDatabase(IEnumerable<EventsDataPage> pages)
            {
                // Copies the pages into a list so the queries below can run any number of times.
                this.pages = pages.ToList();
            }

            public override FileType FileType => FileType.ValraVexData;

            public override IEnumerable<EventsDataPage> GetEventsDataPage(uint serialNumber, uint firstPage, uint lastPage)
            {
                // Keeps the pages of the requested datalogger within the inclusive page range, in
                // the order the test passed them.
                return this.pages.Where(x => x.Datalogger == serialNumber && x.PageSerial >= firstPage && x.PageSerial <= lastPage);
            }

            public override void GetPageCount(uint serialNumber, out uint pageCount)
            {
                pageCount = (uint)this.pages.Count(x => x.Datalogger == serialNumber);
            }

            public override void GetPageSerialRange(uint serialNumber, Project.Selection.IValraVexDataSelection maidDataSelection, out uint? firstPageSerial, out uint? lastPageSerial)
            {
                // Ignores the serial and the selection and spans every page held; Min and Max
                // throw on an empty list, so the database needs at least one page.
                firstPageSerial = this.pages.Min(x => x.PageSerial);
                lastPageSerial = this.pages.Max(x => x.PageSerial);
            }

            /// <summary>
            /// Listing, sizing, writing and deleting are not supported and throw
            /// NotSupportedException.
            /// </summary>
            public override IEnumerable<uint> GetDeviceList() => throw new NotSupportedException();
            public override string GetDeviceEventsLocation(uint? serialNumber) => throw new NotSupportedException();
            public override IEnumerable<string> GetEventsLocations() => throw new NotSupportedException();
            public override ulong ComputeDataSize(uint serialNumber) => throw new NotSupportedException();
            public override IEnumerable<uint> FindFullPagesFrom(uint serialNumber, uint startPage) => throw new NotSupportedException();
            public override ushort AddEventsData(uint datalogger, uint pageSerial, DateTime pageStartTime, ushort memoryPage, ushort backOnTrackOffset, byte[] data, ushort actualDataSize) => throw new NotSupportedException();
            public override void TruncateEventsDataPage(uint deviceId, uint page, ushort newPageSize) => throw new NotSupportedException();
            /// <summary>
            /// DoBeginScope returns false and DoEndScope does nothing.
            /// </summary>
            protected override bool DoBeginScope(bool open) => false;
            protected override void DoEndScope() { }
            protected override void DoDeleteDeviceEvents(uint firstDeviceId, uint lastDeviceId, uint firstPageSerial, uint lastPageSerial) => throw new NotSupportedException();
        }
    }
}
