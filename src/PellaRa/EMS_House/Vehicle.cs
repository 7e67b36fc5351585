/*
 * Connects JobTrx.Vehicle records with rows of one DataSet table through three abstract mappings
 * that subclasses implement. Each public method starts by resolving the key with Set_TableKey.
 * Fetch_Record filters the named table by SeekKey and converts the first hit. SaveRecord_DBAdapter
 * sets the table name on the shared DBLayer_Value, adds or edits one row, and returns whether
 * Update_DBAdapter succeeded, with exceptions from that stage shown in a message box.
 */
using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;
using static SolvoRio.ZallaZo.EMS_Share.JobTrx;
using SolvoRio.CALVIVIO.BaseClass;
using System;
using System.Data;
using System.Windows.Forms;
namespace SolvoRio.PellaRa.EMS_House
{
    public partial class CargoItem_Trx
    {
        /// <summary>
        /// The nested class shares its simple name with JobTrx.Vehicle. The record type is spelled
        /// out in full so it does not resolve to this class.
        /// </summary>
        public abstract class Vehicle : Record_Adapter
        {
            /// <summary>
            /// Caption used when SaveRecord_DBAdapter shows an error.
            /// </summary>
            private string Msg_Title = "Item Vehicle Info";
            public abstract void Save_TableRow(DataRow dr, ZallaZo.EMS_Share.JobTrx.Vehicle _Info);
            public abstract ZallaZo.EMS_Share.JobTrx.Vehicle Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(ZallaZo.EMS_Share.JobTrx.Vehicle _Info);

            public ZallaZo.EMS_Share.JobTrx.Vehicle Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                //Prepare Searching Field Key .....
                _Key = Set_TableKey(_Key);
                DataRow[] foundrow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow drow;
                if (foundrow.Length != 0)
                {
                    drow = foundrow[0];
                }
                else
                {
                    // No row was found, so Update_FieldName is handed null.
                    drow = null;
                }
                //Update to structure .....
                return Update_FieldName(drow);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ZallaZo.EMS_Share.JobTrx.Vehicle _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;

                // Check_RecordExist receives the resolved key and the _DBLayer carrying SQL_Table,
                // so those two steps come first.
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
                        // Only the first of several matching rows is updated.
                        if (foundrow.Length != 0)
                        {
                            DataRow drModule = foundrow[0];
                            //Prepare row dataset and reload
                            Save_TableRow(drModule, _Info);
                        }
                        else
                        {
                            DataRow drModule = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            //Prepare row dataset and reload

                            Save_TableRow(drModule, _Info);
                            // This inserts when the local table lacks the row, even though the
                            // record was judged to exist.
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

                    // An exception from Save_TableRow, Rows.Add or Update_DBAdapter lands here.
                    // Its source and message are shown on two lines.
                    MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message),
                        Msg_Title);
                    isComplete = false;
                }
                return isComplete;
            }
        }
    }
}
