/*
 * Four abstract adapters, for cargo item lines, dangerous-goods details, containers and vehicles,
 * share one read and write path on Record_Adapter. Each one nests its own Field_Name struct, so
 * Cargo_Item.Field_Name and Container.Field_Name are different types, and each struct has a method
 * that returns a record with every field set. Fetch_Record selects rows by the key that
 * Set_TableKey returns and gives the first one, or null, to the subclass's Update_FieldName.
 * SaveRecord_DBAdapter picks an existing or new row, fills it through Save_TableRow, adds it if
 * new, then returns whether Update_DBAdapter succeeded. Subclasses supply only the mapping between
 * rows and records.
 */
using System;
using System.Windows.Forms;
using System.Data;

using SolvoRio.RA_Define;
using SolvoRio.Library;
using SolvoRio.Library_Resources;

using ApplClass = SolvoRio.CE_EMS.ApplClass;

using BaseRecord = SolvoRio.CALVIVIO.BaseClass;

namespace SolvoRio.PellaRa.uCustoms
{
    /// <summary>
    /// Holds no state and its constructor does nothing; callers subclass the nested adapters.
    /// </summary>
    public class TradeDoc
    {
        public TradeDoc()
        {
        }

        /// <summary>
        /// Inside this adapter, the unqualified Field_Name in the abstract signatures resolves to
        /// the struct nested here, not to the ones in the other adapters.
        /// </summary>
        public abstract class Cargo_Item : BaseRecord.Record_Adapter
        {
            //--------------------------------------------------------------
            // abstract methods:

            public abstract void Save_TableRow(DataRow dr, Field_Name _Info);
            /// <summary>
            /// Receives null when the key matches no row, so implementations must handle a missing
            /// row.
            /// </summary>
            public abstract Field_Name Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(Field_Name _Info);

            //--------------------------------------------------------------
            string Msg_Title = "Item Header Info";

            /// <summary>
            /// Quantities, weight and volume are decimals, each with a separate unit string, and
            /// With_DG and With_STA are flags kept beside the IMO and STA fields.
            /// </summary>
            public struct Field_Name
            {
                public string BranchID;
                public string Job_No;
                public string House_DocNo;
                public string Ocean_DocNo;
                public string SCN_No;
                public string Journey_No;
                public string Decl_Type;
                public string Line_No;
                public string HS_Code;
                public string Origin;
                public string Cargo_Class;
                public string Cargo_Type;
                public string EMS_CargoClass;
                public decimal Qty_No;
                public string Qty_Unit;
                public decimal Weight_Value;
                public string Weight_Unit;
                public decimal Volume_Value;
                public string Volume_Unit;
                public string Good_Desc;
                public string Cargo_Marking;
                public string ItemLine_GUID;
                public string Link_GUID;
                public string Rec_GUID;
                public string Trade_GUID;
                public bool With_DG;
                public bool With_STA;
                public string IMO_Class;
                public string UNDG_No;
                public decimal Flash_Point;
                public string STA_HS;
                public string STA_Code;

                /// <summary>
                /// Declared on the struct, so it needs an existing value to call on, for example
                /// new Field_Name().Init_FieldName(). It builds a separate local and never reads
                /// this, so the result does not depend on that value. All 32 fields are set:
                /// strings to "", numbers to 0 and both flags to false.
                /// </summary>
                public Field_Name Init_FieldName()
                {
                    Field_Name _Info;

                    // Starting from default makes the local definitely assigned. A field added to
                    // the struct but not set below still compiles and keeps its default, which is
                    // null for a string.
                    _Info = default(Field_Name);
                    _Info.BranchID = "";
                    _Info.Job_No = "";
                    _Info.House_DocNo = "";
                    _Info.Ocean_DocNo = "";
                    _Info.SCN_No = "";
                    _Info.Journey_No = "";
                    _Info.Decl_Type = "";
                    _Info.Link_GUID = "";
                    _Info.Trade_GUID = "";
                    _Info.Line_No = "";
                    _Info.HS_Code = "";
                    _Info.Origin = "";
                    _Info.Cargo_Class = "";
                    _Info.EMS_CargoClass = "";
                    _Info.Cargo_Type = "";
                    _Info.Qty_No = 0;
                    _Info.Qty_Unit = "";
                    _Info.Weight_Value = 0.00M;
                    _Info.Weight_Unit = "";
                    _Info.Volume_Value = 0.00M;
                    _Info.Volume_Unit = "";
                    _Info.Good_Desc = "";
                    _Info.Cargo_Marking = "";
                    _Info.ItemLine_GUID = "";
                    _Info.Rec_GUID = "";
                    _Info.With_DG = false;
                    _Info.With_STA = false;
                    _Info.IMO_Class = "";
                    _Info.UNDG_No = "";
                    _Info.Flash_Point = 0;
                    _Info.STA_HS = "";
                    _Info.STA_Code = "";

                    return _Info;
                }
            }

            /// <summary>
            /// Reads only the DataSet passed in. If the SeekKey filter matches two rows, the first
            /// one Select returns is used. If the table name is absent, Tables returns null and the
            /// Select call throws, and nothing here catches it.
            /// </summary>
            public Field_Name Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] drfind = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = (drfind.Length != 0) ? drfind[0] : null;
				return Update_FieldName(dr);
            }

            /// <summary>
            /// Returns true only when Update_DBAdapter returns true. Any exception inside the try
            /// is shown in a message box, and the method returns false.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer, Field_Name _Info)
            {
                bool Successful = false;

                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;
                // _DBLayer is passed by ref, so the caller keeps the SQL_Table set above. This
                // line and Set_TableKey run before the try, so their exceptions reach the caller
                // instead of the message box.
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
                        // EDIT is trusted only if the row is in the loaded table. Example:
                        // Check_RecordExist returns true but the table holds no matching row, so
                        // drfind.Length is 0. A new row is made and the mode becomes NEW, so the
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
                        // The row is added only after Save_TableRow has filled it, so the table
                        // checks its constraints against real values. An EDIT row is already in
                        // the table and was changed in place.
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
                    // A row already added to the table stays there after a failure; nothing here
                    // removes it.
                    MessageBox.Show(string.Format("{0}\n{1}", Err.Source, Err.Message), Msg_Title);
                    Successful = false;
                }

                return Successful;
            }

        }

        /// <summary>
        /// Same read and write path as Cargo_Item, but for the dangerous-goods details of an item
        /// line, with its own nested Field_Name.
        /// </summary>
        public abstract class Cargo_DG : BaseRecord.Record_Adapter
        {
            //--------------------------------------------------------------
            // abstract methods:

            public abstract void Save_TableRow(DataRow dr, Field_Name _Info);
            /// <summary>
            /// Receives null when no row matches.
            /// </summary>
            public abstract Field_Name Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(Field_Name _Info);

            //--------------------------------------------------------------
            string Msg_Title = "Item DG Info";

            /// <summary>
            /// Flash_Point is a decimal with a separate FlashPoint_Unit string, and the IMO class
            /// is kept as both a code and a description.
            /// </summary>
            public struct Field_Name
            {
                public string BranchID;
                public string Job_No;
                public string House_DocNo;
                public string Ocean_DocNo;
                public string ItemLine_GUID;
                public string Link_GUID;
                public string IMOClass_Code;
                public string IMOClass_Desc;
                public string UNDG_No;
                public decimal Flash_Point;
                public string FlashPoint_Unit;
                public string Proper_ShippingName;
                public string MyPA_Class;

                /// <summary>
                /// Named Init_Value here, unlike Init_FieldName in the other adapters. It sets all
                /// 13 fields to "" or 0 from a fresh local and does not read this.
                /// </summary>
                public Field_Name Init_Value()
                {
                    Field_Name _Info;

                    _Info = default(Field_Name);
                    _Info.BranchID = "";
                    _Info.Job_No = "";
                    _Info.House_DocNo = "";
                    _Info.Ocean_DocNo = "";
                    _Info.Link_GUID = "";
                    _Info.ItemLine_GUID = "";
                    _Info.IMOClass_Code = "";
                    _Info.IMOClass_Desc = "";
                    _Info.UNDG_No = "";
                    _Info.FlashPoint_Unit = "";
                    _Info.Flash_Point = 0;
                    _Info.Proper_ShippingName = "";
                    _Info.MyPA_Class = "";

                    return _Info;
                }
            }

            /// <summary>
            /// Only the first matching row is used, and exceptions propagate.
            /// </summary>
            public Field_Name Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] drfind = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = (drfind.Length != 0) ? drfind[0] : null;
				return Update_FieldName(dr);
            }

            /// <summary>
            /// Same EDIT/NEW choice and error handling as Cargo_Item.SaveRecord_DBAdapter, with the
            /// caption "Item DG Info".
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer, Field_Name _Info)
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
                        // No local row means a new row and NEW mode, even after Check_RecordExist
                        // returns true.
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
                    // The message box shows Err.Source and Err.Message on two lines, and false is
                    // returned.
                    MessageBox.Show(string.Format("{0}\n{1}", Err.Source, Err.Message), Msg_Title);
                    Successful = false;
                }

                return Successful;
            }

        }

        /// <summary>
        /// Same path again, for container lines, with its own nested Field_Name.
        /// </summary>
        public abstract class Container : BaseRecord.Record_Adapter
        {
            //--------------------------------------------------------------
            // abstract methods:

            public abstract void Save_TableRow(DataRow dr, Field_Name _Info);
            public abstract Field_Name Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(Field_Name _Info);

            //--------------------------------------------------------------
            string Msg_Title = "Container Info";

            /// <summary>
            /// Gross weight is a decimal with a separate GrsWT_Unit, and Is_ISOType is the only
            /// bool field.
            /// </summary>
            public struct Field_Name
            {
                public string BranchID;
                public string Job_No;
                public string House_DocNo;
                public string Ocean_DocNo;
                public string SCN_No;
                public string ItemLine_GUID;
                public string Link_GUID;
                public string MFT_GUID;
                public string eDoc_GUID;
                public string Line_No;
                public string CT_Kind;
                public bool Is_ISOType;
                public string CT_No;
                public string CT_Size;
                public string Size_Type;
                public string Load_Type;
                public string Good_Type;
                public decimal Qty_No;
                public string Qty_Type;
                public decimal GrsWT_Value;
                public string GrsWT_Unit;
                public string Good_Desc;
                public string Rec_GUID;
                public string SMK_CTStatus;

                /// <summary>
                /// Sets all 24 fields from a fresh local: strings to "", Qty_No and GrsWT_Value to
                /// 0 and Is_ISOType to false. The instance it is called on is not read.
                /// </summary>
                public Field_Name Init_FieldName()
                {
                    Field_Name _Info;

                    _Info = default(Field_Name);
                    _Info.BranchID = "";
                    _Info.Job_No = "";
                    _Info.House_DocNo = "";
                    _Info.Ocean_DocNo = "";
                    _Info.SCN_No = "";
                    _Info.ItemLine_GUID = "";
                    _Info.Link_GUID = "";
                    _Info.MFT_GUID = "";
                    _Info.eDoc_GUID = "";
                    _Info.Line_No = "";
                    _Info.CT_Kind = "";
                    _Info.Is_ISOType = false;
                    _Info.CT_No = "";
                    _Info.CT_Size = "";
                    _Info.Size_Type = "";
                    _Info.Load_Type = "";
                    _Info.Good_Type = "";
                    _Info.Qty_No = 0;
                    _Info.Qty_Type = "";
                    _Info.GrsWT_Value = 0;
                    _Info.GrsWT_Unit = "";
                    _Info.Good_Desc = "";
                    _Info.Rec_GUID = "";
                    _Info.SMK_CTStatus = "";

                    return _Info;
                }
            }

            /// <summary>
            /// Only the first matching row is used, and exceptions reach the caller.
            /// </summary>
            public Field_Name Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] drfind = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = (drfind.Length != 0) ? drfind[0] : null;
				return Update_FieldName(dr);
            }

            /// <summary>
            /// Returns true only when Update_DBAdapter returns true; errors inside the try are
            /// shown under the caption "Container Info".
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer, Field_Name _Info)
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
                        // A missing local row turns the save into an add of a new row.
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
                        // Only NEW rows are added here; an EDIT row is already part of the table.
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

        /// <summary>
        /// Same path once more, for vehicle lines, with its own nested Field_Name.
        /// </summary>
        public abstract class Vehicle : BaseRecord.Record_Adapter
        {
            //--------------------------------------------------------------
            // abstract methods:

            public abstract void Save_TableRow(DataRow dr, Field_Name _Info);
            public abstract Field_Name Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(Field_Name _Info);

            //--------------------------------------------------------------
            string Msg_Title = "Item Vehicle Info";

            /// <summary>
            /// Mft_Year is an Int32 and Car_CC is a string; every other field except Mft_Year is a
            /// string.
            /// </summary>
            public struct Field_Name
            {
                public string BranchID;
                public string Job_No;
                public string Ocean_DocNo;
                public string House_DocNo;
                public string SCN_No;
                public string MFT_GUID;
                public string Link_GUID;
                public string ItemLine_GUID;
                public string Line_No;
                public string Chasis_No;
                public string Engine_No;
                public string Condition;
                public string Brand;
                public Int32 Mft_Year;
                public string Model;
                public string Car_CC;
                public string Rec_GUID;

                /// <summary>
                /// Uses an object initializer instead of a default-then-assign local, but likewise
                /// sets all 17 fields: strings to "" and Mft_Year to 0. The instance it is called
                /// on is not read.
                /// </summary>
                public Field_Name Init_FieldName()
                {
                    return new Field_Name
                    {
                        BranchID = "",
                        Job_No = "",
                        Ocean_DocNo = "",
                        House_DocNo = "",
                        SCN_No = "",
                        MFT_GUID = "",
                        Link_GUID = "",
                        ItemLine_GUID = "",
                        Line_No = "",
                        Chasis_No = "",
                        Engine_No = "",
                        Condition = "",
                        Brand = "",
                        Mft_Year = 0,
                        Model = "",
                        Car_CC = "",
                        Rec_GUID = ""
                    };
                }
            }

            /// <summary>
            /// Only the first matching row is used, and exceptions propagate.
            /// </summary>
            public Field_Name Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] drfind = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = (drfind.Length != 0) ? drfind[0] : null;
				return Update_FieldName(dr);
            }

            /// <summary>
            /// Returns true only when Update_DBAdapter returns true. Check_RecordExist runs before
            /// the try, so its exceptions are not caught here.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer, Field_Name _Info)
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
                        // With no local row the mode becomes NEW, so the filled row is added
                        // below.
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
                        // Adding after Save_TableRow means the table checks constraints against
                        // the filled row.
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
                    // Failures inside the try are shown under the caption "Item Vehicle Info", and
                    // false is returned.
                    MessageBox.Show(string.Format("{0}\n{1}", Err.Source, Err.Message), Msg_Title);
                    Successful = false;
                }

                return Successful;
            }
        }

    }
}
