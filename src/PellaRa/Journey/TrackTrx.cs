/*
 * Holds two abstract bases that read and save single journey tracking records through DataSet
 * tables: one for SCN_eTrack objects and one for Control_SCN objects. Both classes follow the same
 * steps: Set_TableKey supplies the table name and seek filter, DataTable.Select finds rows, and
 * the derived class converts rows with Update_FieldName and Save_TableRow. Saving sets the layer's
 * SQL_Table, asks Check_RecordExist whether to take the NEW or EDIT branch, fills or adds a row in
 * memory, then calls Update_DBAdapter and returns its outcome. Errors inside that work are shown
 * in a message box captioned Journey Tracking and turned into false.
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
    public class TrackTrx
    {
        public TrackTrx() { }

        public abstract class Journey_eTrack : Record_Adapter
        {
            /// <summary>
            /// Caption for error messages from this class's save.
            /// </summary>
            private string Msg_Title = "Journey Tracking";
            protected Journey_eTrack() { }

            public abstract void Save_TableRow(DataRow dr, ZallaZo.Journey.TrackTrx.SCN_eTrack _Info);

            public abstract ZallaZo.Journey.TrackTrx.SCN_eTrack Update_FieldName(DataRow dr);
            public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.Journey.TrackTrx.SCN_eTrack _Info);

            /// <summary>
            /// Fetch single row record from dataset regarding static table.
            /// </summary>
            public ZallaZo.Journey.TrackTrx.SCN_eTrack Fetch_Record(Library_Resources.Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] sc_Rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                // An empty result makes dr null, which Update_FieldName still receives; when
                // several rows match, only the first counts.
                DataRow dr = (sc_Rows.Length > 0) ? sc_Rows[0] : null;

                return Update_FieldName(dr);
            }

            /// <summary>
            /// This records the static details regard on static fieldname using DBAdapter method.
            /// </summary>
            public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.Journey.TrackTrx.SCN_eTrack _Info)
            {
                bool res = false;

                _Key = Set_TableKey(_Key);

                // Setting SQL_Table first means every later table lookup in this method uses the
                // key's table.
                _DBLayer.SQL_Table = _Key.TableName;
                string action = (Check_RecordExist(_Key, ref _DBLayer)) ? "EDIT" : "NEW";

                try
                {
                    if (action == "NEW")
                    {
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        Save_TableRow(dr, _Info);
                        // The row is filled while detached and added afterwards, so it joins the
                        // table with its values already set.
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
                            // When the check said EDIT yet no local row matches, a new row is
                            // created, so the record is stored either way.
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
                    // Exceptions from Set_TableKey or Check_RecordExist occur before the try and
                    // are not caught here.
                    MessageBox.Show(string.Format("{0}\n{1}", err.Source, err.Message), Msg_Title);
                    res = false;
                }

                return res;
            }
        }

        public abstract class Control_SCN : Record_Adapter
        {
            /// <summary>
            /// This is the same caption as in Journey_eTrack, so messages from both classes look
            /// alike.
            /// </summary>
            private string Msg_Title = "Journey Tracking";
            protected Control_SCN() { }



            public abstract void Save_TableRow(DataRow dr, ZallaZo.Journey.TrackTrx.Control_SCN _Info);

            public abstract ZallaZo.Journey.TrackTrx.Control_SCN Update_FieldName(DataRow dr);
            public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.Journey.TrackTrx.Control_SCN _Info);

            /// <summary>
            /// Fetch single row record from dataset regarding static table.
            /// </summary>
            public ZallaZo.Journey.TrackTrx.Control_SCN Fetch_Record(Library_Resources.Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] sc_Rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                // With zero matches dr is null; for example, a SeekKey matching three rows still
                // reads only sc_Rows[0].
                DataRow dr = (sc_Rows.Length > 0) ? sc_Rows[0] : null;

                return Update_FieldName(dr);
            }

            /// <summary>
            /// This records the static details regard on static fieldname using DBAdapter method.
            /// </summary>
            public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.Journey.TrackTrx.Control_SCN _Info)
            {
                bool res = false;

                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;
                // The check receives the layer by reference with SQL_Table already set, and its
                // answer picks the branch below.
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
                            // Only the first matched row is overwritten; any further duplicates
                            // keep their old values.
                            DataRow dr = sc_Rows[0];
                            Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            Save_TableRow(dr, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                        }

                    }

                    //Update DataBase
                    if (!Update_DBAdapter(_DBLayer))
                    {
                        // The return value follows Update_DBAdapter only when no exception was
                        // raised first.
                        res = false;
                    }
                    else
                    {
                        res = true;
                    }
                }
                catch (Exception err)
                {
                    // The error source and message appear on separate lines, and false is returned
                    // instead of rethrowing.
                    MessageBox.Show(string.Format("{0}\n{1}", err.Source, err.Message), Msg_Title);
                    res = false;
                }

                return res;
            }
        }
    }
}
