/*
 * Tests Journey_TrxLog's in-memory logic without a database. Fetch_Record reads rows from a
 * hand-built DataSet, and Set_TableKey builds the key and SQL text for a table lookup.
 * Loaded_Journeys supplies two rows set up for the edge cases: one with a null ETD_Date and one
 * whose Vessel_Name has trailing spaces.
 */
using System;
using System.Data;

using SolvoRio.Library_Resources;
using SolvoRio.PellaRa.EMS_Ocean;
using SolvoRio.RA_Define;
using SolvoRio.RA_TableName.EMS_Ocean;
using SolvoRio.ZallaZo.EMS_Share;
using Xunit;

namespace SolvoRio.Tests
{
    public class JourneyTrxLogTests
    {
        static Appl_TableKey Key(string SCN_No)
        {
            Appl_TableKey _Key = new Appl_TableKey().Init_Value();
            _Key.SCN_No = SCN_No;
            return _Key;
        }

        /// <summary>
        /// The table takes the name ControlTrx.MFT_JourneySCN because Fetch_Record looks the table
        /// up by that name. Row values are given in column order: eleven strings, then ETA_Date and
        /// ETD_Date.
        /// </summary>
        static DataSet Loaded_Journeys()
        {
            DataTable dt = new DataTable(ControlTrx.MFT_JourneySCN);
            foreach (string name in new[] { "SCN_No", "Vessel_ID", "Vessel_Name", "Call_Sign", "Voy_No", "Port_Opr", "At_Port",
                                             "ETA_Time", "ETD_Time", "JourneyNo_Import", "JourneyNo_Export" })
            {
                dt.Columns.Add(name, typeof(string));
            }
            dt.Columns.Add("ETA_Date", typeof(DateTime));
            dt.Columns.Add("ETD_Date", typeof(DateTime));
            dt.Rows.Add("SCN001", "V1", "Sea Star", "9VAB", "V001", "PKL", "MYPKG", "0800", "1800", "JI1", "JE1",
                        new DateTime(2026, 3, 1), DBNull.Value);
            // The trailing spaces in "Ocean Moon  " are there so the test can check that
            // Fetch_Record trims them.
            dt.Rows.Add("SCN002", "V2", "Ocean Moon  ", "9VCD", "V002", "PGU", "MYPGU", "0900", "2000", "JI2", "JE2",
                        new DateTime(2026, 4, 2), new DateTime(2026, 4, 5));
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;
        }

        [Fact]
        public void Fetch_Record_returns_the_row_of_the_key()
        {
            JobTrx.JourneySCN info = new MFT_Trx.Journey_TrxLog().Fetch_Record(Key("SCN002"), Loaded_Journeys());

            Assert.Equal("SCN002", info.SCN_No);
            // The stored value is "Ocean Moon  ", so this passes only if Fetch_Record trims the
            // string.
            Assert.Equal("Ocean Moon", info.Vessel_Name);
            Assert.Equal("MYPGU", info.At_Port);
            Assert.Equal(new DateTime(2026, 4, 2), info.ETA_Date);
            Assert.Equal(new DateTime(2026, 4, 5), info.ETD_Date);
        }

        [Fact]
        public void Fetch_Record_takes_a_null_date_as_the_default_date()
        {
            JobTrx.JourneySCN info = new MFT_Trx.Journey_TrxLog().Fetch_Record(Key("SCN001"), Loaded_Journeys());

            Assert.Equal(new DateTime(2026, 3, 1), info.ETA_Date);
            // SCN001 stores DBNull for ETD_Date, and Fetch_Record maps that to Default.DateValue
            // instead of throwing.
            Assert.Equal(Default.DateValue, info.ETD_Date);
        }

        [Fact]
        public void Fetch_Record_of_an_unknown_key_gives_the_blank_record()
        {
            JobTrx.JourneySCN info = new MFT_Trx.Journey_TrxLog().Fetch_Record(Key("NONE"), Loaded_Journeys());

            // An unknown key yields a record equal to InitValue, not null.
            Assert.Equal(new JobTrx.JourneySCN().InitValue(), info);
        }

        [Fact]
        public void Set_TableKey_doubles_quotes_and_takes_a_null_SCN_No_as_empty()
        {
            MFT_Trx.Journey_TrxLog adapter = new MFT_Trx.Journey_TrxLog();

            Appl_TableKey quoted = adapter.Set_TableKey(Key("O'B"));
            Assert.Equal(ControlTrx.MFT_JourneySCN, quoted.TableName);
            // The single quote in O'B is doubled to O''B, so the value stays one SQL string
            // literal inside SeekKey and SeekSQL.
            Assert.Equal(" SCN_No = 'O''B' ", quoted.SeekKey);
            Assert.Equal("Select Count(SCN_No) from MFT_JourneySCN where  SCN_No = 'O''B' ", quoted.SeekSQL);

            // A key built without Init_Value leaves SCN_No null, and Set_TableKey writes it as an
            // empty literal.
            Appl_TableKey empty = adapter.Set_TableKey(new Appl_TableKey());
            Assert.Equal(" SCN_No = '' ", empty.SeekKey);
        }
    }
}
