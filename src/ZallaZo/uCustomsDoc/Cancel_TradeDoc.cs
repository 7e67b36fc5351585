/*
 * Base class for cancellation records. A derived class maps Cancel_TradeDoc.Field_Name to and from
 * a DataRow and supplies its table key, while this class runs the read and the write. Fetch_Record
 * adjusts the key with the inherited Set_TableKey, selects rows by SeekKey and converts the first
 * one, or null, through Update_FieldName. SaveRecord_DBAdapter picks "EDIT" or "NEW" from
 * Check_RecordExist, fills a row through Save_TableRow, then calls Update_DBAdapter with the same
 * _DBLayer. The result is true only when that call succeeds and no exception was thrown.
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
    public abstract class Cancel_TradeDoc : SolvoRio.CALVIVIO.BaseClass.Record_Adapter
    {
        /// <summary>
        /// Caption of the message box shown when saving throws; it is not used anywhere else.
        /// </summary>
        String Msg_Title = "Manifest Cancel";

        /// <summary>
        /// Holds 29 fields, including three dates (Open_Date, Doc_Date and Trx_Date); Trx_Time is
        /// kept as a separate string, not as part of Trx_Date.
        /// </summary>
        public struct Field_Name
        {
            public string BranchID;
            public string Job_No;

            public DateTime Open_Date;

            public string Trx_Type;

            public string CE_JobNo;
            public string Cancel_Type;
            public string Cancel_Remark;

            public string Journey_No;
            public string Journey_Type;
            public string SCN_No;
            public string uC_MFTNo;

            public string Ocean_DocNo;
            public string House_DocNo;

            public DateTime Doc_Date;

            public string Link_GUID;

            public string SA_Name;
            public string SA_uCustomsID;
            public string SA_Code;

            public string Shipment_Mode;

            public DateTime Trx_Date;
            public string Trx_Time;
            public string Send_Code;
            public string Msg_Type;
            public string LT_Name;
            public string LT_ROCNo;
            public string Rec_GUID;

            public string By_UserID;
            public string By_UserName;

            public string CancelFor;

            /// <summary>
            /// Builds a new value with every string set to "" and the three dates set to
            /// Default.DateValue. The receiver is not read, so the result has to be assigned back.
            /// </summary>
            public Field_Name Init_Value()
            {
                return new Field_Name
                {
                    BranchID = "",

                    Job_No = "",
                    CE_JobNo = "",

                    CancelFor = "",

                    Open_Date = SolvoRio.RA_Define.Default.DateValue,
                    Trx_Type = "",

                    Cancel_Type = "",
                    Cancel_Remark = "",

                    Link_GUID = "",
                    Journey_No = "",
                    Journey_Type = "",
                    SCN_No = "",
                    uC_MFTNo = "",

                    Ocean_DocNo = "",
                    House_DocNo = "",

                    Doc_Date = SolvoRio.RA_Define.Default.DateValue,

                    SA_Code = "",
                    SA_Name = "",
                    SA_uCustomsID = "",

                    Shipment_Mode = "",

                    Trx_Date = SolvoRio.RA_Define.Default.DateValue,
                    Trx_Time = "",
                    Send_Code = "",
                    Msg_Type = "",
                    LT_Name = "",
                    LT_ROCNo = "",

                    Rec_GUID = "",

                    By_UserID = "",
                    By_UserName = ""            
                };
            }
        }


        /// <summary>
        /// Writes _Info into dr. SaveRecord_DBAdapter calls it before the row is added for a new
        /// record, and directly on the found row for an existing one.
        /// </summary>
        abstract public void Save_TableRow(System.Data.DataRow dr, Cancel_TradeDoc.Field_Name _Info);

        /// <summary>
        /// Receives null from Fetch_Record when SeekKey matches no row, so that case reaches this
        /// method and not the caller.
        /// </summary>
        abstract public Cancel_TradeDoc.Field_Name Update_FieldName(System.Data.DataRow dr);


        /// <summary>
        /// Declared for derived classes to build a table key from a record; neither method in this
        /// class calls it.
        /// </summary>
        abstract public Library_Resources.Appl_TableKey Get_TableKey(Cancel_TradeDoc.Field_Name _Info);


        /// <summary>
        /// Reads from the DataSet passed in, not from a DBLayer_Value, so the caller decides which
        /// loaded data is searched.
        /// </summary>
        public Field_Name Fetch_Record(Library_Resources.Appl_TableKey _Key, System.Data.DataSet DBDataset)
        {
            System.Data.DataRow dr;

            // Select uses the key returned by Set_TableKey, not the one passed in.
            _Key = Set_TableKey(_Key);

            System.Data.DataRow[] _row;
            _row = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

            if (_row.Length > 0)
                dr = _row[0];
            else
                dr = null;

            return Update_FieldName(dr);
        }


        /// <summary>
        /// _DBLayer is passed by ref, and its SQL_Table is overwritten with the adjusted key's
        /// TableName before anything else reads it.
        /// </summary>
        public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Cancel_TradeDoc.Field_Name _Info)
        {
            bool Result;
            string Save_Type;

            Result = false;

            _Key = Set_TableKey(_Key);

            _DBLayer.SQL_Table = _Key.TableName;

            // Runs before the try, so an exception here is not caught by the handler below.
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
                    // The found row is changed in place. For example, if Check_RecordExist returns
                    // true but zero local rows match, Save_Type is "EDIT" yet a new row is filled
                    // and added, just as in the "NEW" path.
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

                // A false from Update_DBAdapter ends the method with false and no message box; the
                // rows already changed in DBDataset stay as they are.
                if (Update_DBAdapter(_DBLayer) == false)
                {
                    Result = false;
                    return Result;
                }

                Result = true;
            }
            catch (Exception ex)
            {
                // Shows Source and Message on separate lines, then sets the result to false
                // instead of rethrowing.
                System.Windows.Forms.MessageBox.Show(String.Format("{0}\n{1}", ex.Source, ex.Message), Msg_Title);

                Result = false;
            }

            return Result;
        }

    }
}
