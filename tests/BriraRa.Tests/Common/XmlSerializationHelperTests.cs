/*
 * Round-trips a small public class through XmlSerializationHelper in three cases. The first saves
 * into a folder that does not exist yet. The second loads while another stream holds the file open
 * for reading. The third loads a truncated file, where the one-argument Load yields an object with
 * unset fields and Load with false throws.
 */
using System;
using System.IO;
using BriraRa.Common.Serialization;
using Xunit;

namespace BriraRa.Tests.Common
{
    public class XmlSerializationHelperTests
    {
        public class Sample
        {
            public string Name { get; set; }
            public double Value { get; set; }
        }

        [Fact]
        public void SavesToAFileAndLoadsItBack()
        {
            // The random folder does not exist, so Save is expected to create it.
            string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "sample.xml");

            XmlSerializationHelper<Sample>.Save(fileName, new Sample { Name = "Station 4", Value = 12.5 });
            Sample loaded = XmlSerializationHelper<Sample>.Load(fileName);

            Assert.Equal("Station 4", loaded.Name);
            Assert.Equal(12.5, loaded.Value);
        }

        [Fact]
        public void AFileOpenForReadingElsewhereStillLoads()
        {
            string fileName = Path.GetTempFileName();
            XmlSerializationHelper<Sample>.Save(fileName, new Sample { Name = "Station 4", Value = 12.5 });

            // The open stream shares reading only, so Load has to open the file for reading alone
            // to succeed.
            using (new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Assert.Equal("Station 4", XmlSerializationHelper<Sample>.Load(fileName).Name);
            }
        }

        [Fact]
        public void ADamagedFileGivesTheDefaultOrThrows()
        {
            string fileName = Path.GetTempFileName();
            File.WriteAllText(fileName, "<Sample><Name>");

            // The one-argument Load returns an object, not null, whose Name stayed null; with
            // false, the parse error surfaces as an InvalidOperationException or a subclass of it.
            Assert.Null(XmlSerializationHelper<Sample>.Load(fileName).Name);
            Assert.ThrowsAny<InvalidOperationException>(() => XmlSerializationHelper<Sample>.Load(fileName, false));
        }
    }
}
