/*
 * Builds a LibraryDownloadRequest from one string of /key=value options and prints it as XML: each
 * option is echoed, recognised keys fill the request, and XmlSerializer writes it to the console.
 */
using DentalConfig;
using DentalConfig.Utils;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DentalConfig.Example
{
    /// <summary>
    /// Reads the /key=value options of one command line and writes the request they describe.
    /// Example: "/action=download /package=Crowns /filter=abutments"
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            LibraryDownloadRequest request = new LibraryDownloadRequest { PackagesRequested = new List<string>() };
            // Only args[0] is parsed, so all options must come as one quoted argument; with no
            // arguments an empty string is parsed.
            foreach (KeyValuePair<string, string> option in CommandLineUtils.GetCommandLineKeyValueForCustomCommandLine(args.Length > 0 ? args[0] : ""))
            {
                Console.WriteLine("/" + option.Key + " = " + option.Value);
                // A repeated action or filter keeps the last value, each package adds one entry,
                // and any other key is only echoed.
                if (option.Key == "action")
                    request.Action = option.Value;
                else if (option.Key == "filter")
                    request.Filter = option.Value;
                else if (option.Key == "package")
                    request.PackagesRequested.Add(option.Value);
            }

            new XmlSerializer(typeof(LibraryDownloadRequest)).Serialize(Console.Out, request);
            Console.WriteLine();
        }
    }
}
