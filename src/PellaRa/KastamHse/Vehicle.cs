/*
 * Persists Vehicle.Field_Name values in one DataSet table and reads them back, with subclasses
 * defining the row mapping. Both public methods first resolve the key through Set_TableKey.
 * Fetch_Record converts the first row matching SeekKey, or null, via Update_FieldName.
 * SaveRecord_DBAdapter assigns SQL_Table on the shared DBLayer_Value, edits or adds a row filled
 * by Save_TableRow as Check_RecordExist directs, and returns whether Update_DBAdapter succeeded.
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
        public abstract partial class Vehicle : Record_Adapter
        {
            /// <summary>
            /// Caption of the error box from SaveRecord_DBAdapter.
            /// </summary>
            private string Msg_Title = "Item Vehicle Info";
            /// <summary>
            /// Fills the given row's columns from the record; it is called for both new and
            /// existing rows.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, Field_Name _Info);
            public abstract Field_Name Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(Field_Name _Info);

            public Field_Name Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                //Prepare Searching Field Key .....
                _Key = Set_TableKey(_Key);
                // Select matches using the DataTable filter syntax, and only the first result is
                // used.
                DataRow[] foundrow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow drow;
                if (foundrow.Length != 0)
                {
                    drow = foundrow[0];
                }
                else
                {
                    // Overrides must accept null here.
                    drow = null;
                }
                //Update to structure .....
                return Update_FieldName(drow);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Field_Name _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                // Set before Check_RecordExist and the table lookups, all of which depend on it.
                // Because _DBLayer is passed by ref, the caller sees the new name too.
                _DBLayer.SQL_Table = _Key.TableName;

                string RecordType = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
                try
                {
                    if (RecordType == "NEW")
                    {
                        //Prepare Row DataSet and Populate the data
                        DataRow drModule = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        Save_TableRow(drModule, _Info);

                        // A new row is filled first and then added, so it enters the table with
                        // its final values.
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
                            // An EDIT without a local match falls back to an insert.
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
                    // Errors in staging or updating are reported in a box and give false.
                    isComplete = false;
                }
                return isComplete;
            }
        }
    }
}
