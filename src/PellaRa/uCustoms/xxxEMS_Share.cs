/*
 * Defines, inside an empty wrapper class, an abstract adapter for vessel-call (SCN) records that
 * uses its own Field_Name struct. The struct holds vessel, voyage, port and journey numbers, plus
 * ETA and ETD each split into a DateTime date and a string time. Init_Value gives every field a
 * starting value. Subclasses map the struct to columns and build the key. Fetch_Record reads the
 * first matching row, and SaveRecord_DBAdapter fills a matched or new row and then calls
 * Update_DBAdapter.
 */
using System;
using System.Data;
using System.Windows.Forms;

using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;
using SolvoRio.RA_Define;

namespace SolvoRio.PellaRa.uCustoms
{
    /// <summary>
    /// Holds no state; it only scopes the nested JourneySCN adapter.
    /// </summary>
    public class xxxEMS_Share
    {
        public xxxEMS_Share()
        {
        }

        public abstract class JourneySCN: SolvoRio.CALVIVIO.BaseClass.Record_Adapter
        {
            private string Msg_Title =  "SCN Info";

            /// <summary>
            /// Without Init_Value, a new Field_Name has null strings and DateTime.MinValue dates.
            /// </summary>
            public struct Field_Name
            { 
               public string BranchID       ;
               public string Job_No         ;
               public string SCN_No         ;

               public string Call_Sign      ;

               public string Vessel_ID      ;
               public string Vessel_Name    ;
               public string Voy_No         ;
               public string Vsl_Nationality;

               public string SMK_TerminalYard;

               /// <summary>
               /// Dates and times are kept apart: the date is a DateTime and the time is a separate
               /// string.
               /// </summary>
               public DateTime ETA_Date; 
               public string ETA_Time;

               public DateTime ETD_Date; 
               public string ETD_Time;

               public string JourneyNo_Import;
               public string JourneyNo_Export;
               public string Port_Opr       ;
               public string At_Port        ;
               public string Rec_GUID       ;

               public string Entry_Station  ;
               public string Discharge_Port ;

               /// <summary>
               /// Returns a fresh value and ignores the instance it is called on; all eighteen
               /// string fields become "".
               /// </summary>
               public Field_Name Init_Value()
               {
                   Field_Name Info = new Field_Name();
                   Info.BranchID        = "";
                   Info.Job_No          = "";
                   Info.SCN_No          = "";

                   Info.Call_Sign       = "";

                   Info.Vessel_ID       = "";
                   Info.Vessel_Name     = "";
                   Info.Vsl_Nationality = "";

                   Info.SMK_TerminalYard = "";
                   Info.Entry_Station    = "";
                   Info.Discharge_Port   = "";

                   Info.Voy_No          = "";
                   Info.At_Port         = "";
                   Info.Port_Opr        = "";

                   Info.JourneyNo_Export = "";
                   Info.JourneyNo_Import = "";

                   // Both dates start at Default.DateValue rather than DateTime's default, so a
                   // caller can test against that value.
                   Info.ETA_Date        = Default.DateValue;
                   Info.ETA_Time        = "";

                   Info.ETD_Date        = Default.DateValue;
                   Info.ETD_Time        = "";
                   
                   Info.Rec_GUID        = "";
                   return Info;
               }
            }

            public abstract void Save_TableRow(DataRow           dr, 
                                               xxxEMS_Share.JourneySCN.Field_Name _Info);

            public abstract xxxEMS_Share.JourneySCN.Field_Name Update_FieldName(DataRow dr);

            public abstract Appl_TableKey Get_TableKey(xxxEMS_Share.JourneySCN.Field_Name _Info);

            /// <summary>
            /// No match passes null to Update_FieldName; with several matches only the first is
            /// used.
            /// </summary>
            public xxxEMS_Share.JourneySCN.Field_Name Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] SArray  = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow   Sel_Row = SArray.Length == 0 ? null : SArray[0];

                return Update_FieldName(Sel_Row);
            }

            /// <summary>
            /// _DBLayer is taken by ref, so the SQL_Table set below is kept on the caller's value.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey                _Key       ,
                                             ref DBLayer_Value        _DBLayer   ,
                                                 xxxEMS_Share.JourneySCN.Field_Name _Info)
            {
                bool Result = false;

                _Key           = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;

                // This check runs outside the try, so its exceptions reach the caller directly.
                string RecordType = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
                try
                {
                    if (RecordType == "NEW")
                    {
                        DataRow NewRow     = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        Save_TableRow(NewRow, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(NewRow);                      
                    }
                    else
                    {
                        // EDIT overwrites the first matching row; if the loaded table has none,
                        // the else branch adds a new row.
                        DataRow[] SourceArray = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                        if (SourceArray.Length > 0)
                        {
                            DataRow SourceRow = SourceArray[0];
                            Save_TableRow(SourceRow, _Info);
                        }
                        else
                        {
                            DataRow NewRow = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            Save_TableRow(NewRow, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(NewRow);
                        }
                    }

                    // Result mirrors Update_DBAdapter's return value.
                    if (! Update_DBAdapter(_DBLayer))
                    {
                       Result = false;
                    }
                    else
                    {
                       Result = true;
                    }
                }
                catch (Exception Ex)
                { 
                  // Caught errors are shown under "SCN Info" with source and message and end in a
                  // false return.
                  MessageBox.Show(string.Format("{0}\n{1}", Ex.Source, Ex.Message), Msg_Title);
                  Result = false;
                }

                return Result;
            }
        }
    }
}
