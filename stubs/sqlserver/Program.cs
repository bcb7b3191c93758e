// A small stand-in for SQL Server, used because SQL Server can't be had here.
// It listens for TDS on 127.0.0.1 and hands every stored-procedure call on to MariaDB, where the procedures live.
// Run: dotnet stubs/sqlserver/bin/SqlServerStandIn.dll --port 14330 --mysql "<MySqlConnector connection string>"
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 14330;
            string mysql = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--mysql") mysql = args[i + 1];
            }
            if (mysql == null)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn --port 14330 --mysql \"Server=...;User ID=...;Database=...\"");
                return 2;
            }
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);    // cp1252 for VarChar/Char/Text values

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                var session = new Session(client, mysql);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }
}
