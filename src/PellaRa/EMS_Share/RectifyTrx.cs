/*
 * Provides abstract adapters that load and save manifest cancellation, rectify amendment and
 * response message records through a DataSet. Each one builds on Record_Adapter and repeats one
 * pattern. Set_TableKey completes the key, and Fetch_Record takes the first DataTable row matching
 * SeekKey, or null, and converts it with the subclass's Update_FieldName. SaveRecord_DBAdapter
 * uses Check_RecordExist to choose between adding a row and editing the one found. It then writes
 * the fields through Save_TableRow and commits them with Update_DBAdapter. The five classes differ
 * only in record type and in the caption shown when a save throws.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;
using SolvoRio.ZallaZo.EMS_Ocean;
using SolvoRio.RA_Define;

namespace SolvoRio.PellaRa.EMS_Share
{
    /// <summary>
    /// Acts only as a container for the four nested adapters; the constructor does no work.
    /// </summary>
    public class RectifyTrx
    {
        public RectifyTrx()
        {

        }

        #region =====  Cancel Correction  =====
        /// <summary>
        /// Adapter for ZallaZo EMS_Ocean RectifyTrx.Correction records. Concrete subclasses
        /// implement Save_TableRow, Update_FieldName and Get_TableKey.
        /// </summary>
        public abstract class Cancel_TradeDoc : SolvoRio.CALVIVIO.BaseClass.Record_Adapter
        {
            private string Msg_Title = "Manifest Cancel";

            protected Cancel_TradeDoc() {  }
            public abstract void Save_TableRow(DataRow dr, SolvoRio.ZallaZo.EMS_Ocean.RectifyTrx.Correction _Info);
            public abstract SolvoRio.ZallaZo.EMS_Ocean.RectifyTrx.Correction Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.EMS_Ocean.RectifyTrx.Correction _Info);

            /// <summary>
            /// Looks only in the DataSet passed in. The table named by the key must already be
            /// loaded, or Select is called on a null table and fails.
            /// </summary>
            public SolvoRio.ZallaZo.EMS_Ocean.RectifyTrx.Correction Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] dr_List = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                // Only the first of several matching rows is read. No match hands null to
                // Update_FieldName, which must then produce an empty record.
                DataRow dr = dr_List.Length != 0 ? dr_List[0] : null;
                
                return Update_FieldName(dr);
            }

            /// <summary>
            /// The result is true only when Update_DBAdapter succeeds. An exception inside the try
            /// shows the Manifest Cancel caption and returns false.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, SolvoRio.ZallaZo.EMS_Ocean.RectifyTrx.Correction _Info)
            {
                bool _Result = false;

                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;

                // The existence check runs before the try, so exceptions it raises are not caught
                // by this method.
                string _EditMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                {
                    if (_EditMode == "NEW")
                    {
                        DataRow new_row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                        Save_TableRow(new_row, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(new_row);
                    }
                    else
                    {
                        // The EDIT decision comes from Check_RecordExist, but the matching row may
                        // be missing from the loaded table. In that case a new row is added
                        // instead.
                        DataRow[] found_rows = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);

                        if (found_rows.Length != 0)
                        {
                            DataRow edit_row = found_rows[0];
                            Save_TableRow(edit_row, _Info);
                        }
                        else
                        {
                            DataRow new_row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                            Save_TableRow(new_row, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(new_row);
                        }
                    }

                    // Only this call sends the added or changed row to the database.
                    if (Update_DBAdapter(_DBLayer) == false) { _Result = false; }
                    else { _Result = true; }
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(string.Format("{0}\n{1}", Ex.Source, Ex.Message), Msg_Title);
                    _Result = false;
                }
                return _Result;
            }
        }
        #endregion
        #region =====  Rectify Amend  =====

        #region =====  Header Amend  =====
        /// <summary>
        /// Adapter for the ZallaZo EMS_Share Amend_Header record. The nested class shares that
        /// type's name, so the record type is written fully qualified here.
        /// </summary>
        public abstract class Amend_Header : SolvoRio.CALVIVIO.BaseClass.Record_Adapter
        {
            private string Msg_Title = "Rectify. Doc";

            protected Amend_Header() { }
            public abstract void Save_TableRow(DataRow dr, SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Amend_Header _Info);
            public abstract SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Amend_Header Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Amend_Header _Info);

            public SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Amend_Header Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                // Set_TableKey must run before the Select, because it fills TableName and SeekKey.
                _Key = Set_TableKey(_Key);

                DataRow[] dr_List = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = dr_List.Length != 0 ? dr_List[0] : null;
 
                return Update_FieldName(dr);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Amend_Header _Info)
            {
                bool _Result = false;

                _Key = Set_TableKey(_Key);
                // Storing the table name in _DBLayer tells Update_DBAdapter and the lookups below
                // which table to use.
                _DBLayer.SQL_Table = _Key.TableName;

                string _EditMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                {
                    if (_EditMode == "NEW")
                    {
                        DataRow new_row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                        Save_TableRow(new_row, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(new_row);
                    }
                    else
                    {
                        // For an existing record, the first row matching SeekKey in the loaded
                        // table is edited in place.
                        DataRow[] found_rows = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);

                        if (found_rows.Length != 0)
                        {
                            DataRow edit_row = found_rows[0];
                            Save_TableRow(edit_row, _Info);
                        }
                        else
                        {
                            DataRow new_row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                            Save_TableRow(new_row, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(new_row);
                        }
                    }

                    // The DataRow changes above stay in memory until this call commits them.
                    if (Update_DBAdapter(_DBLayer) == false) { _Result = false; }
                    else { _Result = true; }
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(string.Format("{0}\n{1}", Ex.Source, Ex.Message), Msg_Title);
                    _Result = false;
                }
                return _Result;
            }
        }
        #endregion
        #region =====  Extra Amend  =====
        /// <summary>
        /// Adapter for Amend_Extra records. It spells out System.Data types in full but otherwise
        /// follows the same load and save pattern.
        /// </summary>
        public abstract class Amend_Extra : SolvoRio.CALVIVIO.BaseClass.Record_Adapter
        {
            private string Msg_Title = "Rectify. Extra";

            protected Amend_Extra() { }
            public abstract void Save_TableRow(System.Data.DataRow dr, SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Amend_Extra _Info);
            public abstract SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Amend_Extra Update_FieldName(System.Data.DataRow dr);
            public abstract Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Amend_Extra _Info);

            public SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Amend_Extra Fetch_Record(Appl_TableKey _Key, System.Data.DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] dr_List = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                // A missing match yields null, so Update_FieldName must accept a null row.
                DataRow dr = dr_List.Length != 0 ? dr_List[0] : null;

                return Update_FieldName(dr);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Amend_Extra _Info)
            {
                bool _Result = false;

                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;

                // A false result from Check_RecordExist leads to NEW, which always adds a fresh
                // row.
                string _EditMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                {
                    if (_EditMode == "NEW")
                    {
                        DataRow new_row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                        Save_TableRow(new_row, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(new_row);
                    }
                    else
                    {
                        // Rows that exist in the database but not in the loaded table are added
                        // again as new rows below.
                        DataRow[] found_rows = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);

                        if (found_rows.Length != 0)
                        {
                            DataRow edit_row = found_rows[0];
                            Save_TableRow(edit_row, _Info);
                        }
                        else
                        {
                            DataRow new_row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                            Save_TableRow(new_row, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(new_row);
                        }
                    }

                    // A false return from Update_DBAdapter gives false without any message. Only
                    // exceptions reach the message box.
                    if (Update_DBAdapter(_DBLayer) == false) { _Result = false; }
                    else { _Result = true; }
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(string.Format("{0}\n{1}", Ex.Source, Ex.Message), Msg_Title);
                    _Result = false;
                }
                return _Result;
            }
        }
        #endregion

        #endregion

        #region =====  Cancel MFT  =====
        /// <summary>
        /// Adapter for Cancel_Header records. It shares the Manifest Cancel caption with
        /// Cancel_TradeDoc, so errors from both look the same.
        /// </summary>
        public abstract class Cancel_MFT : SolvoRio.CALVIVIO.BaseClass.Record_Adapter
        {
            private string Msg_Title = "Manifest Cancel";

            protected Cancel_MFT() {  }
            public abstract void Save_TableRow(DataRow dr, SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Cancel_Header _Info);
            public abstract SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Cancel_Header Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Cancel_Header _Info);

            public SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Cancel_Header Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                // Completing the key first makes the Select use the table and search text from the
                // subclass's Set_TableKey.
                _Key = Set_TableKey(_Key);

                DataRow[] dr_List = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = dr_List.Length != 0 ? dr_List[0] : null;
                
                return Update_FieldName(dr);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, SolvoRio.ZallaZo.EMS_Share.RectifyTrx.Cancel_Header _Info)
            {
                bool _Result = false;

                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;

                // Check_RecordExist receives the completed key together with _DBLayer, whose
                // SQL_Table has just been set.
                string _EditMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                {
                    if (_EditMode == "NEW")
                    {
                        DataRow new_row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                        Save_TableRow(new_row, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(new_row);
                    }
                    else
                    {
                        DataRow[] found_rows = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);

                        if (found_rows.Length != 0)
                        {
                            DataRow edit_row = found_rows[0];
                            Save_TableRow(edit_row, _Info);
                        }
                        else
                        {
                            DataRow new_row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

                            Save_TableRow(new_row, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(new_row);
                        }
                    }

                    // Success here is the only path that returns true.
                    if (Update_DBAdapter(_DBLayer) == false) { _Result = false; }
                    else { _Result = true; }
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(string.Format("{0}\n{1}", Ex.Source, Ex.Message), Msg_Title);
                    _Result = false;
                }
                return _Result;
            }
        }
        #endregion
    }

    /// <summary>
    /// Top-level adapter for response messages (Resp_Trx.RespMsg), outside RectifyTrx. It reaches
    /// its table through _Key.TableName, which holds the same value that is copied into
    /// _DBLayer.SQL_Table.
    /// </summary>
    public abstract class RespTrx_Msg : SolvoRio.CALVIVIO.BaseClass.Record_Adapter
    {
        protected RespTrx_Msg() {  }
        public abstract void Save_TableRow(DataRow dr, SolvoRio.ZallaZo.EMS_Share.Resp_Trx.RespMsg _Info);
        public abstract SolvoRio.ZallaZo.EMS_Share.Resp_Trx.RespMsg Update_FieldName(DataRow dr);
        public abstract Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.EMS_Share.Resp_Trx.RespMsg _Info);

        /// <summary>
        /// Same read path as the other adapters: complete the key, take the first matching row or
        /// null, then convert it.
        /// </summary>
        public SolvoRio.ZallaZo.EMS_Share.Resp_Trx.RespMsg Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
        {
            _Key = Set_TableKey(_Key);

            DataRow[] dr_List = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
            DataRow dr = dr_List.Length != 0 ? dr_List[0] : null;

            return Update_FieldName(dr);
        }
        
        /// <summary>
        /// The error caption is the literal Shipment Info, because this class declares no Msg_Title
        /// field.
        /// </summary>
        public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, SolvoRio.ZallaZo.EMS_Share.Resp_Trx.RespMsg _Info)
        {
            bool _Result = false;

            _Key = Set_TableKey(_Key);
            // SQL_Table is still set here because Update_DBAdapter and Check_RecordExist receive
            // _DBLayer rather than the key's table name.
            _DBLayer.SQL_Table = _Key.TableName;

            string _EditMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

            try
            {
                if (_EditMode == "NEW")
                {
                    DataRow new_row = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                    Save_TableRow(new_row, _Info);
                    _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(new_row);
                }
                else
                {
                    // A record reported as existing but absent from the loaded table falls through
                    // to the new-row branch.
                    DataRow[] found_rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                    if (found_rows.Length != 0)
                    {
                        DataRow edit_row = found_rows[0];
                        Save_TableRow(edit_row, _Info);
                    }
                    else
                    {
                        DataRow new_row = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        Save_TableRow(new_row, _Info);
                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(new_row);
                    }
                }

                // Commits the in-memory change and turns the adapter's answer into the method
                // result.
                if (Update_DBAdapter(_DBLayer) == false) { _Result = false; }
                else { _Result = true; }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(string.Format("{0}\n{1}", Ex.Source, Ex.Message), "Shipment Info");
                _Result = false;
            }
            return _Result;
        }
    }
}
