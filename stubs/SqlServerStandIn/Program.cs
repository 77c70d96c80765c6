// SQL Server stand-in (TDS server for the tests): command-line start.
//   mono SqlServerStandIn.exe PORT DATAFILE [SCHEMA]
using System;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn PORT DATAFILE [SCHEMA]");
                return 2;
            }
            new TdsServer().Start(int.Parse(args[0]), args[1], args.Length > 2 ? args[2] : null);
            Console.WriteLine("SqlServerStandIn listening on 127.0.0.1," + args[0]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
