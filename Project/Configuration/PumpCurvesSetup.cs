/*
 * Holds which pump curve each pump of the device uses and converts that assignment to and from the
 * binary pump-curve configuration block. The constructors group the pumps. Pumps with the same
 * file and content share one set of speed and point data (DataIndex). Pumps that also share fixed
 * speed, calibration and impeller size share one curve header (MainIndex). GetPumpCurvesRawData
 * writes a global header, a per-pump table of header indexes, the curve headers, the names, the
 * speed headers, then user points and computed data points, and patches the header offsets at the
 * end. CreateFromRawData reads those sections in the same order, each bounded by the next
 * section's offset, and rebuilds the selections through the constructors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using BriraRa.Common.Utilities;
using BriraRa.Project.PumpCurves;

namespace BriraRa.Project.Configuration
{
    public class PumpCurvesSetup
    {
        /// <summary>
        /// Start of the block. Every section offset counts bytes from the block's first byte, so
        /// the pump section is expected right after this struct. The adjustments are stored as
        /// float, and NaN reads back as 0.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct GlobalHeaderData
        {
            public ConfigurationBlockHeader header;
            public ushort pumpCount;
            public ushort pumpSectionOffset;
            public ushort curveSectionOffset;
            public ushort nameSectionOffset;
            public ushort speedSectionOffset;
            public ushort userSectionOffset;
            public ushort dataSectionOffset;
            public ushort reserved;
            public float levelAdjustment;
            public float headAdjustment;
        }

        /// <summary>
        /// One of these is stored per distinct MainIndex, 28 bytes packed. The first 16 bytes, up
        /// to and including flags, form the older layout without the three impeller and calibration
        /// fields. indexSpeeds and countSpeed select a run in the speed section, offsetName counts
        /// from the start of the name section, and NaN marks an absent optional value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct PumpCurveHeaderData
        {
            public ushort method;
            public ushort indexSpeeds;
            public ushort countSpeed;
            public ushort offsetName;
            public float fixedSpeed;
            public uint flags;
            public float adjustedImpellerSize;
            public float flowCalibration;
            public float originalImpellerSize;
        }

        /// <summary>
        /// One of these is stored per speed of a curve. The point indexes count points of 8 bytes
        /// each, not bytes, within the user and data sections.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct PumpSpeedHeaderData
        {
            public float speed;
            public ushort indexUserPoints;
            public ushort countUserPoints;
            public ushort indexDataPoints;
            public ushort countDataPoints;
        }

        /// <summary>
        /// One entry per pump, in pump order; entry 0 is pump 1.
        /// </summary>
        private PumpCurvesInfo[] pumpsCurvesInfo;

        /// <summary>
        /// Gives every pump the same selection with MainIndex and DataIndex 0. Only the first pump
        /// is marked as first of both groups, so the writer emits one header and one set of points.
        /// </summary>
        public PumpCurvesSetup(FileNameAndContent selection, int pumpCount)
        {
            this.pumpsCurvesInfo = new PumpCurvesInfo[pumpCount];
            bool first = true;
            for (int i = 0; i < pumpCount; ++i)
            {
                PumpCurvesInfo setupInfo = new PumpCurvesInfo();
                setupInfo.Value = selection;
                setupInfo.Value = selection;
                setupInfo.DataIndex = 0;
                setupInfo.MainIndex = 0;
                setupInfo.IsFirstDataItem = setupInfo.IsFirstMainItem = first;
                this.pumpsCurvesInfo[i] = setupInfo;
                first = false;
            }
        }

        /// <summary>
        /// Assigns group indexes by comparing each pump with the earlier ones. A pump with the same
        /// file name and content as an earlier one takes that pump's DataIndex. If fixed speed,
        /// calibration factor and impeller size also match, it takes the MainIndex too; otherwise
        /// it gets the next new index. For pumps A (file X, speed 50), B (X, speed 60) and C (X,
        /// speed 50) this gives A main 0 data 0, B main 1 data 0, and C main 0 data 0. Null
        /// selections never match and always get new indexes.
        /// </summary>
        public PumpCurvesSetup(FileNameAndContent[] selections)
        {
            int pumpCount = selections.Length;

            this.pumpsCurvesInfo = new PumpCurvesInfo[pumpCount];

            int mainIndex = 0;
            int dataIndex = 0;
            for (int i = 0; i < pumpCount; ++i)
            {
                bool same = false;
                bool hasDataItem = false;

                FileNameAndContent currentFileData = selections[i];

                var setupInfo = new PumpCurvesInfo();
                setupInfo.Value = currentFileData;
                this.pumpsCurvesInfo[i] = setupInfo;
                
                for (int j = 0; j < i; ++j)
                {
                    var prevInfo = this.pumpsCurvesInfo[j];

                    FileNameAndContent prevFileData = prevInfo.Value;
                    if (currentFileData != null &&
                        prevFileData != null &&
                        currentFileData.FileName == prevFileData.FileName &&
                        currentFileData.Content == prevFileData.Content)
                    {
                        // The first earlier pump with the same curve file fixes the data group;
                        // later matches only look for an identical main group.
                        if (hasDataItem == false)
                        {
                            setupInfo.DataIndex = prevInfo.DataIndex;
                            hasDataItem = true;
                        }

                        if (currentFileData.FixedSpeed == prevFileData.FixedSpeed &&
                            currentFileData.CalibrationFactor == prevFileData.CalibrationFactor &&
                            currentFileData.ImpellerSize == prevFileData.ImpellerSize)
                        {
                            setupInfo.MainIndex = prevInfo.MainIndex;
                            same = true;
                            break;
                        }
                    }
                }

                // New main groups are numbered in pump order, so MainIndex k is the k-th header
                // the writer emits.
                if (same == false)
                {
                    this.pumpsCurvesInfo[i].MainIndex = mainIndex;
                    this.pumpsCurvesInfo[i].IsFirstMainItem = true;
                    ++mainIndex;
                }

                // A pump that starts a new data group always starts a new main group too, because
                // a main match requires a data match. FillHeaderDataAndNames and FillPoints rely
                // on this.
                if (hasDataItem == false)
                {
                    this.pumpsCurvesInfo[i].DataIndex = dataIndex;
                    this.pumpsCurvesInfo[i].IsFirstDataItem = true;
                    ++dataIndex;
                }
            }
        }

        /// <summary>
        /// True when every pump uses header 0, meaning all pumps share one curve and the same
        /// per-pump values; also true with no pumps.
        /// </summary>
        public bool AreCurvesShared
        {
            get
            {
                for (int i = 0; i < this.pumpsCurvesInfo.Length; ++i)
                {
                    if (this.pumpsCurvesInfo[i].MainIndex != 0)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Parses a pump-curve block. Each section runs from its stored offset up to the next
        /// section's offset. The offset checks only report through the callback and do not stop the
        /// parse. Reads outside the data throw InvalidConfigurationFileException with InvalidSize.
        /// </summary>
        public static PumpCurvesSetup CreateFromRawData(
            ConfigurationBlockHeader header,
            byte[] data,
            IDeviceConfigurationValidation validationCallback)
        {
            GlobalHeaderData globalHeader = SerializationHelper.RawUnserialize<GlobalHeaderData>(data);

            var offsetValidator = new OffsetValidator(globalHeader, validationCallback);

            int position = globalHeader.pumpSectionOffset;
            // The pump table must begin right after the global header.
            offsetValidator.AreEquals(x => x.pumpSectionOffset, Marshal.SizeOf(globalHeader), position);

            int nextSectionStart = globalHeader.curveSectionOffset;
            // The curve section must start after the pump table, so the table cannot be empty or
            // overlap it.
            offsetValidator.IsGreater(x => x.curveSectionOffset, nextSectionStart, position);

            // Maps each 0-based pump number to its curve header index.
            var curvesIndexes = LoadPumpCurvesIndexes(data, position, nextSectionStart, globalHeader.pumpCount);

            position = globalHeader.curveSectionOffset;
            offsetValidator.AreEquals(x => x.curveSectionOffset, nextSectionStart, position);

            nextSectionStart = globalHeader.nameSectionOffset;
            offsetValidator.IsGreater(x => x.nameSectionOffset, nextSectionStart, position);

            // Reads one header per distinct index. The section size divided by that count gives
            // each header's size.
            var pumpCurvesData = LoadPumpCurvesHeaderData(data, position, nextSectionStart, curvesIndexes);

            position = globalHeader.nameSectionOffset;
            offsetValidator.AreEquals(x => x.nameSectionOffset, nextSectionStart, position);

            nextSectionStart = globalHeader.speedSectionOffset;
            // Names end at the speed section, so the alignment padding before it becomes part of
            // the last name and is trimmed there.
            var curveNames = LoadPumpCurveNames(data, position, nextSectionStart, pumpCurvesData);

            position = globalHeader.speedSectionOffset;
            offsetValidator.AreEquals(x => x.speedSectionOffset, nextSectionStart, position);

            nextSectionStart = globalHeader.userSectionOffset;
            var curveSpeeds = LoadPumpCurveSpeeds(data, position, nextSectionStart, pumpCurvesData);

            position = globalHeader.userSectionOffset;
            offsetValidator.AreEquals(x => x.userSectionOffset, nextSectionStart, position);

            nextSectionStart = globalHeader.dataSectionOffset;
            var userPoints = LoadUserPoints(data, position, nextSectionStart, curveSpeeds);

            position = globalHeader.dataSectionOffset;
            offsetValidator.AreEquals(x => x.dataSectionOffset, nextSectionStart, position);

            nextSectionStart = globalHeader.header.usedBlockSize;
            // Data points end at the block's used size taken from the header.
            var dataPoints = LoadDataPoints(data, position, nextSectionStart, curveSpeeds);

            return CreatePumpCurveSetup(
                globalHeader,
                curvesIndexes,
                pumpCurvesData,
                curveNames,
                curveSpeeds,
                userPoints,
                dataPoints);
        }

        /// <summary>
        /// Reports layout problems in the global header offsets through the validation callback.
        /// The offending header field is identified by its byte offset within GlobalHeaderData,
        /// computed from the lambda.
        /// </summary>
        private sealed class OffsetValidator
        {
            private GlobalHeaderData globalHeaderData;
            private IDeviceConfigurationValidation validationCallback;

            public OffsetValidator(GlobalHeaderData globalHeaderData, IDeviceConfigurationValidation validationCallback)
            {
                this.globalHeaderData = globalHeaderData;
                this.validationCallback = validationCallback;
            }

            /// <summary>
            /// Reports when a section does not start at the offset the caller expected.
            /// </summary>
            public void AreEquals<U>(System.Linq.Expressions.Expression<Func<GlobalHeaderData, U>> expression, int expectedOffset, int actualOffset)
            {
                if (actualOffset != expectedOffset)
                {
                    var offset = UtilityFunctionsFor<GlobalHeaderData>.OffsetOf<U>(expression);

                    validationCallback.PreProcessInvalidDataOffset(
                        this.globalHeaderData.header.blockId,
                        actualOffset,
                        offset);
                }
            }

            /// <summary>
            /// Reports when actualOffset is not strictly greater than referenceOffset. The
            /// parameter order is actual first, unlike AreEquals.
            /// </summary>
            public void IsGreater<U>(System.Linq.Expressions.Expression<Func<GlobalHeaderData, U>> expression, int actualOffset, int referenceOffset)
            {
                if (actualOffset <= referenceOffset)
                {
                    var offset = UtilityFunctionsFor<GlobalHeaderData>.OffsetOf<U>(expression);

                    validationCallback.PreProcessInvalidDataOffset(
                        this.globalHeaderData.header.blockId,
                        actualOffset,
                        offset);
                }
            }
        }

        /// <summary>
        /// One pump's selection: the curve file plus optional per-pump values. Null means unset and
        /// is stored as NaN. Blocks read from the device yield a null FileName.
        /// </summary>
        public class FileNameAndContent
        {
            public string FileName { get; set; }
            public PumpCurveFileContent Content { get; set; }

            public double? FixedSpeed { get; set; }
            public double? ImpellerSize { get; set; }
            public double? CalibrationFactor { get; set; }

            public override string ToString()
            {
                return this.Content.Setup.Name;
            }
        }

        private class PumpCurvesInfo
        {
            public FileNameAndContent Value { get; set; }
            public int MainIndex { get; set; }
            public int DataIndex { get; set; }
            public bool IsFirstMainItem { get; set; }
            public bool IsFirstDataItem { get; set; }
        }

        /// <summary>
        /// Pump ids are 1-based.
        /// </summary>
        public FileNameAndContent GetPumpSetup(int pumpId)
        {
            int index = pumpId - 1;
            return this.pumpsCurvesInfo[index].Value;
        }

        /// <summary>
        /// Also returns the pump's DataIndex, its shared-points group. Ids past the pump count give
        /// -1 and null.
        /// </summary>
        public FileNameAndContent GetPumpSetup(int pumpId, out int curveIndex)
        {
            int index = pumpId - 1;
            if (index < this.pumpsCurvesInfo.Length)
            {
                curveIndex = this.pumpsCurvesInfo[index].DataIndex;
                return this.pumpsCurvesInfo[index].Value;
            }

            curveIndex = -1;
            return null;
        }

        /// <summary>
        /// Turns the parsed sections into selections. Headers are visited in ascending index order.
        /// Headers with the same indexSpeeds share one PumpCurveFileContent, built from the first
        /// of them with its name, method, original impeller size and the user points of each speed.
        /// Each header then gets its own FileNameAndContent with fixed speed, impeller size and
        /// calibration, where NaN becomes null.
        /// </summary>
        private static PumpCurvesSetup CreatePumpCurveSetup(
            GlobalHeaderData globalHeader,
            IDictionary<ushort, ushort> curvesIndexes,
            IDictionary<ushort, PumpCurveHeaderData> pumpCurvesData,
            IDictionary<ushort, string> curveNames,
            List<PumpSpeedHeaderData> curveSpeeds,
            List<List<PumpCurvePoint>> userPoints,
            List<List<PumpCurvePoint>> dataPoints)
        {
            var allFileNameAndContent = new Dictionary<ushort, FileNameAndContent>();

            var dataIndexArray = new SortedSet<ushort>();
            foreach (var indexPair in curvesIndexes)
            {
                dataIndexArray.Add(indexPair.Value);
            }

            var contents = new Dictionary<int, PumpCurveFileContent>();
            
            foreach (ushort dataIndex in dataIndexArray)
            {
                var setupData = pumpCurvesData[dataIndex];

                PumpCurveFileContent fileContent;
                if (contents.TryGetValue(setupData.indexSpeeds, out fileContent) == false)
                {
                    var setup = new PumpCurveSetup();
                    setup.Name = curveNames[dataIndex];
                    setup.SelectedCurveMethod = (PumpCurveMethod)setupData.method;
                    if (float.IsNaN(setupData.originalImpellerSize) == false)
                    {
                        setup.ImpellerSize = (double)setupData.originalImpellerSize;
                    }

                    var curveSpeeds2 = new List<PumpCurveSpeedPoints>();
                    for (ushort j = 0; j != setupData.countSpeed; ++j)
                    {
                        // Speed headers are numbered across the whole section, so this header's
                        // speeds sit at indexSpeeds through indexSpeeds + countSpeed - 1 in both
                        // the speed list and the user point lists.
                        int speedIndex = setupData.indexSpeeds + j;
                        var speedData = curveSpeeds[speedIndex];
                        curveSpeeds2.Add(
                            new PumpCurveSpeedPoints
                                {
                                    Points = userPoints[speedIndex],
                                    Speed = speedData.speed
                                });
                    }

                    fileContent = new PumpCurveFileContent()
                        {
                            Curves = curveSpeeds2,
                            Setup = setup
                        };

                    // Keyed by indexSpeeds, so later headers with the same speed run reuse this
                    // content object.
                    contents.Add(setupData.indexSpeeds, fileContent);
                }

                // The block stores no file name.
                string fileName = null;
                var fileNameAndContent = new FileNameAndContent()
                    {
                        Content = fileContent,
                        FileName = fileName
                    };

                if (float.IsNaN(setupData.fixedSpeed) == false)
                {
                    fileNameAndContent.FixedSpeed = setupData.fixedSpeed;
                }

                if (float.IsNaN(setupData.adjustedImpellerSize) == false)
                {
                    fileNameAndContent.ImpellerSize = setupData.adjustedImpellerSize;
                }

                if (float.IsNaN(setupData.flowCalibration) == false)
                {
                    fileNameAndContent.CalibrationFactor = setupData.flowCalibration;
                }

                allFileNameAndContent.Add(dataIndex, fileNameAndContent);
            }

            PumpCurvesSetup result = null;
            // A single distinct header means all pumps share it, so the one-selection constructor
            // is used with the pump count. Otherwise each pump's selection is placed at its pump
            // number and regrouped by the array constructor.
            if (dataIndexArray.Count == 1)
            {
                result = new PumpCurvesSetup(allFileNameAndContent[0], curvesIndexes.Count);
            }
            else
            {
                var fileNameAndContents = new FileNameAndContent[curvesIndexes.Count];
                foreach (var pair in curvesIndexes)
                {
                    fileNameAndContents[pair.Key] = allFileNameAndContent[pair.Value];
                }

                result = new PumpCurvesSetup(fileNameAndContents);
            }

            // NaN in the block means no adjustment.
            result.LevelAdjustment = float.IsNaN(globalHeader.levelAdjustment)
                                         ? 0
                                         : globalHeader.levelAdjustment;
            result.HeadAdjustment = float.IsNaN(globalHeader.headAdjustment) ? 0 : globalHeader.headAdjustment;

            return result;
        }

        /// <summary>
        /// Reads the data points, one list per speed header, using each header's data-point index
        /// and count.
        /// </summary>
        private static List<List<PumpCurvePoint>> LoadDataPoints(
            byte[] data,
            int position,
            int nextSectionStart,
            List<PumpSpeedHeaderData> curveSpeeds)
        {
            return
                LoadPoints(
                    data,
                    position,
                    nextSectionStart,
                    curveSpeeds,
                    (PumpSpeedHeaderData x) => x.indexDataPoints,
                    (PumpSpeedHeaderData x) => x.countDataPoints);
        }

        private delegate int GetIndex(PumpSpeedHeaderData data);
        private delegate int GetCount(PumpSpeedHeaderData data);

        /// <summary>
        /// Returns one point list per speed header, in the same order. A point is 8 bytes, head
        /// then flow as floats, located at position + (index + i) * 8. For index 3 and count 2 it
        /// reads bytes 24 to 31 and 32 to 39 past position.
        /// </summary>
        private static List<List<PumpCurvePoint>> LoadPoints(
            byte[] data,
            int position,
            int nextSectionStart,
            List<PumpSpeedHeaderData> curveSpeeds,
            GetIndex getIndex,
            GetCount getCount)
        {
            var dataPoints = new List<List<PumpCurvePoint>>();

            int floatSize = Marshal.SizeOf(typeof(float));
            int pointSize = 2 * floatSize;
            foreach (var curveSpeed in curveSpeeds)
            {
                var curvePoints = new List<PumpCurvePoint>();
                for (int i = 0; i != getCount(curveSpeed); ++i)
                {
                    int elementPosition = position + (getIndex(curveSpeed) + i) * pointSize;
                    CheckRange(data, elementPosition, pointSize);
                    float head = BitConverter.ToSingle(data, elementPosition);
                    float flow = BitConverter.ToSingle(data, elementPosition + floatSize);
                    curvePoints.Add(new PumpCurvePoint() { Flow = flow, Head = head });
                }

                dataPoints.Add(curvePoints);
            }

            return dataPoints;
        }

        /// <summary>
        /// Throws when size bytes starting at offset would not fit in data. Comparing offset with
        /// data.Length - size avoids the overflow that offset + size could cause.
        /// </summary>
        private static void CheckRange(byte[] data, int offset, int size)
        {
            if (offset < 0 || size < 0 || offset > data.Length - size)
            {
                throw new InvalidConfigurationFileException(BLOCK_ID.PumpCurve, InvalidConfigurationFileException.ErrorCode.InvalidSize);
            }
        }

        /// <summary>
        /// Reads one header per distinct value of curvesIndexes, placing header k at k *
        /// actualSize, so the stored indexes also act as positions. actualSize is the section size
        /// divided by the distinct count, using integer division. A 56-byte section with 2 headers
        /// gives 28, the current size. A 32-byte section gives 16, the older layout, whose three
        /// trailing fields are set to NaN. Any other size throws.
        /// </summary>
        private static Dictionary<ushort, PumpCurveHeaderData> LoadPumpCurvesHeaderData(byte[] data, int position, int nextSectionStart, Dictionary<ushort, ushort> curvesIndexes)
        {
            const int pumpCurveHeaderDataVersion1Size = 16;
            int structSize = Marshal.SizeOf(typeof(PumpCurveHeaderData));
            var pumpCurvesData = new Dictionary<ushort, PumpCurveHeaderData>();

            var allPumpIndexes = curvesIndexes.Values.Distinct().ToList();

            int actualSize = (nextSectionStart - position) / allPumpIndexes.Count;
            foreach (var pumpIndex in allPumpIndexes)
            {
                ushort index = pumpIndex;
                int elementPosition = position + index * actualSize;
                // Checks only the bytes actually present, at most one full struct, before
                // unserializing.
                CheckRange(data, elementPosition, Math.Max(0, Math.Min(actualSize, structSize)));

                int usedCount;
                var pumpCurveHeader = SerializationHelper.RawUnserializeAtOffsetExpandWithZeroes<PumpCurveHeaderData>(data, elementPosition, structSize, out usedCount);

                // Make sure the data size is consistent with out struct. This can never happen normally unless
                // someone directly modify the header data's size without adjusting structSize.
                // Plan B is we are using version 1 of the structure (without the last 3 fields) if the actual size
                // is that of version 1.
                // Else, we are facing a bigger/smaller data body which we don't know how to handle.

                if (actualSize < structSize)
                {
                    if (actualSize == pumpCurveHeaderDataVersion1Size)
                    {
                        pumpCurveHeader.adjustedImpellerSize = Single.NaN;
                        pumpCurveHeader.flowCalibration = Single.NaN;
                        pumpCurveHeader.originalImpellerSize = Single.NaN;
                    }
                    else
                    {
                        throw new InvalidConfigurationFileException(BLOCK_ID.PumpCurve, InvalidConfigurationFileException.ErrorCode.InvalidSize);
                    }
                }
                else if (actualSize > structSize)
                {
                    throw new InvalidConfigurationFileException(BLOCK_ID.PumpCurve, InvalidConfigurationFileException.ErrorCode.InvalidSize);
                }

                pumpCurvesData.Add(pumpIndex, pumpCurveHeader);
            }

            return pumpCurvesData;
        }

        /// <summary>
        /// Reads pumpCount ushort entries one after another. The padding entries the writer adds
        /// for alignment are not read.
        /// </summary>
        private static Dictionary<ushort, ushort> LoadPumpCurvesIndexes(byte[] data, int position, int nextSectionStart, ushort pumpCount)
        {
            int sizeofUshort = Marshal.SizeOf(typeof(ushort));
            var curvesIndexes = new Dictionary<ushort, ushort>();
            for (ushort i = 0; i != pumpCount; ++i)
            {
                CheckRange(data, position, sizeofUshort);
                ushort index = BitConverter.ToUInt16(data, position);
                position += sizeofUshort;

                curvesIndexes.Add(i, index);
            }

            return curvesIndexes;
        }

        /// <summary>
        /// Names are stored back to back in Windows-1252, each null-terminated. A name's length is
        /// the distance to the next distinct offset, and the last name ends at nextSectionStart.
        /// Headers sharing an offset share one name, read once. The lengths are right only if the
        /// dictionary yields the headers in ascending name-offset order. Example: names at relative
        /// offsets 0 and 2, with the section ending at 8, are read as 2 and 6 bytes, and their
        /// trailing nulls and zero padding are trimmed.
        /// </summary>
        private static Dictionary<ushort, string> LoadPumpCurveNames(byte[] data, int position, int nextSectionStart, Dictionary<ushort, PumpCurveHeaderData> pumpCurveData)
        {
            Encoding windows1252 = Encoding.GetEncoding(1252);
            var pumpIndexes = new ushort[pumpCurveData.Count];
            var offsets = new int[pumpCurveData.Count];
            int[] loadedOffsets = new int[pumpCurveData.Count + 1];
            int currentPosition = 0;
            int loadedIndex = 0;

            foreach (var pair in pumpCurveData)
            {
                pumpIndexes[currentPosition] = pair.Key;

                int pumpCurveOffset = position + pair.Value.offsetName;
                bool found = false;
                for (int i = 0; i < currentPosition; ++i)
                {
                    if (loadedOffsets[i] == pumpCurveOffset)
                    {
                        offsets[currentPosition] = i;
                        found = true;
                        break;
                    }
                }

                if (found == false)
                {
                    loadedOffsets[loadedIndex] = pumpCurveOffset;
                    offsets[currentPosition] = loadedIndex;
                    ++loadedIndex;
                }

                ++currentPosition;
            }

            // End sentinel, so the last name's length is computed like the others.
            loadedOffsets[loadedIndex] = nextSectionStart;

            var allNames = new string[loadedIndex];
            for (int i = 0; i < loadedIndex; ++i)
            {
                int length = loadedOffsets[i + 1] - loadedOffsets[i];
                CheckRange(data, loadedOffsets[i], length);
                var name = windows1252.GetString(data, loadedOffsets[i], length).TrimEnd(new char[] { '\0' });
                allNames[i] = name;
            }

            var result = new Dictionary<ushort, string>();
            for (int i = 0; i != pumpCurveData.Count; ++i)
            {
                var name = allNames[offsets[i]];
                result.Add(pumpIndexes[i], name);
            }

            return result;
        }

        /// <summary>
        /// Builds one list of speed headers indexed by global speed index. A header's run is read
        /// only when its indexSpeeds exceeds the last one read, so headers in the same data group
        /// add their speeds once. List positions match indexSpeeds only when runs come in ascending
        /// order and contiguous from 0, which is how FillHeaderDataAndNames assigns them.
        /// </summary>
        private static List<PumpSpeedHeaderData> LoadPumpCurveSpeeds(byte[] data, int position, int nextSectionStart, Dictionary<ushort, PumpCurveHeaderData> pumpCurveData)
        {
            int structSize = Marshal.SizeOf(typeof(PumpSpeedHeaderData));
            var headers = new List<PumpSpeedHeaderData>();
            int lastIndex = -1;
            foreach (var pair in pumpCurveData)
            {
                if (pair.Value.indexSpeeds > lastIndex)
                {
                    for (int i = 0; i != pair.Value.countSpeed; ++i)
                    {
                        int elementPosition = position + (pair.Value.indexSpeeds + i) * structSize;
                        CheckRange(data, elementPosition, structSize);
                        headers.Add(SerializationHelper.RawUnserializeAtOffset<PumpSpeedHeaderData>(data, elementPosition));
                    }

                    lastIndex = pair.Value.indexSpeeds;
                }
            }

            return headers;
        }

        private static List<List<PumpCurvePoint>> LoadUserPoints(
            byte[] data,
            int position,
            int nextSectionStart,
            List<PumpSpeedHeaderData> curveSpeeds)
        {
            return
                LoadPoints(
                    data,
                    position,
                    nextSectionStart,
                    curveSpeeds,
                    (PumpSpeedHeaderData x) => x.indexUserPoints,
                    (PumpSpeedHeaderData x) => x.countUserPoints);
        }

        /// <summary>
        /// Serializes the current assignment into a pump-curve block.
        /// </summary>
        public byte[] GetPumpCurvesRawData()
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                WriteDataToBinaryWriter(writer);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Writes the global header first as a placeholder and records each section's offset as the
        /// stream length when that section starts. It then seeks back and rewrites the header with
        /// the offsets and total size. Every offset and the size are stored as ushort, so each must
        /// stay within 65535 bytes. The headers, names, speeds and points are all gathered before
        /// anything is written.
        /// </summary>
        private void WriteDataToBinaryWriter(BinaryWriter writer)
        {
            ushort pumpCount = (ushort)pumpsCurvesInfo.Length;

            GlobalHeaderData globalHeader = new GlobalHeaderData()
                {
                    header = new ConfigurationBlockHeader()
                        {
                            blockId = BLOCK_ID.PumpCurve,
                        },
                    pumpCount = pumpCount,
                    reserved = 0,
                    levelAdjustment = (float)this.LevelAdjustment,
                    headAdjustment = (float)this.HeadAdjustment,
                };

            List<PumpCurveHeaderData> headerData;
            List<byte[]> names;
            FillHeaderDataAndNames(out headerData, out names);

            var curveSpeeds = new List<PumpSpeedHeaderData>();
            var userPoints = new List<PumpCurvePoint>();
            var dataPoints = new List<PumpCurvePoint>();

            FillPoints(curveSpeeds, userPoints, dataPoints);

            writer.Write(SerializationHelper.RawSerialize(globalHeader));

            globalHeader.pumpSectionOffset = (ushort)writer.BaseStream.Length;
            // For example, 5 pumps write 8 entries (16 bytes). The extra entries hold 0, and the
            // reader skips them by jumping to curveSectionOffset.
            ushort usedPointAndCount = (ushort)(((pumpCount + 3) / 4) * 4); // since it is ushort, enough padding for dword alignment
            for (int i = 0; i != usedPointAndCount; ++i)
            {
                // Each per-pump entry is the pump's MainIndex, which equals the position of its
                // header in headerData.
                ushort dataIndex = (ushort)(i < pumpsCurvesInfo.Length ? pumpsCurvesInfo[i].MainIndex : 0);
                writer.Write(dataIndex);
            }

            globalHeader.curveSectionOffset = (ushort)writer.BaseStream.Length;
            foreach (var data in headerData)
            {
                writer.Write(SerializationHelper.RawSerialize(data));
            }

            globalHeader.nameSectionOffset = (ushort)writer.BaseStream.Length;
            foreach (var name in names)
            {
                writer.Write(name);
            }

            // Spacing until a dword alignment to ensure proper alignment
            long oldPosition = writer.BaseStream.Length;
            // A name section ending at byte 13 gets 3 zero bytes, so the speed section starts at
            // 16. The reader trims these zeros from the last name.
            long newPosition = ((oldPosition + 3) / 4) * 4;
            byte spacing = default(byte);
            for (long i = oldPosition; i != newPosition; ++i)
            {
                writer.Write(spacing);
            }

            globalHeader.speedSectionOffset = (ushort)writer.BaseStream.Length;
            foreach (var curveSpeed in curveSpeeds)
            {
                writer.Write(SerializationHelper.RawSerialize(curveSpeed));
            }

            globalHeader.userSectionOffset = (ushort)writer.BaseStream.Length;
            WritePointsToBinaryWriter(writer, userPoints);

            globalHeader.dataSectionOffset = (ushort)writer.BaseStream.Length;
            WritePointsToBinaryWriter(writer, dataPoints);

            globalHeader.header.usedBlockSize = (ushort)writer.BaseStream.Length;

            // Rewriting the header in place leaves the block size unchanged; the stream length was
            // already captured above.
            writer.BaseStream.Seek(0, SeekOrigin.Begin);
            writer.Write(SerializationHelper.RawSerialize(globalHeader));
        }

        /// <summary>
        /// Writes each point as two floats, head then flow, matching what LoadPoints reads.
        /// </summary>
        private static void WritePointsToBinaryWriter(BinaryWriter writer, List<PumpCurvePoint> userPoints)
        {
            foreach (var point in userPoints)
            {
                writer.Write((float)point.Head);
                writer.Write((float)point.Flow);
            }
        }

        /// <summary>
        /// Builds one header per main group in pump order, so header k belongs to MainIndex k. The
        /// first pump of a data group appends its name and claims the next run of speed indexes.
        /// Later main groups of the same data group copy offsetName, indexSpeeds and countSpeed
        /// from that group's first header, found through mainIndex, which maps DataIndex to that
        /// header's MainIndex. Per-pump values go into every header with null becoming NaN, and
        /// flags is always 0.
        /// </summary>
        private void FillHeaderDataAndNames(
            out List<PumpCurveHeaderData> headerData,
            out List<byte[]> names)
        {
            headerData = new List<PumpCurveHeaderData>(pumpsCurvesInfo.Length);
            names = new List<byte[]>(pumpsCurvesInfo.Length);

            var mainIndex = new int[this.pumpsCurvesInfo.Length];

            int nameOffset = 0;
            ushort pointIndex = 0;

            var win1252 = System.Text.Encoding.GetEncoding(1252);

            foreach (var listing in this.pumpsCurvesInfo)
            {
                if (listing.IsFirstMainItem == false)
                {
                    continue;
                }

                var fileNameAndContent = listing.Value;
                var content = fileNameAndContent.Content;

                var header = new PumpCurveHeaderData();
                if (listing.IsFirstDataItem)
                {
                    mainIndex[listing.DataIndex] = listing.MainIndex;
                    header.countSpeed = (ushort)content.Curves.Count;
                    header.offsetName = (ushort)nameOffset;
                    header.indexSpeeds = pointIndex;

                    // The terminating null makes each name's byte length include its end marker.
                    // nameOffset counts from the start of the name section.
                    string name = content.Setup.Name + "\0";
                    var nameBytes = win1252.GetBytes(name);
                    names.Add(nameBytes);

                    nameOffset += nameBytes.Length;
                    // Speed indexes advance by the curve count, in the same data-group order
                    // FillPoints uses, so each header's run matches the speed headers FillPoints
                    // emits.
                    pointIndex += header.countSpeed;
                }
                else
                {
                    var mainItem = headerData[mainIndex[listing.DataIndex]];

                    header.countSpeed = mainItem.countSpeed;
                    header.offsetName = mainItem.offsetName;
                    header.indexSpeeds = mainItem.indexSpeeds;
                }

                header.method = (ushort)content.Setup.SelectedCurveMethod;
                header.fixedSpeed = listing.Value.FixedSpeed != null ? (float)listing.Value.FixedSpeed.Value : Single.NaN;
                header.flags = 0;
                header.adjustedImpellerSize = listing.Value.ImpellerSize != null ? (float)listing.Value.ImpellerSize.Value: Single.NaN;
                header.flowCalibration = listing.Value.CalibrationFactor != null ? (float)listing.Value.CalibrationFactor.Value : Single.NaN;
                header.originalImpellerSize = listing.Value.Content.Setup.ImpellerSize != null ? (float)listing.Value.Content.Setup.ImpellerSize.Value : Single.NaN;

                headerData.Add(header);
            }
        }

        /// <summary>
        /// Emits speed headers and points once per data group, visiting groups in the same pump
        /// order as FillHeaderDataAndNames. Speeds are written in ascending speed order, and each
        /// speed's points in ascending head order. Indexes are running totals, so two speeds with 5
        /// and 7 user points get user indexes 0 and 5.
        /// </summary>
        private void FillPoints(
            List<PumpSpeedHeaderData> speedHeaders,
            List<PumpCurvePoint> userPoints,
            List<PumpCurvePoint> dataPoints)
        {
            ushort indexDataPoint = 0;
            ushort indexUserPoint = 0;
            foreach (var listing in this.pumpsCurvesInfo)
            {
                if (listing.IsFirstDataItem == false)
                {
                    continue;
                }

                var fileNameAndContent = listing.Value;
                var content = fileNameAndContent.Content;

                var orderedSpeeds = content.Curves.OrderBy(x => x.Speed);

                foreach (PumpCurveSpeedPoints curve in orderedSpeeds)
                {
                    var speedHeader = new PumpSpeedHeaderData();

                    speedHeader.speed = (float)curve.Speed;

                    // Data points are recomputed from the curve model on every save rather than
                    // taken from a loaded block.
                    var dataCurve = GetDataPoints(content, curve);
                    speedHeader.indexDataPoints = indexDataPoint;
                    speedHeader.countDataPoints = (ushort)dataCurve.Count;
                    dataPoints.AddRange(dataCurve.OrderBy(x => x.Head));

                    speedHeader.indexUserPoints = indexUserPoint;
                    speedHeader.countUserPoints = (ushort)curve.Points.Count;
                    userPoints.AddRange(curve.Points.OrderBy(x => x.Head));

                    speedHeaders.Add(speedHeader);

                    indexDataPoint += speedHeader.countDataPoints;
                    indexUserPoint += speedHeader.countUserPoints;
                }
            }
        }

        /// <summary>
        /// Samples the fitted curve for one speed from head 0 up to the second value returned by
        /// GetFlowHeadRanges, dropping points with NaN flow. The step starts at one 250th of that
        /// span and grows by half on each pass until at most 100 points remain. For a span of 50,
        /// the steps tried are 0.2, 0.3, 0.45, 0.675 and so on.
        /// </summary>
        private static List<PumpCurvePoint> GetDataPoints(PumpCurveFileContent content, PumpCurveSpeedPoints curve)
        {
            var pumpCurve = content.Setup.SelectedCurveMethodData.PumpCurve;

            // Loads this speed's points into the setup's pump curve object before asking it for an
            // estimator at this speed.
            pumpCurve.UpdateData(curve);

            var dataSetup = pumpCurve.GetEstimator(curve.Speed);

            double minFlow, maximumFlow;
            dataSetup.GetFlowHeadRanges(out minFlow, out maximumFlow);

            double lowerHead = 0;
            double upperHead = maximumFlow;

            double forceIncrements = upperHead / 250;
            List<PumpCurvePoint> finalList;
            while (true)
            {
                finalList = dataSetup.GetLinePointsFromHead(lowerHead, upperHead, forceIncrements)
                         .Where(m => double.IsNaN(m.Flow) == false).ToList();

                if (finalList.Count <= 100)
                {
                    break;
                }

                forceIncrements *= 1.5;
            }

            return finalList;
        }

        /// <summary>
        /// Written to the block as float; a loaded NaN becomes 0.
        /// </summary>
        public double HeadAdjustment { get; set; }

        public double LevelAdjustment { get; set; }

        /// <summary>
        /// Counts every pump, including those whose selection is null.
        /// </summary>
        public int PumpCount
        {
            get
            {
                return this.pumpsCurvesInfo.Length;
            }
        }
    }
}
