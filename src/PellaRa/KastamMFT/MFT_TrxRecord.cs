/*
 * Groups an abstract record adapter for cargo item lines inside an otherwise empty container
 * class. Cargo_Item carries a Field_Name struct holding one item line: document and journey
 * references, HS code and origin, quantity, weight and volume with their units, GUIDs, and
 * dangerous-goods and STA details. Subclasses map that struct to table columns and supply the key.
 * Fetch_Record reads the first matching row from a DataSet, and SaveRecord_DBAdapter writes into a
 * found or new row before calling Update_DBAdapter.
 */
using System;
using System.Data;
using System.Windows.Forms;

using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;

using SolvoRio.CE_EMS.ApplClass;

namespace SolvoRio.PellaRa.KastamMFT
{
    /// <summary>
    /// The outer class holds no state; it only scopes the nested Cargo_Item adapter.
    /// </summary>
    public class MFT_TrxRecord
    {
        public MFT_TrxRecord()
        {
        }

        public abstract class Cargo_Item : SolvoRio.CALVIVIO.BaseClass.Record_Adapter
        {
            private string Msg_Title =  "Item Header Info";

            /// <summary>
            /// A plain value holder; as a struct, a copy handed to Save_TableRow or returned from
            /// Update_FieldName does not share fields with the original.
            /// </summary>
            public struct Field_Name
            { 
               public string BranchID         ;
               public string Job_No           ;
               public string House_DocNo      ;
               public string Ocean_DocNo      ;
               public string SCN_No           ;
               public string Journey_No       ;
               public string Decl_Type        ;
               public string Line_No          ;
               public string HS_Code          ;
               public string Origin           ;
               public string Cargo_Class      ;
               public string Cargo_Type       ;
               public string EMS_CargoClass   ;
               
               public decimal Qty_No          ;
               public string Qty_Unit         ;

               public decimal Weight_Value    ;
               public string  Weight_Unit     ;

               public decimal Volume_Value    ;
               public string  Volume_Unit     ;

               public string Good_Desc        ;
               public string Cargo_Marking    ;
               public string ItemLine_GUID    ;
               public string Link_GUID        ;
               public string Rec_GUID         ;
               public string Trade_GUID       ;

               public bool With_DG            ;

               public bool   With_STA         ;
               public string IMO_Class        ;
               public string UNDG_No          ;
               public decimal Flash_Point     ;

               public string STA_HS           ;
               public string STA_Code         ;

               /// <summary>
               /// Works like a factory: it ignores the instance it is called on and returns a fresh
               /// value whose strings are "" instead of null, whose decimals are zero and whose
               /// bools are false.
               /// </summary>
               public Field_Name Init_FieldName()
               {
                   Field_Name Info = new Field_Name();

                   Info.BranchID         = "";
                   Info.Job_No           = "";
                   Info.House_DocNo      = "";
                   Info.Ocean_DocNo      = "";
                   Info.SCN_No           = "";
                   Info.Journey_No       = "";
                   Info.Decl_Type        = "";

                   Info.Link_GUID        = "";
                   Info.Trade_GUID       = "";

                   Info.Line_No          = "";
                   Info.HS_Code          = "";

                   Info.Origin           = "";
                   Info.Cargo_Class      = "";
                   Info.EMS_CargoClass   = "";

                   Info.Cargo_Type       = "";

                   Info.Qty_No          = default(decimal);
                   Info.Qty_Unit         = "";

                   // 0.00m carries two decimal places, so Weight_Value.ToString() gives "0.00",
                   // while Qty_No, set from default(decimal), gives "0".
                   Info.Weight_Value     = 0.00m;
                   Info.Weight_Unit      = "";

                   Info.Volume_Value     = 0.00m;
                   Info.Volume_Unit      = "";

                   Info.Good_Desc        = "";
                   Info.Cargo_Marking    = "";
                   Info.ItemLine_GUID    = "";
                   Info.Rec_GUID         = "";

                   Info.With_DG          = false;

                   Info.With_STA         = false;
                   Info.IMO_Class        = "";
                   Info.UNDG_No          = "";
                   Info.Flash_Point      =  default(decimal);

                   Info.STA_HS           = "";
                   Info.STA_Code         = "";

                   return Info;
               } 

            }

            public abstract void Save_TableRow(DataRow dr, 
                                   Cargo_Item.Field_Name _Info);

            public abstract Cargo_Item.Field_Name Update_FieldName(DataRow dr);

            public abstract Appl_TableKey Get_TableKey(Cargo_Item.Field_Name _Info);

            /// <summary>
            /// Lookup uses the DataSet argument; with no match, Update_FieldName receives null and
            /// decides the result.
            /// </summary>
            public Cargo_Item.Field_Name Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] SArray  = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow   Sel_Row = SArray.Length == 0 ? null : SArray[0];

                return Update_FieldName(Sel_Row);
            }

            /// <summary>
            /// _DBLayer is taken by ref, so the SQL_Table assigned below stays set on the caller's
            /// value.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer ,
                                           Cargo_Item.Field_Name _Info)
            {
                bool Result = false;

                _Key           = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;

                // Check_RecordExist is called before the try, so its exceptions are not turned
                // into a message box.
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
                        // In EDIT mode only the first matching row is overwritten; when the loaded
                        // table holds no match, a new row is added instead.
                        DataRow[] SourceArray = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                        if (SourceArray.Length > 0)
                        {
                            DataRow SourceRow = SourceArray[0];
                            Save_TableRow(SourceRow, _Info);
                        }
                        else
                        {
                            // The new row is filled while detached and added afterwards, so
                            // Rows.Add sees the completed values.
                            DataRow NewRow = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            Save_TableRow(NewRow, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(NewRow);
                        }
                    }

                    // The method reports success only when Update_DBAdapter returns true.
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
                  // Errors from filling rows or updating are shown with source and message under
                  // "Item Header Info" and returned as false.
                  MessageBox.Show(string.Format("{0}\n{1}", Ex.Source, Ex.Message), Msg_Title);
                  Result = false;
                }

                return Result;
            }
        }
    }
}
