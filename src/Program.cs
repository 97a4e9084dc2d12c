/*
 * Console sample that drives an LS129x instrument through its COM interop driver in simulation
 * mode. It reads driver identity, initializes the session, then reads instrument identity, which
 * needs an initialized session. It enables RF output, downloads a five-point sweep list and turns
 * on list sweep. Last, it drains the instrument error queue, closes the session and waits for
 * Enter.
 */
using System;
using System.Collections.Generic;

namespace LS129xCsConsoleApplication
{
    class Program
    {
        /// <summary>
        /// Runs the main thread in a single-threaded COM apartment, the thread the interop driver
        /// object below is created and used on.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            //Create the IVI.NET driver object
            TaborElectronics.LS129x.Interop.LS129x driver = new TaborElectronics.LS129x.Interop.LS129xClass();

            //Query the driver for identification properties
            Console.WriteLine("Identifier: {0}", driver.Identity.Identifier);
            // These driver-level properties are read before Initialize, unlike the instrument
            // properties read after it.
            Console.WriteLine("Revision: {0}", driver.Identity.Revision);
            Console.WriteLine("Vendor: {0}", driver.Identity.Vendor);

            //Initialize the driver - don't use ID Query or Reset
            String ioResourceDescriptor = "";
            // Simulate=true runs the session without real hardware, and RangeCheck=true has the
            // driver check values against their allowed ranges.
            String initOptions  = "Cache=true, InterchangeCheck=false, QueryInstrStatus=false, RangeCheck=true, RecordCoercions=false, Simulate=true";
            String initOptionsIntegration = "";
            // With an empty integration string, the joined option string simply ends in a trailing
            // comma.
            driver.Initialize(ioResourceDescriptor, false, false, initOptions + "," + initOptionsIntegration);

            //Query the driver for instrument based identification properties
            Console.WriteLine("InstrumentModel: {0}", driver.Identity.InstrumentModel);
            Console.WriteLine("InstrumentFirmwareRevision: {0}", driver.Identity.InstrumentFirmwareRevision);
            Console.WriteLine("InstrumentManufacturer: {0}", driver.Identity.InstrumentManufacturer);

            //Configure the driver
            Console.WriteLine("Example for download List data:  ");
            driver.RF.ConfigureRFOutputEnabled(true);
            Console.WriteLine("Configure RF Output Enabled");

            //Download list data
            int amountOfData = 5;
            // The four arrays are parallel, so one index is one list point; for example, index 2
            // pairs frequency 3e+009, power 2, marker 0 and dwell time 0.0007.
            double[] listFrequencies = new double[amountOfData];
            double[] listDwellTimes = new double[amountOfData];
            double[] listPowers = new double[amountOfData];
            int[] listMarkers = new int[amountOfData];
            listFrequencies[0] = 1e+009;
            listFrequencies[1] = 2e+009;
            listFrequencies[2] = 3e+009;
            listFrequencies[3] = 4e+009;
            listFrequencies[4] = 5e+009;
            listPowers[0] = 0;
            listPowers[1] = 1;
            listPowers[2] = 2;
            listPowers[3] = 3;
            listPowers[4] = 4;
            listMarkers[0] = 0;
            listMarkers[1] = 0;
            listMarkers[2] = 0;
            listMarkers[3] = 0;
            listMarkers[4] = 0;
            listDwellTimes[0] = 0.0005;
            listDwellTimes[1] = 0.0006;
            listDwellTimes[2] = 0.0007;
            listDwellTimes[3] = 0.0008;
            listDwellTimes[4] = 0.0009;


            // The list is downloaded first, and list sweep is enabled only afterwards.
            driver.Sweep.List.CreateList(ref listFrequencies, ref listPowers, ref listMarkers, ref listDwellTimes);
            Console.WriteLine("Download List Data");
            driver.Sweep.List.Enabled = true;
            Console.WriteLine("Configure Sweep List Enabled");

            
            // Starting at -1 makes the loop query at least once; it prints each queued error,
            // including the final code 0 that ends it.
            int errCode = -1;
            string errorDescription = String.Empty;
            Console.WriteLine();
            while (errCode != 0)
            {                            
                driver.Utility.ErrorQuery(ref errCode, ref errorDescription);            
                Console.WriteLine("ErrorQuery: {0}, {1}", errCode, errorDescription);
            }

            //Close the driver session
            driver.Close();

            //End of Example
            Console.WriteLine("Done - Press Enter to Exit");
            // Keeps the console open until Enter is pressed.
            Console.ReadLine();
        }
    }
}
