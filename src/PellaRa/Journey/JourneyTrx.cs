/*
 * Six abstract adapters, one per kind of journey record, move data between a typed info value from
 * SolvoRio.ZallaZo.Journey.JourneyTrx and a DataRow in a DataSet table, and all six follow the
 * same pattern. Each subclass supplies three members: Save_TableRow copies info fields into a row,
 * Update_FieldName builds an info value from a row, and Get_TableKey builds the table key for an
 * info value. Fetch_Record and SaveRecord_DBAdapter first pass the key through Set_TableKey from
 * the base class, then use its TableName and SeekKey to find the row. Saving fills or adds the row
 * in the DataSet, then calls Update_DBAdapter, and returns false instead of throwing when a step
 * inside it fails.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;
using SolvoRio.ZallaZo.Journey;
using SolvoRio.CALVIVIO.BaseClass;

namespace SolvoRio.PellaRa.Journey
{
    /// <summary>
    /// This class only holds the nested adapters. Inside it, the names JourneyTrx, Arrival,
    /// HeaderInfo and Remark resolve to this class and its nested types before any imported type.
    /// That is why every ZallaZo info type is written with its full namespace.
    /// </summary>
    public class JourneyTrx
    {
        public JourneyTrx()
        {
        }
        /// <summary>
        /// Adapter for Arrival info values. A subclass writes only the three abstract members;
        /// lookup and save stay here.
        /// </summary>
        public abstract class Arrival : Record_Adapter
        {
            /// <summary>
            /// Caption of the message box shown when a save throws inside the try block.
            /// </summary>
            private string Msg_Title = "Arrival Info";

            /// <summary>
            /// Protected, so only subclasses create instances.
            /// </summary>
            protected Arrival()
            {
            }

            /// <summary>
            /// Implementations copy _Info into dr. The same call serves a detached new row and an
            /// existing row. On an edit, columns it does not set keep their old values; on a new
            /// row, they keep the column defaults.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, SolvoRio.ZallaZo.Journey.JourneyTrx.Arrival _Info);
            /// <summary>
            /// Fetch_Record calls this with null when no row matches the key, so implementations
            /// must accept a null row.
            /// </summary>
            public abstract SolvoRio.ZallaZo.Journey.JourneyTrx.Arrival Update_FieldName(DataRow dr);
            /// <summary>
            /// Builds the Appl_TableKey for an info value, in the form that Fetch_Record and
            /// SaveRecord_DBAdapter take.
            /// </summary>
            public abstract Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.Journey.JourneyTrx.Arrival _Info);

            /// <summary>
            /// Reads only the DataSet passed in, not _DBLayer. A table name that is not in the
            /// DataSet makes the Tables indexer return null, so Select throws, and nothing here
            /// catches that exception.
            /// </summary>
            public SolvoRio.ZallaZo.Journey.JourneyTrx.Arrival Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                // The key returned by Set_TableKey replaces the argument and supplies both
                // TableName and SeekKey for the lines below.
                _Key = Set_TableKey(_Key);
                // SeekKey is used as a DataTable.Select filter expression. Rows in the Deleted
                // state are not returned.
                DataRow[] rowArray = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                // If several rows match, only the first row Select returns is used; if none match,
                // dr is null.
                DataRow dr = rowArray.Length > 0 ? rowArray[0] : null;
                return Update_FieldName(dr);
            }

            /// <summary>
            /// Inserts or updates one record. It decides NEW or EDIT, writes _Info into a new or
            /// found row, then hands _DBLayer to Update_DBAdapter. Set_TableKey and
            /// Check_RecordExist run before the try block, so exceptions from them reach the caller
            /// instead of the message box.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, SolvoRio.ZallaZo.Journey.JourneyTrx.Arrival _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                // SQL_Table is set before Check_RecordExist receives _DBLayer, and the table
                // lookups below index by it.
                _DBLayer.SQL_Table = _Key.TableName;
                // _DBLayer is passed by ref, so any change Check_RecordExist makes through it is
                // seen by the rest of this method.
                string action = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
                try
                {
                    if (action == "NEW")
                    {
                        // The row is filled while still detached and only added afterwards.
                        // Constraint checks on Rows.Add, such as a primary key or a non-null
                        // column, therefore see the complete values.
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        this.Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                    }
                    else
                    {
                        // Edit path: finds the in-memory row with the same filter. Save_TableRow
                        // then changes it in place, which turns an Unchanged row into a Modified
                        // one.
                        DataRow[] rowArray = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                        if (rowArray.Length > 0)
                        {
                            DataRow dr = rowArray[0];
                            this.Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            // Check_RecordExist reported a record, but the local table holds no
                            // matching row, so a new row is added as in the NEW path.
                            DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            this.Save_TableRow(dr, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                        }
                    }
                    // The method returns what Update_DBAdapter returns, and false on an exception.
                    if (!Update_DBAdapter(_DBLayer))
                        isComplete = false;
                    else
                        isComplete = true;
                }
                catch (Exception ex)
                {
                    // Shows the exception's Source and Message on two lines under Msg_Title and
                    // does not rethrow. Callers learn of the failure only through the false
                    // return.
                    MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), Msg_Title);
                    isComplete = false;
                }
                return isComplete;
            }
        }

        /// <summary>
        /// Adapter for ExtraInfo values, with the same NEW/EDIT save and first-match fetch as
        /// Arrival. Only the info type and the caption differ.
        /// </summary>
        public abstract class Extra_Info : Record_Adapter
        {
            private string Msg_Title = "Extra Info";

            protected Extra_Info()
            {
            }

            /// <summary>
            /// Columns that this method leaves unset keep their old values when an existing row is
            /// edited.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, SolvoRio.ZallaZo.Journey.JourneyTrx.ExtraInfo _Info);
            /// <summary>
            /// Receives null from Fetch_Record when the key matches no row.
            /// </summary>
            public abstract SolvoRio.ZallaZo.Journey.JourneyTrx.ExtraInfo Update_FieldName(DataRow dr);

            /// <summary>
            /// Returns whatever Update_FieldName builds, including from a null row when Select
            /// finds nothing.
            /// </summary>
            public SolvoRio.ZallaZo.Journey.JourneyTrx.ExtraInfo Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);
                DataRow[] rowArray = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = rowArray.Length > 0 ? rowArray[0] : null;
                return Update_FieldName(dr);
            }

            /// <summary>
            /// Returns true only when Update_DBAdapter does. Exceptions from Set_TableKey and
            /// Check_RecordExist escape to the caller; only the row writes and the update are
            /// guarded.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, SolvoRio.ZallaZo.Journey.JourneyTrx.ExtraInfo _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;
                string action = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
                try
                {
                    if (action == "NEW")
                    {
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        this.Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                    }
                    else
                    {
                        // Edits in place. If Select finds nothing, the else branch adds the row
                        // instead.
                        DataRow[] rowArray = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                        if (rowArray.Length > 0)
                        {
                            DataRow dr = rowArray[0];
                            this.Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            this.Save_TableRow(dr, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                        }
                    }
                    // The result is false when the update reports false or an exception is thrown.
                    if (!Update_DBAdapter(_DBLayer))
                        isComplete = false;
                    else
                        isComplete = true;
                }
                catch (Exception ex)
                {
                    // Shows the error under the Extra Info caption and reports false.
                    MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), Msg_Title);
                    isComplete = false;
                }
                return isComplete;
            }

            /// <summary>
            /// Builds the key for an ExtraInfo value in the form the two public methods take.
            /// </summary>
            public abstract Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.Journey.JourneyTrx.ExtraInfo _Info);
        }

        /// <summary>
        /// Adapter for header records. Inside this class, the nested name HeaderInfo hides the
        /// ZallaZo type of the same name, so every parameter spells that type out in full.
        /// </summary>
        public abstract class HeaderInfo : Record_Adapter
        {
            private string Msg_Title = "Header Info";

            protected HeaderInfo()
            {
            }

            public abstract void Save_TableRow(DataRow dr, SolvoRio.ZallaZo.Journey.JourneyTrx.HeaderInfo _Info);
            /// <summary>
            /// Must accept a null row, which Fetch_Record passes when nothing matches.
            /// </summary>
            public abstract SolvoRio.ZallaZo.Journey.JourneyTrx.HeaderInfo Update_FieldName(DataRow dr);

            public SolvoRio.ZallaZo.Journey.JourneyTrx.HeaderInfo Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);
                DataRow[] rowArray = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = rowArray.Length > 0 ? rowArray[0] : null;
                return Update_FieldName(dr);
            }

            /// <summary>
            /// When Update_DBAdapter returns false, the row changes made above stay in the DataSet,
            /// because nothing here undoes them.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, SolvoRio.ZallaZo.Journey.JourneyTrx.HeaderInfo _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;
                string action = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
                try
                {
                    if (action == "NEW")
                    {
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        this.Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                    }
                    else
                    {
                        DataRow[] rowArray = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                        if (rowArray.Length > 0)
                        {
                            DataRow dr = rowArray[0];
                            this.Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            // Fallback for a record that Check_RecordExist reports but the DataSet
                            // table does not hold.
                            DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            this.Save_TableRow(dr, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                        }
                    }
                    // The result is false when the update fails or an exception occurred.
                    if (!Update_DBAdapter(_DBLayer))
                        isComplete = false;
                    else
                        isComplete = true;
                }
                catch (Exception ex)
                {
                    // Shows the error under the Header Info caption and reports false.
                    MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), Msg_Title);
                    isComplete = false;
                }
                return isComplete;
            }

            public abstract Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.Journey.JourneyTrx.HeaderInfo _Info);
        }

        /// <summary>
        /// Adapter for LastCall values, with the same NEW/EDIT save and first-match fetch as the
        /// other adapters.
        /// </summary>
        public abstract class LastCall_Info : Record_Adapter
        {
            private string Msg_Title = "Last Call";

            protected LastCall_Info()
            {
            }

            public abstract void Save_TableRow(DataRow dr, SolvoRio.ZallaZo.Journey.JourneyTrx.LastCall _Info);
            /// <summary>
            /// Receives null from Fetch_Record when no row matches.
            /// </summary>
            public abstract SolvoRio.ZallaZo.Journey.JourneyTrx.LastCall Update_FieldName(DataRow dr);

            public SolvoRio.ZallaZo.Journey.JourneyTrx.LastCall Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);
                DataRow[] rowArray = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = rowArray.Length > 0 ? rowArray[0] : null;
                return Update_FieldName(dr);
            }

            /// <summary>
            /// Same flow as the other adapters: key, existence check, row write, then
            /// Update_DBAdapter.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, SolvoRio.ZallaZo.Journey.JourneyTrx.LastCall _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;
                // NEW or EDIT is decided once, here. For EDIT, the branch below still checks the
                // DataSet itself and falls back to adding a row.
                string action = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
                try
                {
                    if (action == "NEW")
                    {
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        this.Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                    }
                    else
                    {
                        DataRow[] rowArray = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                        if (rowArray.Length > 0)
                        {
                            DataRow dr = rowArray[0];
                            this.Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            this.Save_TableRow(dr, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                        }
                    }
                    // The only path that sets isComplete to true; every other path leaves it
                    // false.
                    if (!Update_DBAdapter(_DBLayer))
                        isComplete = false;
                    else
                        isComplete = true;
                }
                catch (Exception ex)
                {
                    // Shows the error under the Last Call caption and does not rethrow.
                    MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), Msg_Title);
                    isComplete = false;
                }
                return isComplete;
            }

            public abstract Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.Journey.JourneyTrx.LastCall _Info);
        }

        /// <summary>
        /// Adapter for MultiPO values; its save errors appear under the caption held in Msg_Title.
        /// </summary>
        public abstract class Multi_PO : Record_Adapter
        {
            private string Msg_Title = "PortOpr Info";

            protected Multi_PO()
            {
            }

            public abstract void Save_TableRow(DataRow dr, SolvoRio.ZallaZo.Journey.JourneyTrx.MultiPO _Info);
            /// <summary>
            /// Receives null from Fetch_Record when no row matches.
            /// </summary>
            public abstract SolvoRio.ZallaZo.Journey.JourneyTrx.MultiPO Update_FieldName(DataRow dr);

            public SolvoRio.ZallaZo.Journey.JourneyTrx.MultiPO Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);
                DataRow[] rowArray = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = rowArray.Length > 0 ? rowArray[0] : null;
                return Update_FieldName(dr);
            }

            /// <summary>
            /// Returns true only when Update_DBAdapter does; a thrown exception inside the try
            /// yields false after the message box.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, SolvoRio.ZallaZo.Journey.JourneyTrx.MultiPO _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;
                string action = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
                try
                {
                    if (action == "NEW")
                    {
                        DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        this.Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                    }
                    else
                    {
                        // Finds the existing row by SeekKey; if it is absent, the else branch adds
                        // a new one.
                        DataRow[] rowArray = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                        if (rowArray.Length > 0)
                        {
                            DataRow dr = rowArray[0];
                            this.Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            this.Save_TableRow(dr, _Info);
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                        }
                    }
                    // isComplete becomes true only when Update_DBAdapter returns true.
                    if (!Update_DBAdapter(_DBLayer))
                        isComplete = false;
                    else
                        isComplete = true;
                }
                catch (Exception ex)
                {
                    // Caption comes from Msg_Title; the error is not rethrown.
                    MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), Msg_Title);
                    isComplete = false;
                }
                return isComplete;
            }

            public abstract Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.Journey.JourneyTrx.MultiPO _Info);
        }

        /// <summary>
        /// Adapter for Remark values. Unlike the others, it has no Msg_Title field; its caption is
        /// written directly in the catch block.
        /// </summary>
        public abstract class Remark : Record_Adapter
        {
            protected Remark()
            {
            }

            /// <summary>
            /// Columns that this method leaves unset keep their old values on an edit.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, SolvoRio.ZallaZo.Journey.JourneyTrx.Remark _Info);
            /// <summary>
            /// Receives null from Fetch_Record when the key matches no row.
            /// </summary>
            public abstract SolvoRio.ZallaZo.Journey.JourneyTrx.Remark Update_FieldName(DataRow dr);

            public SolvoRio.ZallaZo.Journey.JourneyTrx.Remark Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);
                DataRow[] rowArray = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = rowArray.Length > 0 ? rowArray[0] : null;
                return Update_FieldName(dr);
            }

            /// <summary>
            /// Same inserting-or-updating flow as the other adapters, with Set_TableKey and
            /// Check_RecordExist outside the try block.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, SolvoRio.ZallaZo.Journey.JourneyTrx.Remark _Info)
            {
                bool isComplete = false;
                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;
                string action = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
                try
                {
                    if (action == "NEW")
                    {
                        // Tables are indexed by _Key.TableName rather than _DBLayer.SQL_Table.
                        // Both hold the same name unless Check_RecordExist changes SQL_Table
                        // through the ref parameter.
                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
                        this.Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                    }
                    else
                    {
                        // Edit path: the first matching row is changed in place.
                        DataRow[] rowArray = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                        if (rowArray.Length > 0)
                        {
                            DataRow dr = rowArray[0];
                            this.Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            // Check_RecordExist reported a record the local table lacks, so a new
                            // row is added.
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
                            this.Save_TableRow(dr, _Info);
                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                        }
                    }
                    // Returns true only when Update_DBAdapter does.
                    if (!Update_DBAdapter(_DBLayer))
                        isComplete = false;
                    else
                        isComplete = true;
                }
                catch (Exception ex)
                {
                    // The caption is a literal because this adapter has no Msg_Title field.
                    MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), "Remark Table Info");
                    isComplete = false;
                }
                return isComplete;
            }

            /// <summary>
            /// Builds the key for a Remark value in the form the two public methods take.
            /// </summary>
            public abstract Appl_TableKey Get_TableKey(SolvoRio.ZallaZo.Journey.JourneyTrx.Remark _Info);
        }
    }
}
