/*
 * Loads and stores Header_MFT values against a single DataSet table, leaving field mapping and key
 * creation to subclasses. A key is resolved with Set_TableKey before its TableName and SeekKey are
 * used. Loading selects by SeekKey and converts the first row, or null, through Update_FieldName.
 * Saving chooses edit or insert through Check_RecordExist, writes the row through Save_TableRow
 * and returns the outcome of Update_DBAdapter.
 */
using SolvoRio.Library;
using SolvoRio.Library.DBLayer;
using SolvoRio.CALVIVIO.BaseClass;
using System;
using System.Data;
using System.Windows.Forms;
using static SolvoRio.ZallaZo.EMS_House.HouseMFT_Trx;
using SolvoRio.Library_Resources;
namespace SolvoRio.PellaRa.EMS_House
{
    /// <summary>
    /// Declared without partial, so its entire body is in this file.
    /// </summary>
    public class HouseMFT_Trx
    {
        public abstract class HeaderInfo : Record_Adapter
        {
            public abstract void Save_TableRow(DataRow dr, Header_MFT _Info);
            public abstract Header_MFT Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(Header_MFT _Info);

            public Header_MFT Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                //Prepare Searching Field Key .....
                _Key = Set_TableKey(_Key);
                // Select returns an empty array rather than null when nothing matches, which the
                // length test below relies on.
                DataRow[] foundrow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow drow;
                if (foundrow.Length != 0)
                {
                    drow = foundrow[0];
                }
                else
                {
                    // Overrides of Update_FieldName must accept this null row.
                    drow = null;
                }
                //Update to structure .....
                return Update_FieldName(drow);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Header_MFT _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;

                // EDIT when Check_RecordExist returns true, NEW otherwise; the string only steers
                // the branch below.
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
                            // The found row already belongs to the table, so filling it through
                            // Save_TableRow needs no Rows.Add.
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

                    // The caption is a literal here rather than a field.
                    MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message),
                       "Update Adapter Info");
                    isComplete = false;
                }
                // False on a caught exception or an Update_DBAdapter failure; true only when the
                // update succeeded.
                return isComplete;
            }

        }
    }
}
