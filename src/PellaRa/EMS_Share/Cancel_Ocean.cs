/*
 * Defines an abstract base that stores and loads HeaderTrx.Cancellation values through DataRows,
 * with subclasses supplying the column mapping and the table key. Fetch_Record looks rows up in a
 * DataSet the caller passes in. SaveRecord_DBAdapter works on the dataset inside the caller's
 * DBLayer_Value: it picks an insert or an in-place edit, fills the row, and then calls
 * Update_DBAdapter.
 */
using System;
using System.Data;
using System.Windows.Forms;

using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;
using SolvoRio.ZallaZo.EMS_Share;

namespace SolvoRio.PellaRa.EMS_Share
{
    public abstract class Cancel_Ocean : SolvoRio.CALVIVIO.BaseClass.Record_Adapter
    {
        private string _Title = "Manifest Cancel";

        public abstract void Save_TableRow(DataRow                      dr, 
                                           HeaderTrx.Cancellation _Info);

        public abstract HeaderTrx.Cancellation Update_FieldName(DataRow dr);

        public abstract Appl_TableKey Get_TableKey(HeaderTrx.Cancellation _Info);

        /// <summary>
        /// The key is first passed through Set_TableKey, and its TableName and SeekKey pick the
        /// table and the filter; a null row goes to Update_FieldName when nothing matches.
        /// </summary>
        public HeaderTrx.Cancellation Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
        {
            _Key = Set_TableKey(_Key);

            DataRow[] SArray  = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
            DataRow   Sel_Row = SArray.Length == 0 ? null : SArray[0];

            return Update_FieldName(Sel_Row);
        }

        public bool SaveRecord_DBAdapter(Appl_TableKey                  _Key       ,
                                         ref DBLayer_Value          _DBLayer   ,
                                             HeaderTrx.Cancellation _Info)
        {
            bool Result = false;

            _Key           = Set_TableKey(_Key);
            _DBLayer.SQL_Table = _Key.TableName;

            // The mode comes from Check_RecordExist, which receives the same DBLayer_Value by ref
            // after SQL_Table has been set from the key.
            string RecordType = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
            try
            {
                if (RecordType == "NEW")
                {
                    // The new row is filled while still detached and only then added, so the table
                    // sees the finished values when Rows.Add runs.
                    DataRow NewRow     = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                    Save_TableRow(NewRow, _Info);
                    _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(NewRow);                      
                }
                else
                {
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

                // Result is true only when Update_DBAdapter reports success.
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
              // Errors are reported to the user in a message box and end as false, so callers get
              // no exception from this block.
              MessageBox.Show(string.Format("{0}\n{1}", Ex.Source, Ex.Message), _Title);
              Result = false;
            }

            return Result;
        }
    }
}
