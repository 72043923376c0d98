// Reads the current values of an obbera 300 (2018): from a saved reading, from the instrument on
// the network or from the instrument over Bluetooth LE.
using System;
using Obbera.Instrument.Obbera300_2018_Unplugged;

namespace ReaderExample
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                // The exit codes are 2 for bad usage, 1 for a failure while reading and 0 for
                // success.
                Console.Error.WriteLine("usage: ReaderExample <json file path> | wifi | ble [name prefix]");
                return 2;
            }
            // Any first argument other than exactly "wifi" or "ble" (case-sensitive) is taken as a
            // JSON file path. For ble, the optional second argument is passed on, or null when it
            // is absent.
            Obbera300_2018_Unplugged reader =
                args[0] == "wifi" ? new Obbera300_2018_WiFi() :
                args[0] == "ble" ? new Obbera300_2018_BLE(args.Length > 1 ? args[1] : null) :
                (Obbera300_2018_Unplugged)new Obbera300_2018_JsonFile(args[0]);
            try
            {
                // Connect has to come before any property or value is read.
                reader.Connect();
                Console.WriteLine("Name:            " + reader.Name);
                Console.WriteLine("SerialNumber:    " + reader.SerialNumber);
                Console.WriteLine("FirmwareVersion: " + reader.FirmwareVersion);
                var fuel = reader.GetActualFuelData();
                Console.WriteLine("Fuel:            {0} (id {1}, O2Ref {2}, CO2max {3})", fuel.Name, fuel.FuelID, fuel.fO2Bezug, fuel.fCO2max);
                Console.WriteLine("Configuration:   " + string.Join(" | ", reader.ReadOnlineConfiguration()));
                foreach (var value in reader.GetActualMeasurement())
                    Console.WriteLine("  {0,-14} {1,8} {2,-4} {3}", value.Name, value.ValueAsString, value.Unit, value.Error);
                // When any step throws, this line is never reached and the connection is not
                // closed here.
                reader.Disconnect();
                return 0;
            }
            catch (Exception ex)
            {
                // GetBaseException prints the innermost cause rather than a wrapping exception.
                Console.Error.WriteLine(ex.GetBaseException().Message);
                return 1;
            }
        }
    }
}
