/*
 * Defines an abstract adapter for shipment cargo records, marked obsolete, that carries its own
 * Field_Name struct of 35 fields. Callers get a blank record from Init_Value and a filled one from
 * Fetch_Record, which reads the first SeekKey match in a DataSet. SaveRecord_DBAdapter inserts or
 * edits a row through the subclass's Save_TableRow, then calls the inherited Update_DBAdapter and
 * returns its outcome. Subclasses map between Field_Name and DataRow in both directions.
 */
using System;
using System.Data;

using SolvoRio.Library;
using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;
using SolvoRio.RA_Define;
using SolvoRio.CALVIVIO.BaseClass;

using SolvoRio.PellaRa;

namespace SolvoRio.PellaRa.uCustomsHse
   {
    /// <summary>
    /// With false as the second argument, any use compiles with a deprecation warning pointing to
    /// EMS_House rather than failing the build.
    /// </summary>
    [Obsolete("Use EMS_House", false)]
    public class Trade_Doc
       {
        /// <summary>
        /// This is a Record_Adapter base whose subclasses map between Field_Name and table rows.
        /// Its read and save flow matches the adapters in HouseTrx_Doc.
        /// </summary>
        public abstract class Shipment_Cargo : Record_Adapter
           {
            #region "IO Field Definition"
            private string Msg_Title = "Shipment_Cargo Info";

            /// <summary>
            /// Flat record of one shipment cargo row, made of strings, decimal quantities and two
            /// flags. Being a struct, it is copied when passed to Save_TableRow or returned from
            /// Fetch_Record.
            /// </summary>
            public struct Field_Name
               {
                public string BranchID;
                public string Job_No;
                public string Decl_Type;
                public string Ocean_DocNo;
                public string House_DocNo;
                public string Shipment_Mode;
                public string Load_Port;
                public string Final_Dest;
                public string Discharge_Port;
                public string Via_Port;
                public string LoadPort_Station;
                public string FinalDest_Station;
                public string ViaPort_Station;
                public string DiscPort_Station;
                public string Ship_Mark;
                public string Cargo_Type;
                public string Good_Desc;
                public decimal MFT_PackNo;
                public string MFT_PackType;
                public decimal Landed_PackNo;
                public string Landed_PackType;
                public decimal Grs_WT;
                public string GrsWt_Unit;
                public decimal Volumn;
                public string Vol_Unit;
                public string Remark_Other;
                public string Rec_GUID;
                public string Link_GUID;
                public string eDoc_GUID;
                public string Journey_No;
                public string SCN_No;
                public string SMK_CargoClass;
                public string SMK_CountryOrigin;
                public bool Coloaded;
                public bool TransitVia;

                /// <summary>
                /// Returns a fresh struct rather than resetting the one it is called on, so write x
                /// = x.Init_Value(). Every string is set to string.Empty, decimals to zero and
                /// flags to false, whereas new Field_Name() alone would leave the strings null. A
                /// field added to the struct must also be set here or it stays null.
                /// </summary>
                public Field_Name Init_Value()
                   {
                    Field_Name _Field_Name = new Field_Name();

                    _Field_Name.BranchID = string.Empty;
                    _Field_Name.Job_No = string.Empty;
                    _Field_Name.Decl_Type = string.Empty;
                    _Field_Name.Ocean_DocNo = string.Empty;
                    _Field_Name.House_DocNo = string.Empty;
                    _Field_Name.Shipment_Mode = string.Empty;
                    _Field_Name.Load_Port = string.Empty;
                    _Field_Name.Final_Dest = string.Empty;
                    _Field_Name.Via_Port = string.Empty;
                    _Field_Name.Discharge_Port = string.Empty;
                    _Field_Name.FinalDest_Station = string.Empty;
                    _Field_Name.LoadPort_Station = string.Empty;
                    _Field_Name.ViaPort_Station = string.Empty;
                    _Field_Name.DiscPort_Station = string.Empty;
                    _Field_Name.Ship_Mark = string.Empty;
                    _Field_Name.Remark_Other = string.Empty;
                    _Field_Name.Cargo_Type = string.Empty;
                    _Field_Name.Good_Desc = string.Empty;
                    _Field_Name.MFT_PackNo = Decimal.Zero;
                    _Field_Name.MFT_PackType = string.Empty;
                    _Field_Name.Landed_PackNo = Decimal.Zero;
                    _Field_Name.Landed_PackType = string.Empty;
                    _Field_Name.Grs_WT = Decimal.Zero;
                    _Field_Name.GrsWt_Unit = string.Empty;
                    _Field_Name.Volumn = Decimal.Zero;
                    _Field_Name.Vol_Unit = string.Empty;
                    _Field_Name.Rec_GUID = string.Empty;
                    _Field_Name.Link_GUID = string.Empty;
                    _Field_Name.eDoc_GUID = string.Empty;
                    _Field_Name.Journey_No = string.Empty;
                    _Field_Name.SCN_No = string.Empty;
                    _Field_Name.SMK_CargoClass = string.Empty;
                    _Field_Name.SMK_CountryOrigin = string.Empty;
                    _Field_Name.Coloaded = false;
                    _Field_Name.TransitVia = false;

                    return _Field_Name;
                   }
               }
            #endregion

            protected Shipment_Cargo()
               { }

            /// <summary>
            /// Returns whatever Update_FieldName builds for the first matching row, or for null
            /// when none matches. It does not substitute Init_Value for a missing row, so that
            /// default comes only from the override.
            /// </summary>
            public Field_Name Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
               {
                _Key = Set_TableKey(_Key);

                DataRow[] SrcArr = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = SrcArr.Length > 0 ? SrcArr[0] : null;
                return Update_FieldName(dr);
                }

            /// <summary>
            /// _Info arrives as a copy of the caller's struct, so Save_TableRow cannot alter the
            /// caller's record. Check_RecordExist sits outside the try block, so its exceptions are
            /// not turned into a message box.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Field_Name _Info)
               {
                bool Result = false;
                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;
                string _EditMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                   {
                    if (_EditMode == "NEW")
                       {
                        // Filling the row before Rows.Add lets the table's constraint checks on
                        // Add see the populated values.
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                       }
                    else
                       {
                        // EDIT mode falls back to inserting when the in-memory table lacks the
                        // row, so the record is not dropped for want of a match.
                        DataRow[] dArr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);

                        if (dArr.Length > 0)
                           {
                            DataRow dr = dArr[0];
                            Save_TableRow(dr, _Info);
                           }
                        else
                           {
                            DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            Save_TableRow(dr, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                           }
                       }

                    // Only this call's success makes the method return true. A false here still
                    // leaves the changed rows pending in DBDataset.
                    if (!Update_DBAdapter(_DBLayer))
                       {
                        Result = false;
                       }
                    else
                       {
                        Result = true; /* Update good ! */
                       }
                   }

                catch (Exception ex)
                   {
                    // Shows the exception's source and message on two lines under Msg_Title. Rows
                    // already added or edited remain in DBDataset after this false return.
                    System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), Msg_Title);
                    Result = false;  /* Update unsuccessful ! */
                   }

                return Result;
                }

            /// <summary>
            /// Update_FieldName must accept the null row that Fetch_Record passes when nothing
            /// matches.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, Field_Name _Info);
            public abstract Field_Name Update_FieldName(DataRow dr);

            public abstract Appl_TableKey Get_TableKey(Field_Name _Info);
            }
       }
   }
