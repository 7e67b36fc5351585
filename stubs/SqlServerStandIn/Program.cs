// STAND-IN FOR MICROSOFT SQL SERVER - not a database server of its own.
// SQL Server can't be had on these machines, so this program answers System.Data.SqlClient (as
// Mono ships it) in SQL Server's TDS protocol, 7.4, on 127.0.0.1, with as much of it as the
// library uses: PRELOGIN without encryption, LOGIN7 (no password check), SQL batches and
// sp_executesql calls. Every statement is handed, as its text, to SQLite through Mono.Data.Sqlite,
// which holds the data.
//
// Usage: mono SqlServerStandIn.exe PORT DATABASE_FILE [SCHEMA_SCRIPT]
// The schema script runs when the database file is new.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public class StandIn_Server
    {
        private readonly TcpListener Listener;
        private readonly string ConnectionString;

        public StandIn_Server(int Port, string DatabaseFile, string SchemaScript)
        {
            bool Is_New = !File.Exists(DatabaseFile);
            ConnectionString = "Data Source=" + DatabaseFile + ";Default Timeout=30";

            if (Is_New && SchemaScript != null)
            {
                using (SqliteConnection db = new SqliteConnection(ConnectionString))
                using (SqliteCommand cmd = db.CreateCommand())
                {
                    db.Open();
                    cmd.CommandText = File.ReadAllText(SchemaScript);
                    cmd.ExecuteNonQuery();
                }
            }
            Listener = new TcpListener(IPAddress.Loopback, Port);
        }

        /// <summary>
        /// Binds the port, then serves each client on its own thread in the background.
        /// </summary>
        public void Start()
        {
            Listener.Start();
            Thread Accept = new Thread(() =>
            {
                while (true)
                {
                    TcpClient Client = Listener.AcceptTcpClient();
                    Thread Serve = new Thread(() => new TdsSession(Client, ConnectionString).Run());
                    Serve.IsBackground = true;
                    Serve.Start();
                }
            });
            Accept.IsBackground = true;
            Accept.Start();
        }

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn.exe PORT DATABASE_FILE [SCHEMA_SCRIPT]");
                return 2;
            }
            new StandIn_Server(int.Parse(args[0]), args[1], args.Length > 2 ? args[2] : null).Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, data in {1}", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
