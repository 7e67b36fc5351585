/*
 * An abstract adapter that reads and writes Amend_SCN records on top of Record_Adapter.
 * Fetch_Record selects by the key that Set_TableKey returns and gives the first row, or null, to
 * Update_FieldName. SaveRecord_DBAdapter chooses an existing or new row, fills it through
 * Save_TableRow, adds it if new, and reports whether Update_DBAdapter succeeded.
 */
using System;
using System.Windows.Forms;
using System.Data;

using SolvoRio.RA_Define;
using SolvoRio.Library;
using SolvoRio.Library_Resources;
using static SolvoRio.ZallaZo.Journey.RectifyTrx;

using ApplClass = SolvoRio.CE_EMS.ApplClass;

using BaseRecord = SolvoRio.CALVIVIO.BaseClass;

namespace SolvoRio.PellaRa.Journey
{
    /// <summary>
    /// Holds no state; the nested adapter is the type callers subclass.
    /// </summary>
    public class RectifySCN
    {
        public RectifySCN()
        {
        }

        public abstract class SCN_Amend : BaseRecord.Record_Adapter
        {
            //--------------------------------------------------------------
            // abstract methods:
            //--------------------------------------------------------------
            public abstract void Save_TableRow(DataRow dr, Amend_SCN _Info);
            /// <summary>
            /// Receives null when the key matches no row in the table.
            /// </summary>
            public abstract Amend_SCN Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(Amend_SCN _Info);

            //--------------------------------------------------------------
            string Msg_Title = "Journey Amendment";

            /// <summary>
            /// Exceptions here are not caught, and only the first matching row is used.
            /// </summary>
            public Amend_SCN Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] drfind = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = (drfind.Length != 0) ? drfind[0] : null;
				return Update_FieldName(dr);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer, Amend_SCN _Info)
            {
                bool Successful = false;

                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;
                // "EDIT" and "NEW" are compared as exact strings further down, so a change to one
                // literal must be matched there. The caller's _DBLayer keeps SQL_Table after the
                // call because it is passed by ref.
                string saveMode = (Check_RecordExist(_Key, ref _DBLayer)) ? "EDIT" : "NEW";

                try
                {
                    DataRow drw;
                    // Get Table Row:
                    if (saveMode == "NEW") {
                        drw = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                    }
                    else
                    {
                        drw = null;
                        // Even after Check_RecordExist returns true, a missing local row switches
                        // the save to NEW, so it adds a row instead of failing.
                        DataRow[] drfind = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                        if (drfind.Length == 0)
                        {
                            drw = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            saveMode = "NEW";
                        }
                        else
                        {
                            drw = drfind[0];
                        }
                    }

                    //Save Huge Record into Dataset Control:

                    Save_TableRow(drw, _Info);

                    // Add-In the table row into dataset if the row is new:
                    if (saveMode == "NEW") {
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(drw);
                    }
                    //---------------------------

                    // save into sql tble...					
                    if (Update_DBAdapter(_DBLayer) == false)
                    {
                        Successful = false;
                    }
                    else
                    {
                        Successful = true;
                    }

                }
                catch (Exception Err)
                {
                    MessageBox.Show(string.Format("{0}\n{1}", Err.Source, Err.Message), Msg_Title);
                    Successful = false;
                }

                return Successful;

            }

        }
    }
}
