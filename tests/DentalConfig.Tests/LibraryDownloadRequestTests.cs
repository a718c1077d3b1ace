/*
 * Checks the XML that XmlSerializer writes for a LibraryDownloadRequest: a filled request writes
 * each field as a child element, while blank strings and a missing or empty package list are left
 * out. Each test serializes to a string and parses it back with LINQ to XML so element names can
 * be asserted directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Xunit;

namespace DentalConfig.Tests
{
    public class LibraryDownloadRequestTests
    {
        static XElement Write(LibraryDownloadRequest request)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(LibraryDownloadRequest)).Serialize(writer, request);
            return XElement.Parse(writer.ToString());
        }

        [Fact]
        public void FilledRequestWritesEveryField()
        {
            XElement xml = Write(new LibraryDownloadRequest
            {
                Action = "download",
                Filter = "crowns",
                RegulatoryMarket = "EU",
                RegulatoryMarketAbutmentCAD = "US",
                RegulatoryMarketExoplan = "CA",
                PackagesRequested = new List<string> { "Crowns", "Bridges" },
                LibraryInstallationPaths = new List<LibraryDownloadRequest.PathItem>
                {
                    new LibraryDownloadRequest.PathItem { LibraryPath = "lib", ActualPath = "/opt/lib" }
                }
            });

            Assert.Equal("download", (string)xml.Element("Action"));
            Assert.Equal("crowns", (string)xml.Element("Filter"));
            Assert.Equal("EU", (string)xml.Element("RegulatoryMarket"));
            Assert.Equal("US", (string)xml.Element("RegulatoryMarketAbutmentCAD"));
            Assert.Equal("CA", (string)xml.Element("RegulatoryMarketExoplan"));
            // Packages appear as PackageName elements inside one PackagesRequested element, in
            // list order.
            Assert.Equal(new[] { "Crowns", "Bridges" },
                xml.Element("PackagesRequested").Elements("PackageName").Select(e => e.Value));
            // Each path entry becomes a PathItem element holding LibraryPath and ActualPath
            // children; Assert.Single also fails if more than one PathItem is written.
            XElement path = Assert.Single(xml.Element("LibraryInstallationPaths").Elements("PathItem"));
            Assert.Equal("lib", (string)path.Element("LibraryPath"));
            Assert.Equal("/opt/lib", (string)path.Element("ActualPath"));
        }

        /// <summary>
        /// The null case pairs null strings with a null list; the other two pair empty or
        /// whitespace-only strings with an empty list, so both a missing and an empty
        /// PackagesRequested must be omitted.
        /// </summary>
        [Theory]
        [InlineData(null, false)]
        [InlineData("", true)]
        [InlineData(" \t", true)]
        public void BlankFieldsAndEmptyPackagesAreLeftOut(string blank, bool emptyList)
        {
            XElement xml = Write(new LibraryDownloadRequest
            {
                Filter = blank,
                RegulatoryMarket = blank,
                RegulatoryMarketAbutmentCAD = blank,
                RegulatoryMarketExoplan = blank,
                PackagesRequested = emptyList ? new List<string>() : null
            });

            foreach (string name in new[] { "Filter", "RegulatoryMarket", "RegulatoryMarketAbutmentCAD", "RegulatoryMarketExoplan", "PackagesRequested" })
                Assert.Null(xml.Element(name));
        }
    }
}
