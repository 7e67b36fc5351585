/*
 * Reads and saves Container.Field_Name values against one table in a DataSet. Set_TableKey
 * resolves the incoming key first in both public methods. Fetch_Record takes the first row
 * matching SeekKey, or null, and converts it with Update_FieldName. SaveRecord_DBAdapter records
 * the table name in _DBLayer, chooses insert or edit through Check_RecordExist, fills a row via
 * Save_TableRow and returns whether Update_DBAdapter succeeded.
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
        public abstract partial class Container : Record_Adapter
        {
            /// <summary>
            /// Title of the message box shown when a save throws.
            /// </summary>
            private string Msg_Title = "Container Info";
            public abstract void Save_TableRow(DataRow dr, Field_Name _Info);
            public abstract Field_Name Update_FieldName(DataRow dr);
            /// <summary>
            /// Turns a Field_Name into the Appl_TableKey that Fetch_Record and SaveRecord_DBAdapter
            /// expect.
            /// </summary>
            public abstract Appl_TableKey Get_TableKey(Field_Name _Info);

            public Field_Name Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                //Prepare Searching Field Key .....
                _Key = Set_TableKey(_Key);
                // Throws an uncaught NullReferenceException if DBDataset has no table under the
                // resolved name.
                DataRow[] foundrow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow drow;
                if (foundrow.Length != 0)
                {
                    drow = foundrow[0];
                }
                else
                {
                    // A null row goes to Update_FieldName when no row matches.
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

                // The decision uses only Check_RecordExist; the local table is searched again
                // below in the EDIT branch.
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
                            // An EDIT with no local match still saves, by inserting.
                            DataRow drModule = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            //Prepare row dataset and reload

                            Save_TableRow(drModule, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(drModule);
                        }
                    }
                    //Save to Dataset
                    if (!Update_DBAdapter(_DBLayer))
                    {
                        // A false from Update_DBAdapter is passed straight back, and no message is
                        // shown for it.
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
                // True only if the update succeeded without an exception.
                return isComplete;
            }
        }
    }
}
