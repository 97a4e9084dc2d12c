// Stand-in for the instrument driver's COM interop types, which need Windows, the vendor's COM
// driver and the instrument. It simulates the instrument, as Simulate=true asks, and holds only
// the members Program.cs calls.
using System;
using System.Collections.Generic;

namespace TaborElectronics.LS129x.Interop
{
    public interface LS129x
    {
        LS129xIdentity Identity { get; }
        LS129xRF RF { get; }
        LS129xSweep Sweep { get; }
        LS129xUtility Utility { get; }
        void Initialize(string resourceName, bool idQuery, bool reset, string optionString);
        void Close();
    }

    public class LS129xClass : LS129x
    {
        internal bool RangeCheck;
        public LS129xIdentity Identity { get; } = new LS129xIdentity();
        public LS129xRF RF { get; } = new LS129xRF();
        public LS129xSweep Sweep { get; }
        public LS129xUtility Utility { get; } = new LS129xUtility();

        public LS129xClass()
        {
            Sweep = new LS129xSweep { List = new LS129xSweepList(this) };
        }

        public void Initialize(string resourceName, bool idQuery, bool reset, string optionString)
        {
            Dictionary<string, string> options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string option in optionString.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                string[] pair = option.Split('=', 2, StringSplitOptions.TrimEntries);
                options[pair[0]] = pair.Length > 1 ? pair[1] : "";
            }
            // There is no instrument here, so only a simulated session can be opened.
            if (!bool.TryParse(options.GetValueOrDefault("Simulate"), out bool simulate) || !simulate)
            {
                throw new InvalidOperationException("Cannot open resource '" + resourceName + "': there is no instrument, only Simulate=true works");
            }
            // RangeCheck is on here only when the option string sets it to true, unlike IVI
            // drivers, where range checking is on by default when no option sets it.
            RangeCheck = bool.TryParse(options.GetValueOrDefault("RangeCheck"), out bool rangeCheck) && rangeCheck;
        }

        public void Close()
        {
            // The simulated session holds no I/O session or COM objects, so there is nothing to release.
        }
    }

    public class LS129xIdentity
    {
        public string Identifier => "Stand-in driver";
        public string Revision => "1.0 (stand-in)";
        public string Vendor => "None: stand-in";
        public string InstrumentModel => "Simulated signal generator";
        public string InstrumentFirmwareRevision => "Simulated";
        public string InstrumentManufacturer => "None: simulated by the stand-in";
    }

    public class LS129xRF
    {
        public bool OutputEnabled { get; private set; }

        public void ConfigureRFOutputEnabled(bool enabled)
        {
            OutputEnabled = enabled;
        }
    }

    public class LS129xSweep
    {
        public LS129xSweepList List { get; init; }
    }

    public class LS129xSweepList
    {
        private readonly LS129xClass driver;
        public (double[] Frequencies, double[] Powers, int[] Markers, double[] DwellTimes) Steps { get; private set; }
        public bool Enabled { get; set; }

        internal LS129xSweepList(LS129xClass driver)
        {
            this.driver = driver;
        }

        public void CreateList(ref double[] frequencies, ref double[] powers, ref int[] markers, ref double[] dwellTimes)
        {
            // Index i of every array describes the same step, so RangeCheck wants them the same length.
            int length = frequencies.Length;
            if (driver.RangeCheck && (powers.Length != length || markers.Length != length || dwellTimes.Length != length))
            {
                driver.Utility.Errors.Enqueue((-222, "Data out of range: the list arrays differ in length"));
                return;
            }
            Steps = (frequencies, powers, markers, dwellTimes);
        }
    }

    public class LS129xUtility
    {
        internal readonly Queue<(int, string)> Errors = new Queue<(int, string)>();

        public void ErrorQuery(ref int errorCode, ref string errorMessage)
        {
            (errorCode, errorMessage) = Errors.TryDequeue(out (int, string) error) ? error : (0, "No error");
        }
    }
}
