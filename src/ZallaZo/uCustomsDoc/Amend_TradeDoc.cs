/*
 * Base class for document amendment records. A derived class supplies how Field_Name maps to and
 * from a DataRow and which table key applies; this class does the lookup and the save through
 * helpers inherited from Record_Adapter. Fetch_Record filters a DataSet table by the key's SeekKey
 * and passes the first match, or null, to Update_FieldName. SaveRecord_DBAdapter asks
 * Check_RecordExist whether the record exists, writes _Info into either the matching local row or
 * a new row, then calls Update_DBAdapter and reports success as a bool. Both methods first pass
 * the key through Set_TableKey.
 */
using System;
using System.Linq;


using System.Windows.Forms;

using System.Data.OleDb;
using System.Data;

using SolvoRio.Library.DBLayer;
using SolvoRio.RA_Define;

namespace SolvoRio.ZallaZo.uCustomsDoc
{
    public abstract class Amend_TradeDoc : SolvoRio.CALVIVIO.BaseClass.Record_Adapter
    {
        /// <summary>
        /// Used only as the caption of the error message box in SaveRecord_DBAdapter.
        /// </summary>
        String Msg_Title = "Amend. Doc";

        public struct Field_Name
        {
            public string BranchID;

            public string Job_No;
            public string CE_JobNo;

            public string Trx_Type;

            public string Ocean_DocNo;
            public string House_DocNo;
            public DateTime Open_Date;

            public string Amend_Type;
            public string Amend_Remark;
            public string Amend_For;

            public string Amend_GUID;
            public string Link_GUID;

            public string By_UserID;
            public string By_UserName;
            public DateTime Trx_Date;
            public string Trx_Time;

            /// <summary>
            /// Returns a new value with all 16 fields set: strings to "" and both dates to
            /// Default.DateValue. It ignores the receiver, so use x = x.Init_Value().
            /// </summary>
            public Field_Name Init_Value()
            {
                return new Field_Name
                {
                    BranchID = "",

                    Job_No = "",
                    CE_JobNo = "",

                    Trx_Type = "",

                    Ocean_DocNo = "",
                    House_DocNo = "",
                    Open_Date = SolvoRio.RA_Define.Default.DateValue,

                    Amend_Type = "",
                    Amend_Remark = "",
                    Amend_For = "",

                    Amend_GUID = "",
                    Link_GUID = "",

                    Trx_Date = SolvoRio.RA_Define.Default.DateValue,
                    Trx_Time = "",
                    By_UserID = "",
                    By_UserName = ""
                };
            }
        }

        /// <summary>
        /// Called both for a fresh NewRow and for an existing row, so any column the override does
        /// not write keeps its default or its earlier value.
        /// </summary>
        abstract public void Save_TableRow(System.Data.DataRow dr, Amend_TradeDoc.Field_Name _Info);

        /// <summary>
        /// Fetch_Record passes null here when no row matches the key.
        /// </summary>
        abstract public Amend_TradeDoc.Field_Name Update_FieldName(System.Data.DataRow dr);

        abstract public Library_Resources.Appl_TableKey Get_TableKey(Amend_TradeDoc.Field_Name _Info);

        /// <summary>
        /// Only the first matching row is read; if SeekKey matches several rows, the rest are
        /// ignored. DBDataset must hold a table with the adjusted key's TableName, otherwise the
        /// Tables indexer yields null and Select throws.
        /// </summary>
        public Field_Name Fetch_Record(Library_Resources.Appl_TableKey _Key, System.Data.DataSet DBDataset)
        {
            System.Data.DataRow dr;

            // The lookup uses the key returned by Set_TableKey, not the caller's value as it was
            // passed in.
            _Key = Set_TableKey(_Key);

            System.Data.DataRow[] _row;
            _row = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

            if (_row.Length > 0)
                dr = _row[0];
            else
                dr = null;


            return Update_FieldName(dr);
        }


        public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Amend_TradeDoc.Field_Name _Info)
        {
            bool Result;
            string Save_Type;

            Result = false;

            _Key = Set_TableKey(_Key);

            // This is set before Check_RecordExist and Update_DBAdapter receive _DBLayer, and
            // every table access below goes through this name.
            _DBLayer.SQL_Table = _Key.TableName;

            // Check_RecordExist runs outside the try, so any exception it throws reaches the
            // caller instead of the message box.
            Save_Type = Check_RecordExist(_Key, ref _DBLayer) == true ? "EDIT" : "NEW";

            try
            {
                if (Save_Type == "NEW")
                {
                    System.Data.DataRow newrow = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                    Save_TableRow(newrow, _Info);

                    _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(newrow);
                }
                else  
                {
                    // Check_RecordExist and the local rows can disagree. If it reports a record
                    // but the DataSet holds no row matching SeekKey, the else branch below adds a
                    // new row.
                    DataRow[] found_rows = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);

                    if (found_rows.Length > 0)
                    {
                        System.Data.DataRow old_row = found_rows[0];
                        Save_TableRow(old_row, _Info);
                    }
                    else
                    {
                        System.Data.DataRow newrow = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                        Save_TableRow(newrow, _Info);

                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(newrow);
                    }
                }

                // When Update_DBAdapter returns false, the method returns false without showing a
                // message here.
                if (Update_DBAdapter(_DBLayer) == false)
                {
                    Result = false;
                    return Result;
                }

                Result = true;
            }
            catch (Exception ex)
            {
                // Any exception from Save_TableRow, Rows.Add or Update_DBAdapter is shown with its
                // Source and Message under Msg_Title and becomes a false result.
                System.Windows.Forms.MessageBox.Show(String.Format("{0}\n{1}", ex.Source, ex.Message), Msg_Title);

                Result = false;
            }

            return Result;
        }

    }
}
