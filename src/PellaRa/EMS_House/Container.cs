/*
 * Keeps container records of type JobTrx.Container in step with one table of a DataSet.
 * Fetch_Record and SaveRecord_DBAdapter both first pass the key through Set_TableKey, then filter
 * the table by its SeekKey. Reading turns the first match, or null, into a record via
 * Update_FieldName. Saving either edits that match or adds a new row filled by Save_TableRow, then
 * reports whether Update_DBAdapter succeeded.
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
        /// Inside a class named Container, the plain name refers to this class itself. That is why
        /// the record type is written with its full namespace throughout.
        /// </summary>
        public abstract class Container : Record_Adapter
        {
            private string Msg_Title = "Container Info";
            public abstract void Save_TableRow(DataRow dr, ZallaZo.EMS_Share.JobTrx.Container _Info);
            public abstract ZallaZo.EMS_Share.JobTrx.Container Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(ZallaZo.EMS_Share.JobTrx.Container _Info);

            public ZallaZo.EMS_Share.JobTrx.Container Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                //Prepare Searching Field Key .....
                _Key = Set_TableKey(_Key);
                // A missing table in DBDataset gives a null table and a NullReferenceException
                // here, which propagates to the caller.
                DataRow[] foundrow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow drow;
                if (foundrow.Length != 0)
                {
                    drow = foundrow[0];
                }
                else
                {
                    // No match means a null row reaches Update_FieldName.
                    drow = null;
                }
                //Update to structure .....
                return Update_FieldName(drow);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ZallaZo.EMS_Share.JobTrx.Container _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                // Assigned before Check_RecordExist, which receives the same _DBLayer by ref, and
                // before each Tables lookup keyed on it.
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
                            // Check_RecordExist said EDIT, yet the local table has no matching
                            // row, so a new row is added and saving goes ahead.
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
                    // Any exception inside the try ends here, and the method returns false.
                    isComplete = false;
                }
                return isComplete;
            }
        }
    }
}
