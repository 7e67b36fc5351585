/*
 * Gives a base for reading and saving one amendment record held in a DataSet. Both public methods
 * first pass the key through Set_TableKey and find rows with its SeekKey filter. The derived class
 * maps rows to and from the correction object through Update_FieldName and Save_TableRow. Saving
 * changes the in-memory table, then hands the layer to Update_DBAdapter and returns its outcome as
 * a boolean.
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
    public class RectifyTrx
    {
        public RectifyTrx() { }

        public abstract class Amendment : Record_Adapter
        {
            /// <summary>
            /// Caption of the error box shown when a save throws.
            /// </summary>
            private string Msg_Title = "Journey Amendment";
            protected Amendment() { }


            public abstract void Save_TableRow(DataRow dr, ZallaZo.Journey.RectifyTrx.Correction _Info);

            public abstract ZallaZo.Journey.RectifyTrx.Correction Update_FieldName(DataRow dr);
            public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.Journey.RectifyTrx.Correction _Info);

            /// <summary>
            /// Fetch single row record from dataset regarding static table.
            /// </summary>
            public ZallaZo.Journey.RectifyTrx.Correction Fetch_Record(Library_Resources.Appl_TableKey _Key, DataSet DBDataset)
            {
                // The key returned by Set_TableKey replaces the caller's and supplies the
                // TableName and SeekKey used below.
                _Key = Set_TableKey(_Key);

                DataRow[] sc_Rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                // No match leaves dr null, which is still passed on, so Update_FieldName must
                // accept null; when several rows match, only the first is read.
                DataRow dr = (sc_Rows.Length > 0) ? sc_Rows[0] : null;

                return Update_FieldName(dr);
            }

            /// <summary>
            /// This records the static details regard on static fieldname using DBAdapter method.
            /// </summary>
            public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.Journey.RectifyTrx.Correction _Info)
            {
                bool res = false;

                _Key = Set_TableKey(_Key);

                // SQL_Table is set before Check_RecordExist runs and names the table for every
                // lookup that follows in this method.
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
                            // The check reported EDIT but the local table has no matching row, so
                            // a new row is added instead and the record is still stored.
                            DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            Save_TableRow(dr, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                        }

                    }

                    //Update DataBase
                    if (!Update_DBAdapter(_DBLayer))
                    {
                        res = false;
                    }
                    else
                    {
                        res = true;
                    }
                }
                catch (Exception err)
                {
                    // Only failures inside the try reach here and become false; exceptions from
                    // Set_TableKey or Check_RecordExist go to the caller.
                    MessageBox.Show(string.Format("{0}\n{1}", err.Source, err.Message), Msg_Title);
                    res = false;
                }

                return res;
            }
        }
    }
}
