/*
 * Runs the console program's entry point with console input and output redirected, then checks the
 * printed lines in order by prefix.
 */
using System;
using System.IO;
using TaborElectronics.LS129x.Interop;
using Xunit;

namespace LS129xCsConsoleApplication.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainRunsTheWholeExampleAndEndsOnEnter()
        {
            StringWriter output = new StringWriter();
            // A single newline as input lets the final wait for Enter return instead of blocking
            // the test.
            Console.SetIn(new StringReader(Environment.NewLine));
            Console.SetOut(output);

            // The built program's own entry point, Main, which creates the stand-in driver.
            typeof(LS129xClass).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });

            string[] expected = { "Identifier: ", "Revision: ", "Vendor: ", "InstrumentModel: ", "InstrumentFirmwareRevision: ",
                "InstrumentManufacturer: ", "Example for download List data:", "Configure RF Output Enabled", "Download List Data",
                "Configure Sweep List Enabled", "", "ErrorQuery: 0, No error", "Done - Press Enter to Exit", "" };
            // Output ending in a newline splits into a trailing empty string, which the last
            // expected entry matches.
            string[] lines = output.ToString().Split(Environment.NewLine);
            Assert.Equal(expected.Length, lines.Length);
            for (int i = 0; i < expected.Length; i++)
            {
                // Only prefixes are compared, so text after each label is unchecked and an empty
                // expected entry matches any line.
                Assert.StartsWith(expected[i], lines[i]);
            }
        }
    }
}
