/*
 * Maps rows of a DataSet table to and from Item_DG values, while subclasses supply the column
 * mapping. Fetch_Record resolves a key through Set_TableKey, selects rows and passes the first
 * match, or null, to Update_FieldName. SaveRecord_DBAdapter resolves the same key and asks
 * Check_RecordExist whether to edit or insert. It then fills the row through Save_TableRow and
 * calls Update_DBAdapter.
 */
using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;
using static SolvoRio.ZallaZo.EMS_House.CargoItemTrx;
using SolvoRio.CALVIVIO.BaseClass;
using System;
using System.Data;
using System.Windows.Forms;
namespace SolvoRio.PellaRa.EMS_House
{
    public partial class CargoItem_Trx
    {
        public abstract class Cargo_DG : Record_Adapter
        {
            /// <summary>
            /// Caption of the error box shown by SaveRecord_DBAdapter.
            /// </summary>
            private string Msg_Title = "Item DG Info";
            public abstract void Save_TableRow(DataRow dr, Item_DG _Info);
            public abstract Item_DG Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(Item_DG _Info);

            public Item_DG Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                //Prepare Searching Field Key .....
                _Key = Set_TableKey(_Key);
                // SeekKey is used as a DataTable filter expression, so Set_TableKey must run
                // first. An unknown table name yields a null table and an exception that
                // Fetch_Record does not catch.
                DataRow[] foundrow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow drow;
                if (foundrow.Length != 0)
                {
                    drow = foundrow[0];
                }
                else
                {
                    // With no match Update_FieldName receives null, so each override must handle a
                    // null row.
                    drow = null;
                }
                //Update to structure .....
                return Update_FieldName(drow);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Item_DG _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                // SQL_Table is set before Check_RecordExist and before the table lookups that use
                // it. Since _DBLayer is passed by ref, the caller keeps the new name.
                _DBLayer.SQL_Table = _Key.TableName;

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
                            DataRow drModule = foundrow[0];
                            //Prepare row dataset and reload
                            Save_TableRow(drModule, _Info);
                        }
                        else
                        {
                            // An EDIT verdict with no matching local row falls back to inserting a
                            // new one.
                            DataRow drModule = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            //Prepare row dataset and reload

                            Save_TableRow(drModule, _Info);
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
                    isComplete = false;
                }
                // True only when Update_DBAdapter succeeds; every other path, including a caught
                // exception, returns false.
                return isComplete;
            }
        }
    }
}
