/*
 * Makes one call into each of several libraries with fixed sample arguments, in a fixed order, and
 * writes each result to the console. No call uses the result of an earlier one. An exception from
 * any call ends the run before the later lines are printed.
 */
using System;
using System.Linq;

namespace Example
{
    // Calls each library once on made-up input and prints what comes back.
    static class Program
    {
        static void Main()
        {
            var ticks = new Nice.Nice_Ticks().Get_Nice_Ticks(0, 95, 5);
            Console.WriteLine("Nice ticks 0..95: " + string.Join(", ", ticks));

            var classes = new NiceNumber.NiceNum();
            // Cast<decimal> hands string.Join a typed sequence. The cast runs while Join
            // enumerates, so any element that is not a decimal throws InvalidCastException there.
            Console.WriteLine("Class ticks 110..150: " + string.Join(", ", classes.Ticks(110, 150, true, false, 16).Cast<decimal>()));

            bool expired = new ReadRegisteryDLL.ReadRegisteryClass().ReadValues(@"Software\Example\Install",
                @"SOFTWARE\Example\Unique", @"SOFTWARE\Example\Name", "InstallDate", "UniqueKey", "SoftwareKey", 30);
            Console.WriteLine("Trial expired: " + expired);

            double psi = new NautilusDLL.Conversion.ConversionCalculation().CalculatePressure("bar", "psi", 100);
            Console.WriteLine("100 bar in psi: " + psi);

            double height = new Histogram.Histogram().calcNorm(11.1, 11.1, 0.8, 1, 10);
            Console.WriteLine("Normal curve height at the mean (sigma 0.8, 10 values): " + height.ToString("0.0000"));

            string encoded = SQL_Access_Module.Nautilus_SQL_Queries.base64Encode("secret");
            Console.WriteLine("Base64 of \"secret\": " + encoded + ", back: " + SQL_Access_Module.Nautilus_SQL_Queries.base64Decode(encoded));
            string password = Query_Module.Queries.base64Encode("secret");
            Console.WriteLine("Nautilus.ini [ServerDetails] Password for \"secret\": " + password + " (reads back as \""
                + Query_Module.Queries.base64Decode(password) + "\")");
        }
    }
}
