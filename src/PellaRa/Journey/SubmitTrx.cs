/*
 * Offers an abstract base for fetching and saving one send-log entry, stored as a SubmitTrx object
 * in a DataSet table. Set_TableKey supplies the table name and seek filter used by both methods,
 * and derived classes map row fields through Update_FieldName and Save_TableRow. A save works on
 * the in-memory rows, then calls Update_DBAdapter, whose result becomes the return value.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using SolvoRio.Library;
using SolvoRio.PellaRa;
using SolvoRio.CALVIVIO.BaseClass;

namespace SolvoRio.PellaRa.Journey
{
    public class SubmitTrx
    {
        public SubmitTrx() { }

        public abstract class SendLog : Record_Adapter
        {
            /// <summary>
            /// Caption for the error dialog raised by SaveRecord_DBAdapter.
            /// </summary>
            private string Msg_Title = "SCN Send";
            protected SendLog() { }



            public abstract void Save_TableRow(DataRow dr, ZallaZo.EMS_Share.TrxClass.SubmitTrx _Info);

            public abstract ZallaZo.EMS_Share.TrxClass.SubmitTrx Update_FieldName(DataRow dr);
            public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.EMS_Share.TrxClass.SubmitTrx _Info);

            /// <summary>
            /// Fetch single row record from dataset regarding static table.
            /// </summary>
            public ZallaZo.EMS_Share.TrxClass.SubmitTrx Fetch_Record(Library_Resources.Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                // DataTable.Select applies SeekKey as a filter expression; if the table name is
                // not in the DataSet, Tables returns null and this call throws.
                DataRow[] sc_Rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                // Only the first matching row is used; if nothing matches, dr is null.
                DataRow dr = (sc_Rows.Length > 0) ? sc_Rows[0] : null;

                return Update_FieldName(dr);
            }

            /// <summary>
            /// This records the static details regard on static fieldname using DBAdapter method.
            /// </summary>
            public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.EMS_Share.TrxClass.SubmitTrx _Info)
            {
                bool res = false;

                _Key = Set_TableKey(_Key);

                // The table name is stored on the layer before the existence check, which receives
                // the layer by reference.
                _DBLayer.SQL_Table = _Key.TableName;
                string action = (Check_RecordExist(_Key, ref _DBLayer)) ? "EDIT" : "NEW";

                try
                {
                    if (action == "NEW")
                    {
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                    }
                    else
                    {
                        DataRow[] sc_Rows = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                        if (sc_Rows.Length > 0)
                        {
                            DataRow dr = sc_Rows[0];
                            Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            // If no row is found here, a new one is added, so an EDIT answer with
                            // an empty local result still stores the record.
                            DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            Save_TableRow(dr, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                        }

                    }

                    //Update DataBase
                    if (!Update_DBAdapter(_DBLayer))
                    {
                        // Once the rows are prepared, the result of Update_DBAdapter alone sets
                        // the return value.
                        res = false;
                    }
                    else
                    {
                        res = true;
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show(string.Format("{0}\n{1}", err.Source, err.Message), Msg_Title);
                    res = false;
                }

                return res;
            }
        }
    }
}
