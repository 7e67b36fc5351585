/*
 * Holds three abstract Record_Adapter bases for a vessel arrival notice, covering header, remark
 * and shipment data. Each has its own Entity_FieldName struct and an Init_FieldName that returns a
 * blank record. All three read by filtering a DataSet table with the key's SeekKey and converting
 * the first match, or null, through the subclass's Update_FieldName. All three save by choosing
 * insert or edit through Check_RecordExist, having the subclass fill the row, then calling the
 * inherited Update_DBAdapter and returning its outcome, with a message box for caught exceptions.
 * They differ in their fields, in their message box captions and in which name they use to index
 * the table.
 */
using System;
using System.Data;

using SolvoRio.Library;
using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;
using SolvoRio.RA_Define;
using SolvoRio.CALVIVIO.BaseClass;

namespace SolvoRio.RA_DBBaseClass.EMS_Class
   {
    public class VslArrival_Notice
       {
        /// <summary>
        /// Header part of the notice. The concrete subclass supplies the column mapping and the
        /// key, while this class picks the row and drives the save.
        /// </summary>
        public abstract class Header_Info : Record_Adapter
           {
            #region "IO Field Definition"
            /// <summary>
            /// Message box caption used when a header save throws.
            /// </summary>
            private string Msg_Title = "Header Info";

            /// <summary>
            /// Header record. Because it is a value type, Save_TableRow receives a copy and
            /// Fetch_Record hands the caller a fresh value on each call.
            /// </summary>
            public struct Entity_FieldName
               {
                public string BranchID;
                public string Job_No;
                public DateTime Open_Date;
                public string Trpt_Type;
                public string Job_Status;
                public string Principal_SA;
                public bool With_Charter;
                public string Charter_Code;
                public string Port_Discharge;
                public string Custom_Station;
                public bool With_Remark;

                /// <summary>
                /// Builds and returns a new blank record instead of clearing the receiver, so it
                /// must be assigned, as in h = h.Init_FieldName(). Strings become string.Empty,
                /// flags false and Open_Date Default.DateValue, whereas new Entity_FieldName()
                /// alone would leave null strings and DateTime.MinValue.
                /// </summary>
                public Entity_FieldName Init_FieldName()
                   {
                    Entity_FieldName _Entity_FieldName;
                    _Entity_FieldName = new Entity_FieldName();

                    _Entity_FieldName.BranchID = string.Empty;
                    _Entity_FieldName.Job_No = string.Empty;
                    _Entity_FieldName.Open_Date = Default.DateValue;
                    _Entity_FieldName.Trpt_Type = string.Empty;
                    _Entity_FieldName.Job_Status = string.Empty;
                    _Entity_FieldName.Principal_SA = string.Empty;
                    _Entity_FieldName.With_Charter = false;
                    _Entity_FieldName.Charter_Code = string.Empty;
                    _Entity_FieldName.Port_Discharge = string.Empty;
                    _Entity_FieldName.Custom_Station = string.Empty;
                    _Entity_FieldName.With_Remark = false;

                    return _Entity_FieldName;
                   }
               }
            #endregion

            protected Header_Info()
               { }

            /// <summary>
            /// Set_TableKey normalises the key first. With several matches only the first row is
            /// converted, and with none Update_FieldName gets null. Exceptions, for instance from a
            /// TableName absent from DBDataset, are not caught here.
            /// </summary>
            public Entity_FieldName Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
               {
                _Key = Set_TableKey(_Key);

                DataRow[] SrcArr = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = SrcArr.Length > 0 ? SrcArr[0] : null;
                return Update_FieldName(dr);
                }

            /// <summary>
            /// Returns true only when Update_DBAdapter reports success. SQL_Table is set before
            /// Check_RecordExist so the DBLayer_Value it receives by reference names the key's
            /// table. Because Check_RecordExist runs outside the try block, its exceptions reach
            /// the caller.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Entity_FieldName _Info)
               {
                bool Result = false;
                _Key = Set_TableKey(_Key);
                
                _DBLayer.SQL_Table = _Key.TableName;
                string _EditMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                   {
                    // The row is populated before Rows.Add so the DataTable's constraint checks on
                    // Add see real values rather than an empty row.
                    if (_EditMode == "NEW")
                       {
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                       }
                    else
                       {
                        // Check_RecordExist may report a record that the in-memory table does not
                        // hold. In that case the else branch inserts it, so an EDIT save still
                        // writes the record.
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

                    // Rows added or edited above stay in DBDataset with pending changes, whether
                    // the update fails here or an exception is caught below.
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
                    System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), Msg_Title);
                    Result = false;  /* Update unsuccessful ! */
                   }

                return Result;
                }

            /// <summary>
            /// Update_FieldName must handle the null row that Fetch_Record passes when nothing
            /// matches.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, Entity_FieldName _Info);
            public abstract Entity_FieldName Update_FieldName(DataRow dr);

            public abstract Appl_TableKey Get_TableKey(Entity_FieldName _Info);
            }

        /// <summary>
        /// Remark part of the notice. Unlike the other two adapters it declares no Msg_Title field,
        /// and it captions its error box with a literal.
        /// </summary>
        public abstract class Remark_Info : Record_Adapter
           {
            #region "IO Field Definition"
            /// <summary>
            /// Record of three remark strings alongside BranchID, Job_No and a Rec_Exist flag.
            /// </summary>
            public struct Entity_FieldName
               {
                public string BranchID;
                public string Job_No;
                public string Change_Remark;
                public string Loading_Remark;
                public string Discharge_Remark;
                public bool Rec_Exist;

                /// <summary>
                /// Returns a new record with every string empty and Rec_Exist false. The receiver
                /// is untouched, so the result must be assigned.
                /// </summary>
                public Entity_FieldName Init_FieldName()
                   {
                    Entity_FieldName _Entity_FieldName;
                    _Entity_FieldName = new Entity_FieldName();

                    _Entity_FieldName.BranchID = string.Empty;
                    _Entity_FieldName.Job_No = string.Empty;
                    _Entity_FieldName.Change_Remark = string.Empty;
                    _Entity_FieldName.Loading_Remark = string.Empty;
                    _Entity_FieldName.Discharge_Remark = string.Empty;
                    _Entity_FieldName.Rec_Exist = false;

                    return _Entity_FieldName;
                   }
               }
            #endregion

            protected Remark_Info()
               { }

            /// <summary>
            /// Same lookup as Header_Info: the first SeekKey match is converted, and null is passed
            /// on when there is none.
            /// </summary>
            public Entity_FieldName Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
               {
                _Key = Set_TableKey(_Key);

                DataRow[] SrcArr = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = SrcArr.Length > 0 ? SrcArr[0] : null;
                return Update_FieldName(dr);
                }

            /// <summary>
            /// Follows Header_Info's insert-or-edit flow and its return rule. It differs in which
            /// name indexes the table.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Entity_FieldName _Info)
               {
                bool Result = false;
                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;
                string _EditMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                   {
                    if (_EditMode == "NEW")
                       {
                        // Indexes the table by _Key.TableName rather than SQL_Table. The two are
                        // equal unless Check_RecordExist reassigned SQL_Table through the ref
                        // parameter.
                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
                        Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                       }
                    else
                       {
                        DataRow[] dArr = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (dArr.Length > 0)
                           {
                            DataRow dr = dArr[0];
                            Save_TableRow(dr, _Info);
                           }
                        else
                           {
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
                            Save_TableRow(dr, _Info);
                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                           }
                       }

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
                    // The caption is the literal "Remark Table Info" because this class has no
                    // Msg_Title.
                    System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), "Remark Table Info");
                    Result = false;  /* Update unsuccessful ! */
                   }

                return Result;
                }

            public abstract void Save_TableRow(DataRow dr, Entity_FieldName _Info);
            public abstract Entity_FieldName Update_FieldName(DataRow dr);

            public abstract Appl_TableKey Get_TableKey(Entity_FieldName _Info);
            }

        /// <summary>
        /// Shipment part of the notice, carrying vessel, voyage and port-call data with two ETA/ETD
        /// pairs. Like Remark_Info, it indexes tables by _Key.TableName.
        /// </summary>
        public abstract class Shipment_Info : Record_Adapter
           {
            #region "IO Field Definition"
            /// <summary>
            /// Used as the argument of a format string at the catch, not as the bare caption.
            /// </summary>
            private string Msg_Title = "Shipment Details";
            public struct Entity_FieldName
               {
                public string BranchID;
                public string Job_No;
                public string Vessel_ID;
                public string Voyage_No;
                public string Call_Sign;
                public string Arrival_Port;
                public string LastCall_Port;
                public string NextCall_Port;
                public string FinalCall_Port;
                public string PortAt_MY;
                public string Entry_Point;
                public string PortOpr_1;
                public string Pilotage_1;
                public DateTime ETA_1;
                public DateTime ETD_1;
                public bool With_2PortOpr;
                public string PortOpr_2;
                public string Pilotage_2;
                public DateTime ETA_2;
                public DateTime ETD_2;

                /// <summary>
                /// Returns a new blank record: strings empty, With_2PortOpr false, and all four
                /// ETA/ETD fields set to Default.DateValue, so both port sets start from the same
                /// date value. The result must be assigned, since the struct it is called on is not
                /// changed.
                /// </summary>
                public Entity_FieldName Init_FieldName()
                   {
                    Entity_FieldName _Entity_FieldName;
                    _Entity_FieldName = new Entity_FieldName();

                    _Entity_FieldName.BranchID = string.Empty;
                    _Entity_FieldName.Job_No = string.Empty;
                    _Entity_FieldName.Vessel_ID = string.Empty;
                    _Entity_FieldName.Voyage_No = string.Empty;
                    _Entity_FieldName.Call_Sign = string.Empty;
                    _Entity_FieldName.Arrival_Port = string.Empty;
                    _Entity_FieldName.LastCall_Port = string.Empty;
                    _Entity_FieldName.NextCall_Port = string.Empty;
                    _Entity_FieldName.FinalCall_Port = string.Empty;
                    _Entity_FieldName.PortAt_MY = string.Empty;
                    _Entity_FieldName.Entry_Point = string.Empty;
                    _Entity_FieldName.PortOpr_1 = string.Empty;
                    _Entity_FieldName.Pilotage_1 = string.Empty;
                    _Entity_FieldName.ETA_1 = Default.DateValue;
                    _Entity_FieldName.ETD_1 = Default.DateValue;
                    _Entity_FieldName.With_2PortOpr = false;
                    _Entity_FieldName.PortOpr_2 = string.Empty;
                    _Entity_FieldName.Pilotage_2 = string.Empty;
                    _Entity_FieldName.ETA_2 = Default.DateValue;
                    _Entity_FieldName.ETD_2 = Default.DateValue;

                    return _Entity_FieldName;
                   }
               }
            #endregion

            protected Shipment_Info()
               { }

            /// <summary>
            /// Converts the first SeekKey match, or null when there is none, through
            /// Update_FieldName. Exceptions are left to the caller.
            /// </summary>
            public Entity_FieldName Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
               {
                _Key = Set_TableKey(_Key);

                DataRow[] SrcArr = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = SrcArr.Length > 0 ? SrcArr[0] : null;
                return Update_FieldName(dr);
                }

            /// <summary>
            /// Inserts when Check_RecordExist is false; otherwise it edits the first in-memory
            /// match, or inserts if there is none. It then returns Update_DBAdapter's result, and
            /// caught exceptions yield false.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Entity_FieldName _Info)
               {
                bool Result = false;
                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;
                string _EditMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                   {
                    if (_EditMode == "NEW")
                       {
                        // Filled before Rows.Add so constraint checks on Add see the record's
                        // values.
                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
                        Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                       }
                    else
                       {
                        DataRow[] dArr = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (dArr.Length > 0)
                           {
                            DataRow dr = dArr[0];
                            Save_TableRow(dr, _Info);
                           }
                        else
                           {
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
                            Save_TableRow(dr, _Info);
                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                           }
                       }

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
                    // string.Format("{0} Info", Msg_Title) gives the caption "Shipment Details
                    // Info". The body shows ex.Source and ex.Message on separate lines.
                    System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), string.Format("{0} Info", Msg_Title));
                    Result = false;  /* Update unsuccessful ! */
                   }

                return Result;
                }

            /// <summary>
            /// Update_FieldName must cope with a null row. Save_TableRow writes into either a
            /// detached new row or an existing one.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, Entity_FieldName _Info);
            public abstract Entity_FieldName Update_FieldName(DataRow dr);

            public abstract Appl_TableKey Get_TableKey(Entity_FieldName _Info);
            }
       }
   }
