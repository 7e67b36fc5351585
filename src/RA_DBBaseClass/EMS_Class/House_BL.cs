/*
 * Groups three abstract record adapters, Header_Info, HBL_Record and Vessel_Info. Each one maps
 * rows of a DataSet table to and from its own nested Entity_FieldName struct. All three follow the
 * same path: Fetch_Record resolves the key with Set_TableKey, reads the first matching row and
 * lets the subclass's Update_FieldName turn it into a struct. SaveRecord_DBAdapter asks
 * Check_RecordExist whether the record exists, has Save_TableRow fill a new or existing row, and
 * then commits through Update_DBAdapter. Subclasses supply only the column copying and the key
 * building. The DBLayer_Value passed by reference holds the staging dataset and carries the table
 * name to the base-class calls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SolvoRio.CALVIVIO.BaseClass;
using SolvoRio.RA_Define;
using SolvoRio.Library;
using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;


namespace SolvoRio.RA_DBBaseClass.EMS_Class
{
    /// <summary>
    /// Has no members of its own and only groups the nested adapters, so subclasses derive from
    /// House_BL.Header_Info, House_BL.HBL_Record or House_BL.Vessel_Info.
    /// </summary>
    public class House_BL
    {
        #region Header Adapter

        /// <summary>
        /// The header-level adapter. Its initialiser lives on the struct, and its save-error
        /// caption is "Update Adapter Info". HBL_Record, by contrast, puts its initialiser on the
        /// adapter and uses "Save Record Info".
        /// </summary>
        public abstract class Header_Info : Record_Adapter
        {
            /// <summary>
            /// A value type, so each Fetch_Record call returns an independent copy, and edits to it
            /// reach the table only through SaveRecord_DBAdapter. A struct made with plain new
            /// keeps null strings and DateTime.MinValue; Init_FieldName gives the empty-string and
            /// Default.DateValue defaults.
            /// </summary>
            public struct Entity_FieldName
            {
                public string BranchID;
                public string Folder_No;
                public string Decl_Type;
                public string Line_No;
                public string Master_MFTNo;
                public string House_MFTNo;
                public DateTime Open_Date;
                public string SCN_No;
                public string PSA_Code;
                public string SA_Code;
                public string Local_Trader;
                public string Oversea_Trader;
                public string Notify_Partner;
                public string Customs_Station;
                public string Load_Port;
                public string Discharge_Port;
                public string Dest_Port;
                public string Via_Port;
                public string Port_Opr;

                /// <summary>
                /// Init_FieldName starts this at false. SaveRecord_DBAdapter ignores it and decides
                /// between insert and edit through Check_RecordExist instead.
                /// </summary>
                public bool Rec_Exist;

                /// <summary>
                /// Returns a new struct and leaves the receiver unchanged, so it can be called on
                /// any instance, for example default(Entity_FieldName).Init_FieldName(), with the
                /// result assigned. Every text field becomes empty, Open_Date becomes
                /// Default.DateValue and Rec_Exist becomes false.
                /// </summary>
                public Entity_FieldName Init_FieldName()
                {
                    Entity_FieldName Info = new Entity_FieldName();

                    Info.BranchID = "";
                    Info.Folder_No = "";
                    Info.Decl_Type = "";
                    Info.Line_No = "";
                    Info.Master_MFTNo = "";
                    Info.House_MFTNo = "";
                    Info.Local_Trader = "";
                    Info.Oversea_Trader = "";
                    Info.Notify_Partner = "";
                    Info.Open_Date = Default.DateValue;
                    Info.SCN_No = "";
                    Info.PSA_Code = "";
                    Info.SA_Code = "";
                    Info.Customs_Station = "";
                    Info.Load_Port = "";
                    Info.Discharge_Port = "";
                    Info.Dest_Port = "";
                    Info.Via_Port = "";
                    Info.Port_Opr = "";

                    Info.Rec_Exist = false;

                    return Info;
                }
            }


            /// <summary>
            /// Save_TableRow
            /// </summary>
            /// <param name="dr"></param>
            /// <param name="_Info"></param>
            abstract public void Save_TableRow(DataRow dr, Entity_FieldName _Info);


            /// <summary>
            /// Update_FieldName
            /// </summary>
            /// <param name="dr"></param>
            /// <returns>Update_FieldName</returns>
            abstract public Entity_FieldName Update_FieldName(DataRow dr);


            /// <summary>
            /// getTableKey
            /// </summary>
            /// <param name="_Info"></param>
            /// <returns>Get_TableKey</returns>
            abstract public Appl_TableKey Get_TableKey(Entity_FieldName _Info);
            

            /// <summary>
            /// Fetch Table Record from Database
            /// </summary>
            /// <param name="_Key"></param>
            /// <returns>Fetch_Record</returns>
            public Entity_FieldName Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                // The Tables indexer uses the table name from the resolved key, not the one passed
                // in. SeekKey is a DataTable.Select filter, so it must be valid filter syntax or
                // Select throws uncaught.
                DataRow[] drs = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                // When several rows match, only the first is used. When none match, dr is null.
                DataRow dr = (drs.Length != 0) ? drs[0] : null;

                // The row, or null, goes to the subclass, which has to return a struct even when
                // there is no row.
                return Update_FieldName(dr);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Entity_FieldName _Info)
            {
                bool _Result = false;

                _Key = Set_TableKey(_Key);

                // SQL_Table is pointed at the resolved table before the existence check, and every
                // later table lookup in this method indexes by _DBLayer.SQL_Table. So the order
                // matters: move this line down and those lookups would use whatever table the
                // layer named before.
                _DBLayer.SQL_Table = _Key.TableName;

                // This is evaluated outside the try block, so an exception from Check_RecordExist
                // reaches the caller rather than the message box. A true result selects EDIT and a
                // false one selects NEW.
                string Process_Mode = (Check_RecordExist(_Key, ref _DBLayer) == true) ? "EDIT" : "NEW";

                try
                {
                    if (Process_Mode == "NEW")
                    {
                        // Save_TableRow fills the new row while it is still detached, and only
                        // then is it added, so the table receives the row once, with all its
                        // values set.
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                    }
                    else
                    {
                        // EDIT mode looks the row up again in the local dataset, because the
                        // existence check and the loaded table rows can disagree.
                        DataRow[] drs = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);

                        if (drs.Length != 0)
                        {
                            // Only the first row matching SeekKey is overwritten. Any further
                            // matches stay as they were.
                            DataRow Data_Row = drs[0];

                            Save_TableRow(Data_Row, _Info);
                        }
                        else
                        {
                            // When the check reports a record but the loaded rows do not contain
                            // it, the save falls back to inserting a new row rather than failing.
                            DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                        }
                    }

                    // Changes exist only in the DataSet until this call. The result is true only
                    // when Update_DBAdapter reports success.
                    if (!Update_DBAdapter(_DBLayer))
                    {
                        _Result = false;
                    }
                    else
                    {
                        _Result = true;
                    }
                }
                catch(Exception exp)
                {
                    // Failures while staging or committing are shown as the exception source and
                    // message under "Update Adapter Info", and the method returns false without
                    // rethrowing.
                    MessageBox.Show(string.Format("{0}\n{1}", exp.Source, exp.Message), "Update Adapter Info");

                    _Result = false;
                }

                return _Result;
            }
        }

        #endregion


        #region Record Adapter

        /// <summary>
        /// Follows the same fetch and save flow as Header_Info. Its initialiser, however, is a
        /// method of the adapter itself, so getting a defaulted struct requires an adapter
        /// instance.
        /// </summary>
        public abstract class HBL_Record : Record_Adapter
        {
            /// <summary>
            /// This struct has no initialiser of its own. One built with plain new holds null
            /// strings, zero numbers and false flags until it is replaced by the result of the
            /// adapter's Init_FieldName.
            /// </summary>
            public struct Entity_FieldName
            {
                public string BranchID;
                public string OBL_No;
                public string Decl_Type;
                public string Folder_No;
                public string HBL_No;
                public string Line_No;
                public string LT_Code;
                public string OT_Code;
                public string NP_Code;
                public string Cargo_Class;
                public string Cargo_Desc1;
                public string Cargo_Desc2;
                public string HS_Code;
                public decimal Package_No;
                public string Package_Type;
                public decimal GrsWt_Value;
                public string GrsWT_Unit;
                public decimal MFWT_Value;
                public string MFWT_Unit;
                public decimal MEA_Value;
                public string MEA_Unit;
                public bool With_Marks;
                public string Marking;
                public bool With_DG;
                public string UNDG_No;
                public string IMO_Class;
                public string LPK_Class;
                public string Proper_Name;
                public decimal Flash_Point;
                public bool With_Vehicle;
                public string Rec_GUID;

                public bool Rec_Exist;
            }


            /// <summary>
            /// Save_TableRow
            /// </summary>
            /// <param name="dr"></param>
            /// <param name="_Info"></param>
            abstract public void Save_TableRow(DataRow dr, Entity_FieldName _Info);


            /// <summary>
            /// Update_FieldName
            /// </summary>
            /// <param name="dr"></param>
            /// <returns>Update_FieldName</returns>
            abstract public Entity_FieldName Update_FieldName(DataRow dr);


            /// <summary>
            /// getTableKey
            /// </summary>
            /// <param name="_Info"></param>
            /// <returns>Get_TableKey</returns>
            abstract public Appl_TableKey Get_TableKey(Entity_FieldName _Info);


            /// <summary>
            /// Returns a new struct with every text field set to an empty string, every flag to
            /// false and every number to zero. The literals 0.0000m and 0.00m carry a decimal
            /// scale: GrsWt_Value, MFWT_Value and MEA_Value format as "0.0000", Flash_Point as
            /// "0.00" and Package_No as "0" until they are overwritten.
            /// </summary>
            public Entity_FieldName Init_FieldName()
            {
                Entity_FieldName Info = new Entity_FieldName();

                Info.BranchID = "";
                Info.OBL_No = "";
                Info.Folder_No = "";
                Info.HBL_No = "";
                Info.Decl_Type = "";
                Info.Line_No = "";
                Info.LT_Code = "";
                Info.OT_Code = "";
                Info.NP_Code = "";
                Info.Cargo_Class = "";
                Info.Cargo_Desc1 = "";
                Info.Cargo_Desc2 = "";
                Info.HS_Code = "";
                Info.Package_No = 0;
                Info.Package_Type = "";
                Info.GrsWt_Value = 0.0000m;
                Info.GrsWT_Unit = "";
                Info.MFWT_Value = 0.0000m;
                Info.MFWT_Unit = "";
                Info.MEA_Value = 0.0000m;
                Info.MEA_Unit = "";
                Info.With_Marks = false;
                Info.Marking = "";
                Info.With_Vehicle = false;
                Info.With_DG = false;
                Info.UNDG_No = "";
                Info.IMO_Class = "";
                Info.LPK_Class = "";
                Info.Proper_Name = "";
                Info.Flash_Point = 0.00m;

                Info.Rec_GUID = "";

                Info.Rec_Exist = false;

                return Info;
            }


            /// <summary>
            /// Fetch Table Record from Database
            /// </summary>
            /// <param name="_Key"></param>
            /// <returns>Fetch_Record</returns>
            public Entity_FieldName Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                // Same lookup as the header adapter: the resolved table name, SeekKey used as a
                // Select filter, and the first match only.
                DataRow[] drs = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr = (drs.Length != 0) ? drs[0] : null;

                // Update_FieldName receives null when no row matches and decides which struct to
                // return in that case.
                return Update_FieldName(dr);
            }


            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Entity_FieldName _Info)
            {
                bool _Result = false;

                _Key = Set_TableKey(_Key);

                // The key's table name is stored on the shared layer before anything reads it,
                // because the rest of the method indexes tables by _DBLayer.SQL_Table.
                _DBLayer.SQL_Table = _Key.TableName;

                // Evaluated before the try block, so its exceptions are not caught here. A true
                // result means EDIT.
                string Process_Mode = (Check_RecordExist(_Key, ref _DBLayer) == true) ? "EDIT" : "NEW";

                try
                {
                    if (Process_Mode == "NEW")
                    {
                        // The row stays detached while Save_TableRow fills it, and only Rows.Add
                        // attaches it to the table.
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                    }
                    else
                    {
                        // If SeekKey matches several loaded rows, only the first one receives the
                        // new values.
                        DataRow[] drs = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);

                        if (drs.Length != 0)
                        {
                            DataRow Data_Row = drs[0];

                            Save_TableRow(Data_Row, _Info);
                        }
                        else
                        {
                            // The insert fallback for a record that the check found but the local
                            // table does not contain.
                            DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                        }
                    }

                    // The method's result depends only on whether Update_DBAdapter reports
                    // success.
                    if (!Update_DBAdapter(_DBLayer))
                    {
                        _Result = false;
                    }
                    else
                    {
                        _Result = true;
                    }
                }
                catch (Exception exp)
                {
                    // Shows the exception source and message under the caption "Save Record Info",
                    // then returns false.
                    MessageBox.Show(string.Format("{0}\n{1}", exp.Source, exp.Message), "Save Record Info");

                    _Result = false;
                }

                return _Result;
            }
        }

        #endregion
        

        #region Vessel_Info

        /// <summary>
        /// Follows the same fetch and save flow. It differs in building its error caption from
        /// Msg_Title and in indexing tables by _Key.TableName, which equals _DBLayer.SQL_Table once
        /// that has been assigned.
        /// </summary>
        public abstract class Vessel_Info : Record_Adapter
        {
            /// <summary>
            /// The base of the error caption. SaveRecord_DBAdapter appends " Info", which gives
            /// "Shipment Details Info".
            /// </summary>
            private string Msg_Title = "Shipment Details";

            public struct Entity_FieldName
            {
                public string BranchID;
                public string Folder_No;
                public string Decl_Type; 
                public DateTime ETA_Date;
                public string Vessel_ID;
                public string Voyage_No;
                public string Call_Sign;
                public string Nationality;
                public string Ship_Flag;
                public string Origin;
                public bool With_Vessel2;
                public string SCN_No2;
                public string Voy_No2;
                public string VesselID2;
                public string Nationality2;
                public string Ship_Flag2;
                public string Discharge_Port2;
                public bool Rec_Exist;

                /// <summary>
                /// Returns a fresh defaulted struct without touching the receiver. ETA_Date starts
                /// as Default.DateValue, With_Vessel2 and Rec_Exist as false, and every text field,
                /// including the second set ending in 2, as an empty string.
                /// </summary>
                public Entity_FieldName Init_FieldName()
                {
                    Entity_FieldName Info = new Entity_FieldName();

                    Info.BranchID = "";
                    Info.Folder_No = "";
                    Info.Decl_Type = "";
                    Info.ETA_Date = Default.DateValue;
                    Info.Voyage_No = "";
                    Info.Call_Sign = "";
                    Info.Vessel_ID = "";
                    Info.Nationality = "";
                    Info.Ship_Flag = "";
                    Info.Origin = "";
                    Info.With_Vessel2 = false;
                    Info.SCN_No2 = "";
                    Info.Voy_No2 = "";
                    Info.VesselID2 = "";
                    Info.Nationality2 = "";
                    Info.Ship_Flag2 = "";
                    Info.Discharge_Port2 = "";
                    Info.Rec_Exist = false;

                    return Info;
                }
            }


            /// <summary>
            /// Save_TableRow
            /// </summary>
            /// <param name="dr"></param>
            /// <param name="_Info"></param>
            abstract public void Save_TableRow(DataRow dr, Entity_FieldName _Info);


            /// <summary>
            /// Update_FieldName
            /// </summary>
            /// <param name="dr"></param>
            /// <returns>Update_FieldName</returns>
            abstract public Entity_FieldName Update_FieldName(DataRow dr);


            /// <summary>
            /// getTableKey
            /// </summary>
            /// <param name="_Info"></param>
            /// <returns>Get_TableKey</returns>
            abstract public Appl_TableKey Get_TableKey(Entity_FieldName _Info);
            

            /// <summary>
            /// Fetch Table Record from Database
            /// </summary>
            /// <param name="_Key"></param>
            /// <returns>Fetch_Record</returns>
            public Entity_FieldName Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                // Selects the first row matching SeekKey in the resolved table, or null when none
                // matches. A missing table or a bad filter throws here uncaught.
                DataRow[] drs = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr = (drs.Length != 0) ? drs[0] : null;

                // The subclass builds the struct from that row and has to handle the null case.
                return Update_FieldName(dr);
            }
            

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Entity_FieldName _Info)
            {
                bool _Result = false;

                _Key = Set_TableKey(_Key);

                // Set before the existence check, so the layer handed to Check_RecordExist and
                // Update_DBAdapter names this table.
                _DBLayer.SQL_Table = _Key.TableName;

                // Outside the try block, so exceptions here reach the caller. A true result
                // selects EDIT.
                string Process_Mode = (Check_RecordExist(_Key, ref _DBLayer) == true) ? "EDIT" : "NEW";

                try
                {
                    if (Process_Mode == "NEW")
                    {
                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                    }
                    else
                    {
                        // Selects again in the local table, because existence was judged by
                        // Check_RecordExist and not by this table's rows.
                        DataRow[] drs = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (drs.Length != 0)
                        {
                            DataRow Data_Row = drs[0];

                            Save_TableRow(Data_Row, _Info);
                        }
                        else
                        {
                            // Falls back to adding a new row when no local row matches, so EDIT
                            // mode can still end in an insert.
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                        }
                    }

                    // Returns true only when the adapter update succeeds. Otherwise it returns
                    // false.
                    if (!Update_DBAdapter(_DBLayer))
                    {
                        _Result = false;
                    }
                    else
                    {
                        _Result = true;
                    }
                }
                catch (Exception exp)
                {
                    // Shows the source and message under the caption built from Msg_Title, then
                    // returns false.
                    MessageBox.Show(string.Format("{0}\n{1}", exp.Source, exp.Message), Msg_Title + " Info");

                    _Result = false;
                }

                return _Result;
            }
        }
        #endregion
    }
}
