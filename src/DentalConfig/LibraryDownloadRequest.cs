/*
 * Describes a library download request as a data shape for XmlSerializer, with each public
 * property mapping to an element. The XmlIgnore'd Specified flags tell the serializer to leave out
 * Filter, PackagesRequested and the three regulatory-market values when they are blank or empty.
 */
using DentalConfig.Utils;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DentalConfig
{
    public class LibraryDownloadRequest
    {
        public int EngineBuild { get; set; }
        public string VersionNumber { get; set; }
        public string VendorProductName { get; set; }
        public string VendorProductVersion { get; set; }
        public string LanguageID { get; set; }
        public string MachineGuidL { get; set; }
        public string MachineGuidH { get; set; }
        public string BuildInfoString { get; set; }
        public string SerialNumber { get; set; }
        public string Action { get; set; }

        /// <summary>
        /// XmlSerializer checks a bool named after a member plus "Specified" before writing that
        /// member, so Filter is omitted when null, empty or whitespace; XmlIgnore keeps the flag
        /// itself out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool FilterSpecified
        {
            get => !string.IsNullOrWhiteSpace(Filter);
        }
        public string Filter { get; set; }

        /// <summary>
        /// Writes a PackagesRequested wrapper with one PackageName child per string, so ["a","b"]
        /// gives two PackageName elements.
        /// </summary>
        [XmlArray]
        [XmlArrayItem(ElementName = "PackageName")]
        public List<string> PackagesRequested { get; set; }
        /// <summary>
        /// An empty list counts as unspecified, so no empty wrapper element is written.
        /// </summary>
        [XmlIgnore]
        public bool PackagesRequestedSpecified
        {
            get => PackagesRequested != null && PackagesRequested.Count > 0;
        }

        [XmlIgnore]
        public bool RegulatoryMarketSpecified
        {
            get => !string.IsNullOrWhiteSpace(RegulatoryMarket);
        }

        public string RegulatoryMarket { get; set; }

        /// <summary>
        /// A whitespace-only value is dropped rather than sent, the same as RegulatoryMarket.
        /// </summary>
        [XmlIgnore]
        public bool RegulatoryMarketAbutmentCADSpecified
        {
            get => !string.IsNullOrWhiteSpace(RegulatoryMarketAbutmentCAD);
        }

        public string RegulatoryMarketAbutmentCAD { get; set; }

        [XmlIgnore]
        public bool RegulatoryMarketExoplanSpecified
        {
            get => !string.IsNullOrWhiteSpace(RegulatoryMarketExoplan);
        }

        public string RegulatoryMarketExoplan { get; set; }

        /// <summary>
        /// Has no Specified flag, so a non-null list is written even when it is empty.
        /// </summary>
        public List<PathItem> LibraryInstallationPaths { get; set; }

        #region Appearance Fields
        public string ThemeID { get; set; }
        #endregion

        #region Branding Fields
        public string ProductNameOnStart { get; set; }
        public string ProductName { get; set; }
        public string ProductPrefix { get; set; }
        public string EngineBuildString { get; set; }
        public string EngineBuildStringShort { get; set; }
        #endregion

        #region Internal uses
        /// <summary>
        /// Each entry serializes as a PathItem element with LibraryPath and ActualPath children.
        /// </summary>
        public class PathItem
        {
            public string LibraryPath { get; set; }
            public string ActualPath { get; set; }
        }
        #endregion Internal Uses

    }
}
