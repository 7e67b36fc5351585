/*
 * Translates between HouseDoc_Trx.Cargo_Item records and rows of a DataSet table, with the row
 * layout left to subclasses. Fetch_Record looks the record up by the filter from Set_TableKey and
 * hands the first match, or null, to Update_FieldName. SaveRecord_DBAdapter stamps the table name
 * on the DBLayer_Value and picks insert or update using Check_RecordExist. It has Save_TableRow
 * fill the row and ends with Update_DBAdapter, whose success it returns.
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
        /// <summary>
        /// Abstract; a concrete subclass supplies Save_TableRow, Update_FieldName and Get_TableKey.
        /// </summary>
        public abstract class CargoItem : Record_Adapter
        {
            private string Msg_Title = "Item Header Info";
            public abstract void Save_TableRow(DataRow dr, ZallaZo.EMS_House.HouseDoc_Trx.Cargo_Item _Info);
            public abstract ZallaZo.EMS_House.HouseDoc_Trx.Cargo_Item Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(ZallaZo.EMS_House.HouseDoc_Trx.Cargo_Item _Info);

            public ZallaZo.EMS_House.HouseDoc_Trx.Cargo_Item Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                //Prepare Searching Field Key .....
                _Key = Set_TableKey(_Key);
                // DBDataset must already contain the table named by the resolved key. Otherwise
                // the lookup fails with an exception that is not caught here.
                DataRow[] foundrow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow drow;
                if (foundrow.Length != 0)
                {
                    drow = foundrow[0];
                }
                else
                {
                    // Update_FieldName must handle null here.
                    drow = null;
                }
                //Update to structure .....
                return Update_FieldName(drow);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer,
                ZallaZo.EMS_House.HouseDoc_Trx.Cargo_Item _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                // _DBLayer is a ref parameter, so the caller's value carries this table name
                // afterwards.
                _DBLayer.SQL_Table = _Key.TableName;

                string RecordType = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
                try
                {
                    if (RecordType == "NEW")
                    {
                        //Prepare Row DataSet and Populate the data
                        DataRow drModule = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        Save_TableRow(drModule, _Info);

                        // The row is added only after Save_TableRow has filled it, so table
                        // constraints are checked against its final values.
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
                            // Handles an EDIT whose row is absent from the local table by
                            // inserting it as new.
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
                    // Errors are shown to the user rather than rethrown, so callers see only
                    // false.
                    isComplete = false;
                }
                return isComplete;
            }
        }
    }
}
