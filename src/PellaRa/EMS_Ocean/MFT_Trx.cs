/*
 * Moves voyage header and rectify records between an in-memory DataSet and SQL Server through
 * classes built on Record_Adapter. The abstract HeaderTrx and RectifyMFT each give one read path
 * and one write path. The read path, Fetch_Record, completes the key, takes the first DataTable
 * row that matches SeekKey and converts it with Update_FieldName. The write path,
 * SaveRecord_DBAdapter, checks whether the record exists, adds or edits the row through
 * Save_TableRow, then commits it with Update_DBAdapter. Journey_TrxLog supplies the parts that are
 * specific to the journey SCN table: column mapping, key and seek strings, SQL text and adapter
 * parameters. Set_MSSQLString and SetSQLParameter_DBAdapter must agree, because the command text
 * refers to the @-names that the parameter set defines.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;
using SolvoRio.ZallaZo.EMS_Ocean;
using SolvoRio.RA_Define;
using SolvoRio.RA_TableName.EMS_Ocean;

namespace SolvoRio.PellaRa.EMS_Ocean
{
    /// <summary>
    /// Serves only as a container for the nested adapter classes, and its constructor does no work.
    /// </summary>
    public class MFT_Trx
    {
        public MFT_Trx() {  }

        #region =====  Header Work  =====
        /// <summary>
        /// Base for adapters of the ZallaZo HeaderTrx record. Subclasses implement the three
        /// abstract members. Both public methods call Set_TableKey before any lookup, because that
        /// call fills in the table name and search text.
        /// </summary>
        public abstract class HeaderTrx : SolvoRio.CALVIVIO.BaseClass.Record_Adapter
        {
            /// <summary>
            /// Caption of the message box shown when a save throws inside its try block.
            /// </summary>
            private string Msg_Title = "Header Info";

            protected HeaderTrx() {  }
            public abstract void Save_TableRow(DataRow dr, SolvoRio.ZallaZo.EMS_Ocean.MFT_Trx.HeaderTrx _Info);
            public abstract SolvoRio.ZallaZo.EMS_Ocean.MFT_Trx.HeaderTrx Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.EMS_Ocean.MFT_Trx.HeaderTrx _Info);

            /// <summary>
            /// Reads only from the DataSet passed in and never queries the database, so the caller
            /// must load the table named by the key first. The Tables indexer returns null for an
            /// unknown name, and the Select call would then throw.
            /// </summary>
            public SolvoRio.ZallaZo.EMS_Ocean.MFT_Trx.HeaderTrx Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                // Set_TableKey turns the key's values into TableName and SeekKey, and the lookup
                // below needs both of them.
                _Key = Set_TableKey(_Key);

                DataRow[] dr_List = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                // When several rows match, only the first is used. When none match, null is passed
                // on and Update_FieldName decides what an empty record looks like;
                // Journey_TrxLog's version returns the InitValue defaults.
                DataRow dr = dr_List.Length != 0 ? dr_List[0] : null;
                
                return Update_FieldName(dr);
            }

            /// <summary>
            /// Returns true only when Update_DBAdapter reports success. Any exception raised inside
            /// the try is shown to the user and becomes false. _DBLayer carries both the DataSet
            /// that is edited and the table name used to write it.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, SolvoRio.ZallaZo.EMS_Ocean.MFT_Trx.HeaderTrx _Info)
            {
                bool _Result = false;

                _Key = Set_TableKey(_Key);
                // The table lookups below and Update_DBAdapter read the table name from _DBLayer,
                // so it has to be set before them.
                _DBLayer.SQL_Table = _Key.TableName;

                // Check_RecordExist runs before the try block, so an exception it raises reaches
                // the caller instead of the message box.
                string _EditMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                {
                    if (_EditMode == "NEW")
                    {
                        DataRow new_row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                        // Save_TableRow fills the detached row before Rows.Add attaches it, so the
                        // row joins the table already holding its values.
                        Save_TableRow(new_row, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(new_row);
                    }
                    else
                    {
                        // EDIT only means the record exists. The row may still be missing from the
                        // loaded DataSet, and in that case the else branch adds it as a new row,
                        // just as NEW does.
                        DataRow[] found_rows = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);

                        if (found_rows.Length != 0)
                        {
                            DataRow edit_row = found_rows[0];
                            Save_TableRow(edit_row, _Info);
                        }
                        else
                        {
                            DataRow new_row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                            Save_TableRow(new_row, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(new_row);
                        }
                    }

                    // Nothing reaches the database until this call; the DataRow work above only
                    // changes the in-memory table.
                    if (Update_DBAdapter(_DBLayer) == false) { _Result = false; }
                    else { _Result = true; }
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(string.Format("{0}\n{1}", Ex.Source, Ex.Message), Msg_Title);
                    _Result = false;
                }
                return _Result;
            }
        }
        #endregion


        //\\ MFT Header //\\======================================================================================
        public class Journey_TrxLog : SolvoRio.PellaRa.EMS_Share.JourneySCN
        {
            /// <summary>
            /// 把结果集的每一栏,指派到结构体以便填入控件.
            /// </summary>
            /// <param name="dr">未处理结果集</param>
            /// <returns>处理完的结构体</returns>
            public override SolvoRio.ZallaZo.EMS_Share.JobTrx.JourneySCN Update_FieldName(DataRow dr)
            {
                SolvoRio.ZallaZo.EMS_Share.JobTrx.JourneySCN _Info = new SolvoRio.ZallaZo.EMS_Share.JobTrx.JourneySCN();
                // InitValue's result has to be assigned back. Its defaults are what the caller
                // receives when dr is null.
                _Info = _Info.InitValue();

                if (dr == null) { return _Info; }
 
                // Trimming removes trailing spaces, such as the padding a fixed-length column
                // adds. For example, "V1" in a 10-character field reads back as "V1" followed by
                // eight spaces.
                _Info.SCN_No = dr["SCN_No"].ToString().Trim();
                _Info.Vessel_ID = dr["Vessel_ID"].ToString().Trim();
                _Info.Vessel_Name = dr["Vessel_Name"].ToString().Trim();
                _Info.Call_Sign = dr["Call_Sign"].ToString().Trim();
                _Info.Voy_No = dr["Voy_No"].ToString().Trim();
                _Info.JourneyNo_Export = dr["JourneyNo_Export"].ToString().Trim();
                _Info.JourneyNo_Import = dr["JourneyNo_Import"].ToString().Trim();
                _Info.Port_Opr = dr["Port_Opr"].ToString().Trim();
                _Info.At_Port = dr["At_Port"].ToString().Trim();
                // Dates go through RA_DBColumn<DateTime>.FormatValue with Default.DateValue as its
                // fallback, not through ToString.
                _Info.ETA_Date = RA_DBColumn<DateTime>.FormatValue(dr["ETA_Date"], Default.DateValue);
                _Info.ETA_Time = dr["ETA_Time"].ToString().Trim();
                _Info.ETD_Date = RA_DBColumn<DateTime>.FormatValue(dr["ETD_Date"], Default.DateValue);
                _Info.ETD_Time = dr["ETD_Time"].ToString().Trim();

                return _Info;
            }
            /// <summary>
            /// 保存前端控件的数值至DataRow
            /// </summary>
            /// <param name="dr">DataRow</param>
            /// <param name="_Info">Control_value</param>
            public override void Save_TableRow(DataRow dr, SolvoRio.ZallaZo.EMS_Share.JobTrx.JourneySCN _Info)
            {
                // Trim on a null string throws NullReferenceException, so every string field of
                // _Info must hold a value, for example one set by InitValue.
                dr["SCN_No"] = _Info.SCN_No.Trim();
                dr["JourneyNo_Import"] = _Info.JourneyNo_Import.Trim();
                dr["JourneyNo_Export"] = _Info.JourneyNo_Export.Trim();
                dr["Vessel_ID"] = _Info.Vessel_ID.Trim();
                dr["Vessel_Name"] = _Info.Vessel_Name.Trim();
                dr["Call_Sign"] = _Info.Call_Sign.Trim();
                dr["Voy_No"] = _Info.Voy_No.Trim();
                dr["Port_Opr"] = _Info.Port_Opr.Trim();
                dr["At_Port"] = _Info.At_Port.Trim();
                // Dates are stored as given. Times are kept as separate trimmed text columns
                // beside them.
                dr["ETA_Date"] = _Info.ETA_Date;
                dr["ETA_Time"] = _Info.ETA_Time.Trim();
                dr["ETD_Date"] = _Info.ETD_Date;
                dr["ETD_Time"] = _Info.ETD_Time.Trim();
            }
            #region Non config Field
            /// <summary>
            /// SQL Command String
            /// </summary>
            /// <param name="DBTableName">Table Name</param>
            public override void Set_MSSQLString(string DBTableName)
            {
                // Only the table name is pasted into the text. Values travel as @-parameters
                // defined in SetSQLParameter_DBAdapter, and the INSERT lists 13 columns with 13
                // matching parameters.
                SQLCmd_String.Insert_SQLString =
                    "INSERT INTO " + DBTableName + " (SCN_No, Vessel_ID, Vessel_Name, Call_Sign, Voy_No, "
                     + "  Port_Opr, At_Port, ETA_Date, ETA_Time, ETD_Date, ETD_Time, "
                     + "  JourneyNo_Import, JourneyNo_Export "
                     + " ) VALUES ( "
                     + " @SCN_No, @Vessel_ID, @Vessel_Name, @Call_Sign, @Voy_No, "
                     + " @Port_Opr , @At_Port, @ETA_Date, @ETA_Time, @ETD_Date, @ETD_Time, "
                     + " @JourneyNo_Import, @JourneyNo_Export"
                     +" ) ";

                // The UPDATE sets all 13 columns, SCN_No included, and finds the row by
                // @Org_SCNNo. An edited SCN_No is therefore written onto the row that was loaded
                // under the old number.
                SQLCmd_String.Update_SQLString =
                      "UPDATE " + DBTableName + " SET SCN_No =@SCN_No, Vessel_ID =@Vessel_ID, Voy_No=@Voy_No, "
                                + " Vessel_Name =@Vessel_Name, Call_Sign =@Call_Sign, Port_Opr=@Port_Opr, "
                                + " At_Port =@At_Port, ETA_Date =@ETA_Date, "
                                + " ETA_Time=@ETA_Time, ETD_Date=@ETD_Date, ETD_Time=@ETD_Time, "
                                + " JourneyNo_Import=@JourneyNo_Import, JourneyNo_Export=@JourneyNo_Export "
                     + " WHERE "
                     + " ( SCN_No = @Org_SCNNo )";

                // Deletes also match on the original SCN_No, so a row whose key was changed before
                // deletion is still found.
                SQLCmd_String.Delete_SQLString = string.Format("DELETE FROM {0} WHERE {1}", DBTableName, " ( SCN_No = @Org_SCNNo )");
            }
            /// <summary>
            /// 建立SQL.Command 參數集
            /// </summary>
            /// <param name="cmd"></param>
            /// <param name="DBConnect"></param>
            public override void SetSQLParameter_DBAdapter(ref System.Data.SqlClient.SqlCommand cmd, DBLayer_Connection DBConnect)
            {
                // Clearing first lets the same command be prepared again without adding a second
                // copy of each parameter.
                cmd.Parameters.Clear();
                cmd.Connection = DBConnect.MSSQLConnection;
                cmd.CommandType = System.Data.CommandType.Text;
                // Add To the SqlParameterCollection
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SCN_No", System.Data.SqlDbType.Char, 35, "SCN_No"));
                // The last argument of each parameter names the DataRow column the adapter reads
                // its value from. Sizes are character lengths, such as 35 here, 10 for Vessel_ID
                // and 5 for At_Port.
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@JourneyNo_Import", System.Data.SqlDbType.Char, 35, "JourneyNo_Import"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@JourneyNo_Export", System.Data.SqlDbType.Char, 35, "JourneyNo_Export"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vessel_ID", System.Data.SqlDbType.Char, 10, "Vessel_ID"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vessel_Name", System.Data.SqlDbType.Char, 35, "Vessel_Name"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Call_Sign", System.Data.SqlDbType.Char, 10, "Call_Sign"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Voy_No", System.Data.SqlDbType.Char, 35, "Voy_No"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Port_Opr", System.Data.SqlDbType.Char, 10, "Port_Opr"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@At_Port", System.Data.SqlDbType.Char, 5, "At_Port"));
                // Size 8 matches the 8-byte storage of a SQL Server datetime value.
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ETA_Date", System.Data.SqlDbType.DateTime, 8, "ETA_Date"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ETA_Time", System.Data.SqlDbType.Char, 10, "ETA_Time"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ETD_Date", System.Data.SqlDbType.DateTime, 8, "ETD_Date"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ETD_Time", System.Data.SqlDbType.Char, 10, "ETD_Time"));
                // This parameter reads the original value of SCN_No, as loaded, not the one being
                // written. It is used only by the WHERE clauses.
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Org_SCNNo", System.Data.SqlDbType.Char, 35, "SCN_No")).SourceVersion = DataRowVersion.Original;
            }
            /// <summary>
            /// 建立 TABLE KEY
            /// </summary>
            /// <param name="_Key"></param>
            /// <returns></returns>
            public override Appl_TableKey Set_TableKey(Appl_TableKey _Key)
            {
                // Set_KeyValue is applied first and its result is kept. The lines below then
                // overwrite the table name and the search strings using SCN_No.
                _Key = _Key.Set_KeyValue(_Key);

                _Key.TableName = ControlTrx.MFT_JourneySCN;  // 主Table
                // Single quotes are doubled so the value stays inside the literal: an SCN_No of
                // AB'1 becomes " SCN_No = 'AB''1' ". A null SCN_No becomes empty and matches
                // SCN_No = ''. The same text serves both DataTable.Select and the SQL below, and
                // both treat two quotes as one.
                _Key.SeekKey = string.Format(" SCN_No = '{0}' ", (_Key.SCN_No ?? string.Empty).Replace("'", "''"));  // 当前Record Key Values
                // SeekSQL counts matching rows in the database, while Select_Records loads every
                // column of them.
                _Key.SeekSQL = "Select Count(SCN_No) from " + _Key.TableName + " where " + _Key.SeekKey;
                _Key.Select_Records = string.Format(" Select * from {0}  where " + _Key.SeekKey, _Key.TableName);

                return _Key;
            }
            /// <summary>
            /// 建立 TABLE KEY
            /// </summary>
            /// <param name="_Info"></param>
            /// <returns></returns>
            public override Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.EMS_Share.JobTrx.JourneySCN _Info)
            {
                // Starts from an Init_Value key, so fields other than SCN_No keep their defaults.
                Appl_TableKey _Key = new Appl_TableKey();
                _Key = _Key.Init_Value();
                // SCN_No is trimmed so it compares equal to the trimmed value that Save_TableRow
                // stores. A null SCN_No throws here.
                _Key.SCN_No = _Info.SCN_No.Trim();
                _Key = Set_TableKey(_Key);
                return _Key;
            }
            #endregion
        }
        //\\ ======================================================================================//\\

        #region Cargo Rectify
        public abstract class RectifyMFT : SolvoRio.CALVIVIO.BaseClass.Record_Adapter
        {
            /// <summary>
            /// Uses the same caption as HeaderTrx, so save errors from both adapters show the same
            /// title.
            /// </summary>
            private string Msg_Title = "Header Info";

            protected RectifyMFT() {  }
            public abstract void Save_TableRow(DataRow dr, SolvoRio.ZallaZo.EMS_Ocean.MFT_Trx.RectifyTrx _Info);
            public abstract SolvoRio.ZallaZo.EMS_Ocean.MFT_Trx.RectifyTrx Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.EMS_Ocean.MFT_Trx.RectifyTrx _Info);

            /// <summary>
            /// Same read path as HeaderTrx.Fetch_Record, typed for ZallaZo RectifyTrx records:
            /// complete the key, take the first matching row or null, then convert it with
            /// Update_FieldName.
            /// </summary>
            public SolvoRio.ZallaZo.EMS_Ocean.MFT_Trx.RectifyTrx Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] dr_List = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = dr_List.Length != 0 ? dr_List[0] : null;

                return Update_FieldName(dr);
            }

            /// <summary>
            /// Same save sequence as HeaderTrx.SaveRecord_DBAdapter: existence check, insert or
            /// edit of the in-memory row, then Update_DBAdapter. Exceptions inside the try are
            /// shown and returned as false.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, SolvoRio.ZallaZo.EMS_Ocean.MFT_Trx.RectifyTrx _Info)
            {
                bool _Result = false;

                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;

                // The key must already be completed by Set_TableKey, because Check_RecordExist
                // receives it with the filled search strings.
                string _EditMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                {
                    if (_EditMode == "NEW")
                    {
                        DataRow new_row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                        Save_TableRow(new_row, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(new_row);
                    }
                    else
                    {
                        // A record found by Check_RecordExist that is not in the loaded table is
                        // added as a new row below.
                        DataRow[] found_rows = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);

                        if (found_rows.Length != 0)
                        {
                            DataRow edit_row = found_rows[0];
                            Save_TableRow(edit_row, _Info);
                        }
                        else
                        {
                            DataRow new_row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                            Save_TableRow(new_row, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(new_row);
                        }
                    }

                    // Only this call sends the added or edited row to the database.
                    if (Update_DBAdapter(_DBLayer) == false) { _Result = false; }
                    else { _Result = true; }
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(string.Format("{0}\n{1}", Ex.Source, Ex.Message), Msg_Title);
                    _Result = false;
                }
                return _Result;
            }
        }
        #endregion
    }
}
