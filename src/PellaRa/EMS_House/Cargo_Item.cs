/*
 * Reads and writes ItemCargo values through one table of a DataSet, with subclasses defining how
 * fields map to columns and how a key is built. Lookups turn the caller's key into a table name
 * and filter via Set_TableKey, then select matching rows, and only the first match is used. Saving
 * decides between insert and update from Check_RecordExist and stages the row in the DataSet. It
 * finishes with Update_DBAdapter, whose result becomes the return value.
 */
using SolvoRio.Library;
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
        /// <summary>
        /// Abstract: an instance comes only from a subclass that implements the three mappings
        /// below.
        /// </summary>
        public abstract class Cargo_Item : Record_Adapter
        {
            private string Msg_Title = "Item Header Info";
            public abstract void Save_TableRow(DataRow dr, ItemCargo _Info);
            public abstract ItemCargo Update_FieldName(DataRow dr);
            /// <summary>
            /// Builds an Appl_TableKey from a record, the key type both concrete methods take.
            /// </summary>
            public abstract Appl_TableKey Get_TableKey(ItemCargo _Info);

            public ItemCargo Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                //Prepare Searching Field Key .....
                _Key = Set_TableKey(_Key);
                DataRow[] foundrow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow drow;
                if (foundrow.Length != 0)
                {
                    // If several rows match the filter, the rest are ignored.
                    drow = foundrow[0];
                }
                else
                {
                    drow = null;
                }
                //Update to structure .....
                return Update_FieldName(drow);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ItemCargo _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;

                // Runs outside the try, so exceptions from Set_TableKey or Check_RecordExist reach
                // the caller instead of the message box.
                string RecordType = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
                try
                {
                    if (RecordType == "NEW")
                    {
                        //Prepare Row DataSet and Populate the data
                        DataRow drModule = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        Save_TableRow(drModule, _Info);

                        // The row is filled before Rows.Add. A duplicate primary key there throws
                        // ConstraintException, which the catch reports.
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

                    // The box shows the exception source, a line break, then its message, under
                    // Msg_Title.
                    MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message),
                        Msg_Title);
                    isComplete = false;
                }
                return isComplete;
            }
        }
    }
}
