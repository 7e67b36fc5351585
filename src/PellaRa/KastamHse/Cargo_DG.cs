/*
 * Moves Cargo_DG.Field_Name values between code and one DataSet table. Both public methods resolve
 * the key with Set_TableKey before use. Fetch_Record filters on SeekKey and passes the first row,
 * or null, to Update_FieldName. SaveRecord_DBAdapter sets SQL_Table, decides between a new and an
 * existing row via Check_RecordExist, fills it with Save_TableRow and returns whether
 * Update_DBAdapter succeeded.
 */
using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;
using System;
using System.Data;
using System.Windows.Forms;
using SolvoRio.CALVIVIO.BaseClass;

namespace SolvoRio.PellaRa.KastamHse
{
    public partial class Hse_TrxRecord
    {
        public abstract partial class Cargo_DG : Record_Adapter
        {
            private string Msg_Title = "Item DG Info";
            /// <summary>
            /// Field_Name is passed by value, so Save_TableRow works on a copy and cannot change
            /// the caller's record.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, Field_Name _Info);
            /// <summary>
            /// Must accept a null row, which Fetch_Record passes when nothing matches.
            /// </summary>
            public abstract Field_Name Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(Field_Name _Info);

            public Field_Name Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                //Prepare Searching Field Key .....
                _Key = Set_TableKey(_Key);
                // The filter uses DataTable.Select syntax. A malformed SeekKey throws here,
                // outside any catch.
                DataRow[] foundrow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow drow;
                if (foundrow.Length != 0)
                {
                    drow = foundrow[0];
                }
                else
                {
                    drow = null;
                }
                //Update to structure .....
                return Update_FieldName(drow);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Field_Name _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;

                // Not in the try: exceptions from Set_TableKey or Check_RecordExist propagate to
                // the caller.
                string RecordType = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
                try
                {
                    if (RecordType == "NEW")
                    {
                        //Prepare Row DataSet and Populate the data
                        DataRow drModule = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        Save_TableRow(drModule, _Info);

                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(drModule);
                    }
                    else
                    {
                        // Retrieve Exist Dataset
                        DataRow[] foundrow = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                        if (foundrow.Length != 0)
                        {
                            // The first matching row is edited in place, so no Rows.Add is needed.
                            DataRow drModule = foundrow[0];
                            //Prepare row dataset and reload
                            Save_TableRow(drModule, _Info);
                        }
                        else
                        {
                            DataRow drModule = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            //Prepare row dataset and reload

                            Save_TableRow(drModule, _Info);
                            // Reached when an EDIT finds no local row; a new one is added.
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(drModule);
                        }
                    }
                    //Save to Dataset
                    if (!Update_DBAdapter(_DBLayer))
                    {
                        isComplete = false;
                    }
                    else
                    {
                        isComplete = true;
                    }

                }
                catch (Exception ex)
                {

                    MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message),
                        Msg_Title);
                    // Any failure inside the try is shown in a box titled Msg_Title and turns the
                    // result false.
                    isComplete = false;
                }
                return isComplete;
            }
        }
    }
}
