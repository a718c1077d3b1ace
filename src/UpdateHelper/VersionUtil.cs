/*
 * Derives display strings from the entry assembly's version. BuildDate reads the build component
 * as a day count from a fixed start date, EngineBuild prints the same number, and
 * ProductNameExtended joins the fixed name, build and a 64-bit tag. BuildInfoString reads an
 * embedded text resource instead.
 */
using System;
using System.IO;
using System.Reflection;

namespace UpdateHelper
{
    public class VersionUtil
    {
        #region Build Date
        public static string BuildDate
        {
            get
            {
                #region Build date
                DateTime startOfBuild = new DateTime(2000, 1, 1);
                // A build value of 31 lands 31 days after the start date.
                DateTime buildDate = startOfBuild.AddDays(Assembly.GetEntryAssembly().GetName().Version.Build);
                string BuildDateString = buildDate.Year.ToString() + "-";
                // Month and day are padded to two digits, so month 3 becomes "03" and the result
                // reads yyyy-MM-dd.
                if (buildDate.Month.ToString().Length < 2)
                    BuildDateString += "0";
                BuildDateString += buildDate.Month.ToString() + "-";
                if (buildDate.Day.ToString().Length < 2)
                    BuildDateString += "0";
                BuildDateString += buildDate.Day.ToString();
                return BuildDateString;
                #endregion
            }
        }
        #endregion

        #region Engine Build
        public static string EngineBuild
        {
            get { return Assembly.GetEntryAssembly().GetName().Version.Build.ToString() ?? ""; }
        }
        #endregion

        #region Build other fields
        public static string ProductName
        {
            get { return "Update Helper"; }
        }

        public static bool Is64Bit
        {
            // Pointer size is 8 only in a 64-bit process, so this reflects the running process
            // rather than the operating system.
            get { return IntPtr.Size == 8; }
        }

        public static string ProductNameExtended
        {
            // For build 7000 in a 64-bit process, this gives "Update Helper [Engine build 7000]
            // [<64-Bit>] " with a trailing space.
            get { return ProductName + " [Engine build " + EngineBuild + "]" + (Is64Bit ? " [<64-Bit>] " : ""); }
        }

        public static string BuildInfoString
        {
            get
            {
                // Reads from the calling assembly, not the entry assembly. If the resource name is
                // absent, GetManifestResourceStream returns null and the StreamReader constructor
                // throws.
                using (StreamReader strmReader = new StreamReader(Assembly.GetCallingAssembly().GetManifestResourceStream("UpdateHelper.ErrorReportingStaticInfo.txt")))
                {
                    // Strips line endings, bell characters and spaces from both ends only.
                    return strmReader.ReadToEnd().Trim(new[] { '\r', '\n', '\a', ' ' });
                }
            }
        }

        #endregion
    }
}
