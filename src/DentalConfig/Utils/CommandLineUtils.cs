using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace DentalConfig.Utils
{
    /// <summary>
    /// Helper class for Command Line Utilities
    /// </summary>
    public class CommandLineUtils
    {
        [DllImport("shell32.dll", SetLastError = true)]
        static extern IntPtr CommandLineToArgvW([MarshalAs(UnmanagedType.LPWStr)] string lpCmdLine, out int pNumArgs);

        public static string[] GetCommandLineArgsForCustomCommandLine(string CommandLine)
        {
            if (CommandLine == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(CommandLine))
            {
                return new string[] { };
            }

            int argc;
            // Padding with spaces makes the first token parse as an ordinary argument, not by
            // program-name rules; whitespace-only tokens are dropped below.
            var argv = CommandLineToArgvW(" " + CommandLine + " ", out argc);
            // A zero pointer means the parse failed; Win32Exception picks up the last error, which
            // SetLastError preserves.
            if (argv == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            try
            {
                List<string> args = new List<string>();
                // argv is an array of argc pointers, each to a null-terminated UTF-16 string, read
                // at i * pointer size.
                for (var i = 0; i < argc; i++)
                {
                    var p = Marshal.ReadIntPtr(argv, i * IntPtr.Size);
                    var argCur = Marshal.PtrToStringUni(p);
                    if (!string.IsNullOrWhiteSpace(argCur))
                    {
                        args.Add(argCur);
                    }
                }

                return args.ToArray();
            }
            finally
            {
                // The array and its strings come from one allocation, so a single free releases
                // everything, even when reading throws.
                Marshal.FreeHGlobal(argv);
            }
        }

        /// <summary>
        /// Null input returns null, while empty or whitespace input returns an empty list.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetCommandLineKeyValueForCustomCommandLine(string CommandLine = null)
        {
            if (CommandLine == null)
            {
                return null;
            }

            string[] args = GetCommandLineArgsForCustomCommandLine(CommandLine);
            List<KeyValuePair<string, string>> res = new List<KeyValuePair<string, string>>();
            foreach (string arg in args)
            {
                //some args were coming in with quotes around the parameter like "/entry=describe"
                //let's strip any quotes first
                string argCur = arg.Trim();
                // TrimStart and TrimEnd remove every leading and trailing quote, not just one
                // pair.
                if (argCur.StartsWith("\"") && argCur.EndsWith("\""))
                {
                    argCur = argCur.TrimStart('"');
                    argCur = argCur.TrimEnd('"');
                }

                // Check if the arg starts with a slash, typically parameters are prefixed
                // with a slash.
                if (argCur.StartsWith("/"))
                {
                    // Remove the slash from the arg
                    argCur = argCur.Substring(1);
                    // Items without a leading slash are silently skipped. Example: /entry=describe
                    // gives ("entry", "describe"); /silent gives ("silent", "true").
                    string key = argCur, value = "";

                    // Extract the first index for the '=' character
                    int index = argCur.IndexOf("=");
                    // Only the first '=' splits, so /a=b=c gives key "a" and value "b=c"; /=x
                    // gives an empty key.
                    if (index >= 0)
                    {
                        // Span characters before '=' to get the realkey name
                        key = argCur.Substring(0, index);

                        // Span the characters after '=' to get the parameter value
                        value = argCur.Substring(index + 1);
                    }
                    else
                    {
                        //If there was no "=", then this command line item is just a flag
                        //so just say "true"
                        value = "true";
                    }

                    //Let's replace the non-breakable space char
                    key = key.Replace('\u00A0', ' ');

                    // Add the parameter to the collection
                    res.Add(new KeyValuePair<string, string>(key, value));
                }
            }


            // Duplicate keys are kept as separate entries in input order.
            return res;
        }

    }
}
