/*
 * Runs the journey save path end to end against a StandIn_Server process. Each test gets a
 * database file path and a free loopback port from Start_Database, saves JobTrx.JourneySCN records
 * through Journey_TrxLog.SaveRecord_DBAdapter, and then reads the table back with a separate
 * SqlDataAdapter. The checks therefore test what reached the server, not what sits in the
 * adapter's DataSet. The four tests cover an insert, an update, a change of key, and a failure
 * when the schema script is absent.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;

using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;
using SolvoRio.PellaRa.EMS_Ocean;
using SolvoRio.RA_TableName.EMS_Ocean;
using SolvoRio.ZallaZo.EMS_Share;
using SqlServerStandIn;
using Xunit;

namespace SolvoRio.Tests
{
    /// <summary>
    /// The save job, against the SQL Server stand-in started on a free port with a new database.
    /// </summary>
    public class JourneySaveTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file under a unique name. The constructor deletes that
        /// file, so only the path is passed on to the server.
        /// </summary>
        private readonly string DbFile = Path.GetTempFileName();
        /// <summary>
        /// xUnit builds a new instance of this class for every test, so the adapter and DbFile are
        /// never shared between tests.
        /// </summary>
        private readonly MFT_Trx.Journey_TrxLog Adapter = new MFT_Trx.Journey_TrxLog();
        /// <summary>
        /// The script is looked up beside the test binaries, so it has to be copied to the output
        /// folder under RA_TableName/EMS_Ocean.
        /// </summary>
        private static readonly string Schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RA_TableName", "EMS_Ocean", "MFT_JourneySCN.sql");

        public JourneySaveTests()
        {
            File.Delete(DbFile);
        }

        public void Dispose()
        {
            // Clearing the pools drops the pooled connections to this test's server before its
            // database file is removed.
            SqlConnection.ClearAllPools();
            File.Delete(DbFile);
        }

        private DBLayer_Value Start_Database(string SchemaScript)
        {
            // Port 0 makes the OS pick an unused port. The listener is stopped again right away so
            // that the server can bind the port it was given.
            TcpListener Free = new TcpListener(IPAddress.Loopback, 0);
            Free.Start();
            int Port = ((IPEndPoint)Free.LocalEndpoint).Port;
            Free.Stop();
            // A null SchemaScript starts the server without the journey table, which the last test
            // relies on.
            new StandIn_Server(Port, DbFile, SchemaScript).Start();

            DBLayer_Value DBLayer = new DBLayer_Value();
            // The "host,port" form is how SqlClient takes a port number in the Server value.
            DBLayer.DBConnect = new DBLayer_Connection("Server=127.0.0.1," + Port + ";Database=EMS;User ID=sa;Password=x");
            DBLayer.DBDataset = new DataSet();
            return DBLayer;
        }

        private static DataSet Load_Journeys(DBLayer_Value DBLayer)
        {
            DataSet Loaded = new DataSet();
            // Fill opens the connection itself if it is closed, so this read does not depend on
            // what state the save left the connection in.
            new SqlDataAdapter("Select * from " + ControlTrx.MFT_JourneySCN, DBLayer.DBConnect.MSSQLConnection).Fill(Loaded, ControlTrx.MFT_JourneySCN);
            return Loaded;
        }

        private static JobTrx.JourneySCN Journey(string SCN_No, string Vessel_Name)
        {
            // InitValue blanks every field first, so the fields left unset here match a freshly
            // initialised record.
            JobTrx.JourneySCN Info = new JobTrx.JourneySCN().InitValue();
            Info.SCN_No = SCN_No;
            Info.Vessel_Name = Vessel_Name;
            Info.At_Port = "MYPKG";
            Info.ETA_Date = new DateTime(2026, 12, 20, 8, 30, 0);
            return Info;
        }

        [Fact]
        public void Saving_two_new_journeys_inserts_two_rows()
        {
            DBLayer_Value DBLayer = Start_Database(Schema);
            JobTrx.JourneySCN First = Journey("SCN001", "SEA STAR"), Second = Journey("SCN002", "OCEAN MOON");

            Assert.True(Adapter.SaveRecord_DBAdapter(Adapter.Get_TableKey(First), ref DBLayer, First));
            Assert.True(Adapter.SaveRecord_DBAdapter(Adapter.Get_TableKey(Second), ref DBLayer, Second));

            DataSet Saved = Load_Journeys(DBLayer);
            Assert.Equal(2, Saved.Tables[ControlTrx.MFT_JourneySCN].Rows.Count);
            // Reading the record back by its key and comparing it with the saved one checks that
            // every field survives the round trip.
            Assert.Equal(Second, Adapter.Fetch_Record(Adapter.Get_TableKey(Second), Saved));
        }

        [Fact]
        public void Saving_an_existing_journey_updates_its_row()
        {
            DBLayer_Value DBLayer = Start_Database(Schema);
            JobTrx.JourneySCN Info = Journey("SCN001", "SEA STAR");
            Assert.True(Adapter.SaveRecord_DBAdapter(Adapter.Get_TableKey(Info), ref DBLayer, Info));

            // A later save starts from a new DataSet, as another caller would.
            DBLayer.DBDataset = new DataSet();
            // The key is unchanged, so this second save is expected to update the row in place
            // instead of adding a second one.
            Info.Vessel_Name = "SEA STAR II";
            Assert.True(Adapter.SaveRecord_DBAdapter(Adapter.Get_TableKey(Info), ref DBLayer, Info));

            DataTable Saved = Load_Journeys(DBLayer).Tables[ControlTrx.MFT_JourneySCN];
            Assert.Equal(1, Saved.Rows.Count);
            Assert.Equal("SEA STAR II", Saved.Rows[0]["Vessel_Name"].ToString().Trim());
        }

        [Fact]
        public void Saving_a_journey_under_a_new_SCN_No_moves_its_row_to_that_key()
        {
            DBLayer_Value DBLayer = Start_Database(Schema);
            JobTrx.JourneySCN Info = Journey("SCN001", "SEA STAR");
            // The key is taken before SCN_No changes, so the later save is told which existing row
            // to replace.
            Appl_TableKey Old_Key = Adapter.Get_TableKey(Info);
            Assert.True(Adapter.SaveRecord_DBAdapter(Old_Key, ref DBLayer, Info));

            Info.SCN_No = "SCN009";
            Assert.True(Adapter.SaveRecord_DBAdapter(Old_Key, ref DBLayer, Info));

            DataTable Saved = Load_Journeys(DBLayer).Tables[ControlTrx.MFT_JourneySCN];
            Assert.Equal(1, Saved.Rows.Count);
            Assert.Equal("SCN009", Saved.Rows[0]["SCN_No"].ToString().Trim());
        }

        [Fact]
        public void A_missing_table_reaches_the_caller_as_an_exception()
        {
            DBLayer_Value DBLayer = Start_Database(null);
            JobTrx.JourneySCN Info = Journey("SCN001", "SEA STAR");

            // With no table present, the failure has to come out as a SqlException rather than a
            // false return value.
            Assert.Throws<SqlException>(() => Adapter.SaveRecord_DBAdapter(Adapter.Get_TableKey(Info), ref DBLayer, Info));
        }
    }
}
