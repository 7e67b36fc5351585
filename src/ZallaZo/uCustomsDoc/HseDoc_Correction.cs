/*
 * Base class for house document correction records, which share the same load and save steps. A
 * derived class supplies the DataRow mapping for Field_Name and a key builder. Fetch_Record runs
 * the key through Set_TableKey, selects rows by SeekKey and hands the first one, or null, to
 * Update_FieldName. SaveRecord_DBAdapter fills either an existing local row or a new one through
 * Save_TableRow, then calls Update_DBAdapter and returns whether it succeeded.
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
    public abstract class HseDoc_Correction : SolvoRio.CALVIVIO.BaseClass.Record_Adapter
    {
        /// <summary>
        /// Caption of the error box shown by SaveRecord_DBAdapter.
        /// </summary>
        String Msg_Title = "Correction Doc";

        /// <summary>
        /// Nine string fields with no dates, so Init_Value needs no date default.
        /// </summary>
        public struct Field_Name
        {
            public string BranchID;

            public string Hse_JobNo;

            public string Ocean_DocNo;
            public string House_DocNo;

            public string Hse_GUID;
            public string Shipment_Mode;

            public string Trx_Type;

            public string Trx_GUID;
            public string Trx_JobNo;

            /// <summary>
            /// Returns a new value with all nine strings set to ""; assign the result, because the
            /// receiver is left unchanged.
            /// </summary>
            public Field_Name Init_Value()
            {
                return new Field_Name
                {
                    BranchID = "",

                    Hse_JobNo = "",

                    Ocean_DocNo = "",
                    House_DocNo = "",

                    Hse_GUID = "",
                    Shipment_Mode = "",

                    Trx_Type = "",

                    Trx_GUID = "",
                    Trx_JobNo = ""
                };
            }
        }

        /// <summary>
        /// Called on either a new row or the first row matching SeekKey, so it has to work in both
        /// cases.
        /// </summary>
        abstract public void Save_TableRow(System.Data.DataRow dr, HseDoc_Correction.Field_Name _Info);

        /// <summary>
        /// Gets null when Fetch_Record finds no matching row.
        /// </summary>
        abstract public HseDoc_Correction.Field_Name Update_FieldName(System.Data.DataRow dr);


        abstract public Library_Resources.Appl_TableKey Get_TableKey(HseDoc_Correction.Field_Name _Info);


        /// <summary>
        /// If SeekKey matches more than one row, only the first is passed on.
        /// </summary>
        public Field_Name Fetch_Record(Library_Resources.Appl_TableKey _Key, System.Data.DataSet DBDataset)
        {
            System.Data.DataRow dr;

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
        /// Returns true only when Update_DBAdapter succeeds. Exceptions thrown inside the try are
        /// reported in a message box and returned as false, while Set_TableKey and
        /// Check_RecordExist run before the try.
        /// </summary>
        public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref DBLayer_Value _DBLayer, HseDoc_Correction.Field_Name _Info)
        {
            bool Result;
            string Save_Type;

            Result = false;

            _Key = Set_TableKey(_Key);

            _DBLayer.SQL_Table = _Key.TableName;

            // "EDIT" comes from Check_RecordExist, which receives _DBLayer after SQL_Table has
            // been set.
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
                    // If no local row matches despite "EDIT", a new row is added instead.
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

                // A false result here returns at once, with no message box.
                if (Update_DBAdapter(_DBLayer) == false)
                {
                    Result = false;
                    return Result;
                }

                Result = true;
            }
            catch (Exception ex)
            {
                // Turns any caught exception into false after showing its Source and Message.
                System.Windows.Forms.MessageBox.Show(String.Format("{0}\n{1}", ex.Source, ex.Message), Msg_Title);

                Result = false;
            }

            return Result;
        }

    }
}
