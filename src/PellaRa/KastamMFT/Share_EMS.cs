/*
 * Nests an abstract JourneySCN adapter inside an otherwise empty Share_EMS class; subclasses map
 * JobTrx.JourneySCN to table columns and build the key. Fetch_Record converts the first row
 * matching the key's filter. SaveRecord_DBAdapter writes into a matched row, or a new one, in the
 * caller's dataset, then calls Update_DBAdapter.
 */
using System;
using System.Data;
using System.Windows.Forms;

using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;
using SolvoRio.ZallaZo.EMS_Share;

namespace SolvoRio.PellaRa.KastamMFT
{
    public class Share_EMS
    {
        public Share_EMS()
        {
        }

        public abstract class JourneySCN : SolvoRio.CALVIVIO.BaseClass.Record_Adapter
        {
            private string Msg_Title =  "SCN Info";

            public abstract void Save_TableRow(DataRow           dr, 
                                               JobTrx.JourneySCN _Info);

            public abstract JobTrx.JourneySCN Update_FieldName(DataRow dr);

            public abstract Appl_TableKey Get_TableKey(JobTrx.JourneySCN _Info);

            /// <summary>
            /// When the filter finds nothing, Update_FieldName is given null.
            /// </summary>
            public JobTrx.JourneySCN Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] Found   = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow   Sel_Row = Found.Length == 0 ? null : Found[0];

                return Update_FieldName(Sel_Row);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey                _Key       ,
                                             ref DBLayer_Value        _DBLayer   ,
                                                 JobTrx.JourneySCN _Info)
            {
                bool Result = false;

                _Key               = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;

                DataTable Table = null;
                string    Mode  = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
                try
                {
                    Table = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table];

                    // NEW mode uses an empty array to skip the lookup, so NEW and an EDIT with no
                    // match both go through the same add-row branch.
                    DataRow[] Found = Mode == "NEW" ? new DataRow[0] : Table.Select(_Key.SeekKey);
                    if (Found.Length > 0)
                    {
                        Save_TableRow(Found[0], _Info);
                    }
                    else
                    {
                        // The row is filled before being added, so it enters the table complete.
                        DataRow Added = Table.NewRow();
                        Save_TableRow(Added, _Info);
                        Table.Rows.Add(Added);
                    }

                    // Result starts false and becomes true only on a successful update.
                    if (Update_DBAdapter(_DBLayer))
                    {
                        Result = true;
                    }
                }
                catch (Exception Ex)
                { 
                  // Any exception inside the try, including a failed table lookup, is shown with
                  // source and message and returns false.
                  MessageBox.Show(string.Format("{0}\n{1}", Ex.Source, Ex.Message), Msg_Title);
                  Result = false;
                }

                return Result;
            }
        }
    }
}
