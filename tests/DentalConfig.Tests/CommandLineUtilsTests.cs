/*
 * Pins down how CommandLineUtils splits a raw command line into arguments and reads /key=value
 * pairs, covering quoting, backslash escapes, null and blank input, and odd options.
 */
using DentalConfig.Utils;
using System.Collections.Generic;
using Xunit;

namespace DentalConfig.Tests
{
    public class CommandLineUtilsTests
    {
        static KeyValuePair<string, string> Pair(string key, string value)
        {
            return new KeyValuePair<string, string>(key, value);
        }

        [Fact]
        public void SplitsQuotedArguments()
        {
            Assert.Equal(new[] { "first arg", "second", "third one" },
                CommandLineUtils.GetCommandLineArgsForCustomCommandLine("\"first arg\" second \"third one\"  "));
        }

        [Fact]
        public void ReadsKeyValueOptions()
        {
            Assert.Equal(new[] { Pair("entry", "describe"), Pair("name", "a b") },
                CommandLineUtils.GetCommandLineKeyValueForCustomCommandLine("/entry=describe \"/name=a b\""));
        }

        [Fact]
        public void NullGivesNullAndBlankGivesEmpty()
        {
            Assert.Null(CommandLineUtils.GetCommandLineArgsForCustomCommandLine(null));
            Assert.Null(CommandLineUtils.GetCommandLineKeyValueForCustomCommandLine(null));
            Assert.Empty(CommandLineUtils.GetCommandLineArgsForCustomCommandLine(" \t "));
            Assert.Empty(CommandLineUtils.GetCommandLineKeyValueForCustomCommandLine(" \t "));
        }

        /// <summary>
        /// Backslashes stay literal unless a quote follows: two before a quote give one backslash
        /// and the quote opens quoting, while three give one backslash plus a literal quote.
        /// </summary>
        [Theory]
        [InlineData(@"a\\b", @"a\\b")]
        [InlineData(@"a\\""b c""", @"a\b c")]
        [InlineData(@"a\\\""b", @"a\""b")]
        public void BackslashesBeforeQuotes(string line, string argument)
        {
            Assert.Equal(new[] { argument }, CommandLineUtils.GetCommandLineArgsForCustomCommandLine(line));
        }

        [Fact]
        public void KeyValueRules()
        {
            // Expected: the split is at the first '=', an empty key is allowed, a bare /silent
            // reads as true, an argument without a slash is dropped, a non-breaking space does not
            // split an argument, and duplicate keys are all kept in order.
            Assert.Equal(
                new[] { Pair("a", "b=c"), Pair("", "x"), Pair("silent", "true"), Pair("entry", "describe"), Pair("a b", "1"), Pair("a", "2") },
                CommandLineUtils.GetCommandLineKeyValueForCustomCommandLine("/a=b=c /=x /silent skipped \\\"/entry=describe\\\" /a\u00A0b=1 /a=2"));
        }
    }
}
