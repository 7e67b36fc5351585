/*
 * Provides an abstract base that loads and stores a single slot agent record through a DataSet.
 * The key is first passed through Set_TableKey, its SeekKey filter selects rows in the named
 * table, and the derived class converts between DataRow and the slot agent object. A save edits or
 * adds the row locally, then calls Update_DBAdapter and reports success as true or false.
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
    public class JourneyExtra
    {
        public JourneyExtra() { }

        public abstract class Slot_Agent : Record_Adapter
        {
            /// <summary>
            /// Title of the message box used when a save throws.
            /// </summary>
            private string Msg_Title = "SCA Info";
            protected Slot_Agent() { }

            public abstract void Save_TableRow(DataRow dr, ZallaZo.Journey.VesselTrip.Slot_Agent _Info);

            public abstract ZallaZo.Journey.VesselTrip.Slot_Agent Update_FieldName(DataRow dr);
            public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.Journey.VesselTrip.Slot_Agent _Info);

            /// <summary>
            /// Fetch single row record from dataset regarding static table.
            /// </summary>
            public ZallaZo.Journey.VesselTrip.Slot_Agent Fetch_Record(Library_Resources.Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] sc_Rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                // Select may return zero rows; dr is then null and Update_FieldName receives null,
                // so overrides must handle it.
                DataRow dr = (sc_Rows.Length > 0) ? sc_Rows[0] : null;

                return Update_FieldName(dr);
            }

            /// <summary>
            /// This records the static details regard on static fieldname using DBAdapter method.
            /// </summary>
            public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.Journey.VesselTrip.Slot_Agent _Info)
            {
                bool res = false;

                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;
                // The existence check runs with SQL_Table already set, and its answer picks the
                // NEW or EDIT branch.
                string action = (Check_RecordExist(_Key, ref _DBLayer)) ? "EDIT" : "NEW";

                try
                {
                    if (action == "NEW")
                    {
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        // Save_TableRow fills the detached row before Rows.Add attaches it to the
                        // table.
                        Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                    }
                    else
                    {
                        DataRow[] sc_Rows = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                        if (sc_Rows.Length > 0)
                        {
                            DataRow dr = sc_Rows[0];
                            // An existing match is updated in place; if several rows match, only
                            // the first is changed.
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
                        res = false;
                    }
                    else
                    {
                        res = true;
                    }
                }
                catch (Exception err)
                {
                    // The error source and message are shown on two lines and the method returns
                    // false, so callers see no exception from this block.
                    MessageBox.Show(string.Format("{0}\n{1}", err.Source, err.Message), Msg_Title);
                    res = false;
                }

                return res;
            }
        }
    }
}
