/*
 * Two abstract adapters, one for FOT_SOC records and one for Attach_File records, read and write
 * DataTable rows on top of the Record_Adapter base. Fetch_Record passes the key through
 * Set_TableKey, selects rows by its SeekKey and gives the first match, or null, to the subclass's
 * Update_FieldName. SaveRecord_DBAdapter picks an existing row or a new one, has the subclass fill
 * it through Save_TableRow, adds a new row to the table, then calls Update_DBAdapter and returns
 * its result as a bool. Subclasses supply only the mapping between rows and records.
 */
using System;
using System.Windows.Forms;
using System.Data;

using SolvoRio.RA_Define;
using SolvoRio.Library;
using SolvoRio.Library_Resources;
using static SolvoRio.ZallaZo.Journey.JourneyFOT;

using ApplClass = SolvoRio.CE_EMS.ApplClass;

using BaseRecord = SolvoRio.CALVIVIO.BaseClass;

namespace SolvoRio.PellaRa.Journey
{
    /// <summary>
    /// Holds no state and its constructor does nothing; callers subclass the nested abstract
    /// adapters instead.
    /// </summary>
    public class FOT_Trx
    {
        public FOT_Trx()
        {
        }
        /// <summary>
        /// Save the FOT Trx Header File
        /// </summary>
        public abstract class HeaderInfo : BaseRecord.Record_Adapter
        {
            //--------------------------------------------------------------
            // abstract methods:
            //--------------------------------------------------------------
            public abstract void Save_TableRow(DataRow dr, FOT_SOC _Info);
            /// <summary>
            /// Fetch_Record calls this with the first matching row, or with null when the key
            /// matches nothing, so implementations must accept a null row.
            /// </summary>
            public abstract FOT_SOC Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(FOT_SOC _Info);

            //--------------------------------------------------------------
            string Msg_Title = "FOT_SOC";

            /// <summary>
            /// Reads only from the DataSet passed in, so the row must already be loaded there. When
            /// several rows match, the first one Select returns is used. Exceptions here are not
            /// caught and reach the caller, such as a NullReferenceException when the table name is
            /// not in the DataSet.
            /// </summary>
            public FOT_SOC Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                // TableName and SeekKey are read from what Set_TableKey returns, not from the
                // argument as passed.
                _Key = Set_TableKey(_Key);

				DataRow[] drfind = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
				DataRow dr = (drfind.Length != 0) ? drfind[0] : null;

				return Update_FieldName(dr);
            }

            /// <summary>
            /// Returns true only when Update_DBAdapter returns true. Any exception inside the try
            /// is shown in a message box, and the method then returns false.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer, FOT_SOC _Info)
            {
                bool Successful = false;

                _Key = Set_TableKey(_Key);
                // _DBLayer is passed by ref, so the caller keeps this table name after the call.
                // This step and Check_RecordExist run before the try, so exceptions they throw are
                // not caught here.
                _DBLayer.SQL_Table = _Key.TableName;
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
						// Check_RecordExist returned true, but the row must also be in the loaded
						// DataSet. Example: the table was loaded with no matching row, so
						// drfind.Length is 0. A fresh row is made and the mode becomes NEW, so the
						// record is added instead of the save failing.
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
                        // The row is filled before Rows.Add, so the table checks its constraints
                        // against the filled values. An EDIT row is already in the table and is
                        // changed in place.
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
                    // A row added before the failure stays in the table; nothing here removes it.
                    MessageBox.Show(string.Format("{0}\n{1}", Err.Source, Err.Message), Msg_Title);
                    Successful = false;
                }

                return Successful;
            }
        }
        /// <summary>
        /// Save the Attached File
        /// </summary>
        public abstract class AttachFile : BaseRecord.Record_Adapter
        {
            //--------------------------------------------------------------
            // abstract methods:
            //--------------------------------------------------------------
            public abstract void Save_TableRow(DataRow dr, Attach_File _Info);
            /// <summary>
            /// As with FOT_SOC, a key with no matching row reaches this as null.
            /// </summary>
            public abstract Attach_File Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(Attach_File _Info);

            //--------------------------------------------------------------
            string Msg_Title = "Attached File";

            public Attach_File Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

				DataRow[] drfind = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
				DataRow dr = (drfind.Length != 0) ? drfind[0] : null;

				return Update_FieldName(dr);
            }

            /// <summary>
            /// Same path as the FOT_SOC save; only the record type and the error caption differ.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer, Attach_File _Info)
            {
                bool Successful = false;

                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;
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
