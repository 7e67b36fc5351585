/*
 * Builds two journey records in memory, saves them and then a changed copy of the first through
 * one Journey_TrxLog adapter, and reads the table back to print them. One DBLayer_Value, passed by
 * ref to every save, carries the connection from the command line and the DataSet that the saves
 * share. The read-back fills its own DataSet straight from the table, so the printed values come
 * from the database and not from that shared DataSet.
 */
using System;
using System.Data;

using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;
using SolvoRio.PellaRa.EMS_Ocean;
using SolvoRio.RA_TableName.EMS_Ocean;
using SolvoRio.ZallaZo.EMS_Share;

namespace SolvoRio.Example
{
    /// <summary>
    /// Saves two journey records, saves one again with a new vessel name, then reads both back.
    /// Usage: Example.exe CONNECTION_STRING
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            MFT_Trx.Journey_TrxLog Adapter = new MFT_Trx.Journey_TrxLog();
            DBLayer_Value DBLayer = new DBLayer_Value();
            // With no argument, args[0] throws IndexOutOfRangeException before any save runs.
            DBLayer.DBConnect = new DBLayer_Connection(args[0]);
            DBLayer.DBDataset = new DataSet();

            JobTrx.JourneySCN First = Journey("SCN2026001", "SEA STAR", new DateTime(2026, 12, 20));
            JobTrx.JourneySCN Second = Journey("SCN2026002", "OCEAN MOON", new DateTime(2026, 12, 22));
            // The single & runs the second save even when the first returns false.
            bool Saved = Adapter.SaveRecord_DBAdapter(Adapter.Get_TableKey(First), ref DBLayer, First)
                       & Adapter.SaveRecord_DBAdapter(Adapter.Get_TableKey(Second), ref DBLayer, Second);

            First.Vessel_Name = "SEA STAR II";
            // The &= also always runs this third save, and Saved stays true only if all three
            // saves returned true.
            Saved &= Adapter.SaveRecord_DBAdapter(Adapter.Get_TableKey(First), ref DBLayer, First);
            Console.WriteLine("saved: {0}", Saved);

            DataSet Loaded = new DataSet();
            // Fill opens the connection itself when it is closed and closes it again afterwards.
            new System.Data.SqlClient.SqlDataAdapter("Select * from " + ControlTrx.MFT_JourneySCN, DBLayer.DBConnect.MSSQLConnection)
                .Fill(Loaded, ControlTrx.MFT_JourneySCN);
            Console.WriteLine("rows in {0}: {1}", ControlTrx.MFT_JourneySCN, Loaded.Tables[ControlTrx.MFT_JourneySCN].Rows.Count);

            foreach (string SCN_No in new[] { "SCN2026001", "SCN2026002" })
            {
                Appl_TableKey Key = new Appl_TableKey().Init_Value();
                Key.SCN_No = SCN_No;
                JobTrx.JourneySCN Info = Adapter.Fetch_Record(Key, Loaded);
                Console.WriteLine("{0}: {1} ({2}) voyage {3}, ETA {4:yyyy-MM-dd} {5} at {6}",
                                  Info.SCN_No, Info.Vessel_Name, Info.Call_Sign, Info.Voy_No, Info.ETA_Date, Info.ETA_Time, Info.At_Port);
            }
            return Saved ? 0 : 1;
        }

        private static JobTrx.JourneySCN Journey(string SCN_No, string Vessel_Name, DateTime ETA_Date)
        {
            JobTrx.JourneySCN Info = new JobTrx.JourneySCN().InitValue();
            Info.SCN_No = SCN_No;
            // Worked for "SCN2026001": Substring(7) is "001", so Vessel_ID is "V001", Call_Sign is
            // "9V01" from Substring(8) "01", and Voy_No is "0001W". An SCN_No shorter than 8
            // characters makes Substring throw ArgumentOutOfRangeException.
            Info.Vessel_ID = "V" + SCN_No.Substring(7);
            Info.Vessel_Name = Vessel_Name;
            Info.Call_Sign = "9V" + SCN_No.Substring(8);
            Info.Voy_No = "0" + SCN_No.Substring(7) + "W";
            Info.Port_Opr = "PKL";
            Info.At_Port = "MYPKG";
            Info.ETA_Date = ETA_Date;
            Info.ETA_Time = "0800";
            Info.ETD_Date = ETA_Date.AddDays(2);
            Info.ETD_Time = "1800";
            return Info;
        }
    }
}
