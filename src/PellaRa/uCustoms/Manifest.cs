/*
 * An abstract adapter for SCN header records, with its own Entity_FieldName struct holding vessel,
 * voyage, port and ETA/ETD fields. Init_FieldName gives a record with empty strings and
 * Default.DateValue dates. Fetch_Record maps the first matching DataTable row, or null, through
 * Update_FieldName. SaveRecord_DBAdapter fills an existing or new row through Save_TableRow and
 * returns the result of Update_DBAdapter. The whole class is marked obsolete.
 */
using System;
using System.Windows.Forms;
using System.Data;

using SolvoRio.RA_Define;
using SolvoRio.Library;
using SolvoRio.Library_Resources;

using ApplClass = SolvoRio.CE_EMS.ApplClass;

using BaseRecord    = SolvoRio.CALVIVIO.BaseClass;

namespace SolvoRio.PellaRa.uCustoms
{
    /// <summary>
    /// The attribute's second argument is true, so any code that uses Manifest fails to compile and
    /// is pointed to uCustoms.MFT_Share.
    /// </summary>
    [Obsolete("use uCustoms.MFT_Share", true)]
    public class Manifest
    {
        public Manifest()
        {
        }

        public abstract class SCN_Info : BaseRecord.Record_Adapter
        {
            //--------------------------------------------------------------
            // abstract methods:
            //--------------------------------------------------------------
            public abstract void Save_TableRow(DataRow dr, Entity_FieldName _Info);
            public abstract Entity_FieldName Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(Entity_FieldName _Info);

            //--------------------------------------------------------------
            string Msg_Title = "SCN Info";

            /// <summary>
            /// Dates are DateTime while ETA_Time and ETD_Time are separate strings, so a full time
            /// of arrival or departure takes two fields.
            /// </summary>
            public struct Entity_FieldName
            {
                public string BranchID;
                public string Job_No;
                public string SCN_No;
                public string Call_Sign;
                public string Vessel_ID;
                public string Vessel_Name;
                public string Voy_No;
                public string Vsl_Nationality;
                public string SMK_TerminalYard;
                public string Entry_Station;
                public string Discharge_Port;
                public DateTime ETA_Date;
                public string ETA_Time;
                public DateTime ETD_Date;
                public string ETD_Time;
                public string JourneyNo_Import;
                public string JourneyNo_Export;
                public string Port_Opr;
                public string At_Port;
                public string Rec_GUID;
            }

            /// <summary>
            /// An instance method on the adapter, not on the struct. It sets all twenty fields, so
            /// no string is left null as it would be with default; both dates get
            /// Default.DateValue.
            /// </summary>
            public Entity_FieldName Init_FieldName()
            {
                return new Entity_FieldName
                {
                    BranchID = "",
                    Job_No = "", 
                    SCN_No = "", 
                    Call_Sign = "", 
                    Vessel_ID = "",
					Vessel_Name = "", 
                    Vsl_Nationality = "", 
                    SMK_TerminalYard = "",
                    Entry_Station = "", 
                    Discharge_Port = "",
					Voy_No = "", 
                    At_Port = "",
					Port_Opr = "", 
                    JourneyNo_Export = "", 
                    JourneyNo_Import = "",
                    ETA_Date = Default.DateValue, 
                    ETA_Time = "",
					ETD_Date = Default.DateValue, 
					ETD_Time = "",
					Rec_GUID = ""
                };
            }

            /// <summary>
            /// Only the first matching row is used, and no match gives Update_FieldName a null row;
            /// exceptions reach the caller.
            /// </summary>
            public Entity_FieldName Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] drfind = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = (drfind.Length != 0) ? drfind[0] : null;
				return Update_FieldName(dr);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer, Entity_FieldName _Info)
            {
                bool Successful = false;

                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;
                // Set_TableKey and Check_RecordExist run outside the try, so their exceptions
                // propagate instead of reaching the message box.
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
                        // With no local row, the save falls back to a new row and NEW mode.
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
                    // On any failure in the try, the user sees Err.Source and Err.Message under
                    // the caption "SCN Info", and false is returned.
                    MessageBox.Show(string.Format("{0}\n{1}", Err.Source, Err.Message), Msg_Title);
                    Successful = false;
                }

                return Successful;

            }

        }

    }
}
