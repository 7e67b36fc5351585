/*
 * Gives the house transaction document two abstract Record_Adapter bases, one for header records
 * and one for shipment cargo records, and both use the same read and save flow. Reading filters a
 * table of a caller-supplied DataSet with the key's SeekKey and passes the first match, or null,
 * to the subclass for conversion. Saving has the subclass fill a new or matched row, then hands
 * the DBLayer_Value to the inherited Update_DBAdapter and reports the outcome as a bool. A message
 * box is shown when an exception is caught.
 */
using System;
using System.Data;

using SolvoRio.Library;
using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;
using SolvoRio.RA_Define;
using SolvoRio.CALVIVIO.BaseClass;

using SolvoRio.ZallaZo.EMS_House;

namespace SolvoRio.PellaRa.EMS_House
   {
    public class HouseTrx_Doc
       {
        /// <summary>
        /// Concrete subclasses supply the row mapping. Because this nested class is itself named
        /// HeaderInfo, the record type is written as HouseDoc_Trx.HeaderInfo so it does not resolve
        /// to this class.
        /// </summary>
        public abstract class HeaderInfo : Record_Adapter
           {
            #region "IO Field Definition"
            /// <summary>
            /// Caption of the message box raised when a save throws.
            /// </summary>
            private string Msg_Title = "Header Info";
            #endregion

            protected HeaderInfo()
               { }

            /// <summary>
            /// The key is normalised through the inherited Set_TableKey before its TableName and
            /// SeekKey are used. When several rows match, only the first is converted. When none
            /// match, Update_FieldName receives null. Nothing here catches exceptions, so a
            /// malformed SeekKey or a TableName missing from DBDataset reaches the caller.
            /// </summary>
            public HouseDoc_Trx.HeaderInfo Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
               {
                _Key = Set_TableKey(_Key);

                DataRow[] SrcArr = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = SrcArr.Length > 0 ? SrcArr[0] : null;
                return Update_FieldName(dr);
                }

            /// <summary>
            /// Returns true only when Update_DBAdapter reports success. Check_RecordExist runs
            /// outside the try block, so its exceptions reach the caller instead of the message
            /// box.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, HouseDoc_Trx.HeaderInfo _Info)
               {
                bool Result = false;
                _Key = Set_TableKey(_Key);

                // Assigned before Check_RecordExist so the DBLayer_Value it receives by reference
                // already names the key's table. Being a ref parameter, the caller sees this
                // assignment too.
                _DBLayer.SQL_Table = _Key.TableName;
                string _EditMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                   {
                    if (_EditMode == "NEW")
                       {
                        // The new row is filled before Rows.Add because DataTable checks
                        // constraints such as non-null and unique columns when a row is added, and
                        // an empty row could fail them.
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                       }
                    else
                       {
                        // Even in EDIT mode the row may be absent from the in-memory table. In
                        // that case the else branch adds it as a new row, so the record is still
                        // written.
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

                    // Rows added or edited above stay in DBDataset with their pending changes,
                    // whether this reports failure or an exception is caught below.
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
            /// Save_TableRow writes a record into either a detached new row or an existing one.
            /// Update_FieldName must turn a row, including the null that Fetch_Record passes on no
            /// match, into a record.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, HouseDoc_Trx.HeaderInfo _Info);
            public abstract HouseDoc_Trx.HeaderInfo Update_FieldName(DataRow dr);

            public abstract Appl_TableKey Get_TableKey(HouseDoc_Trx.HeaderInfo _Info);
            }

        /// <summary>
        /// Same flow as HeaderInfo, typed for HouseDoc_Trx.ShipCargo records, with error boxes
        /// titled "Shipment_Cargo Info".
        /// </summary>
        public abstract class ShipCargo : Record_Adapter
           {
            #region "IO Field Definition"
            private string Msg_Title = "Shipment_Cargo Info";
            #endregion

            protected ShipCargo()
               { }

            public HouseDoc_Trx.ShipCargo Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
               {
                _Key = Set_TableKey(_Key);

                DataRow[] SrcArr = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = SrcArr.Length > 0 ? SrcArr[0] : null;
                return Update_FieldName(dr);
                }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, HouseDoc_Trx.ShipCargo _Info)
               {
                bool Result = false;
                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;
                string _EditMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                   {
                    if (_EditMode == "NEW")
                       {
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                       }
                    else
                       {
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

            public abstract void Save_TableRow(DataRow dr, HouseDoc_Trx.ShipCargo _Info);
            public abstract HouseDoc_Trx.ShipCargo Update_FieldName(DataRow dr);

            public abstract Appl_TableKey Get_TableKey(HouseDoc_Trx.ShipCargo _Info);
            }
       }
   }
