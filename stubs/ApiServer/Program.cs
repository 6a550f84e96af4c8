// Stands in for the service's HTTP API (user.php, contacts.php, sms.php, ... under .../scripts/api/);
// it is not the real server. Start: mono ApiServer.exe PORT [datafile]  (default: data.xml beside the exe).
using System;
using System.IO;
using System.Threading;

namespace ApiServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port) || port < 1 || port > 65535)
            {
                Console.Error.WriteLine("usage: mono ApiServer.exe PORT [datafile]");
                return 2;
            }
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml");
            ApiServer server = new ApiServer(file);
            server.Start(port);
            Console.WriteLine("ApiServer (API stand-in) listening on http://127.0.0.1:" + port + "/ with data " + Path.GetFullPath(file));
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
