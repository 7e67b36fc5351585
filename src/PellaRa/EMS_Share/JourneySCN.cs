/*
 * Defines an abstract base that loads and saves JobTrx.JourneySCN values through a DataSet table,
 * with Save_TableRow, Update_FieldName and Get_TableKey left to subclasses. Fetch_Record selects
 * by the key's filter and converts the first hit. SaveRecord_DBAdapter decides between a new row
 * and an existing one, fills it through Save_TableRow, and then calls Update_DBAdapter.
 */
using System;
using System.Data;
using System.Windows.Forms;

using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;

using SolvoRio.ZallaZo.EMS_Share;

namespace SolvoRio.PellaRa.EMS_Share
{
    public abstract class JourneySCN: SolvoRio.CALVIVIO.BaseClass.Record_Adapter
    {
        private string Msg_Title =  "SCN Info";

        public abstract void Save_TableRow(DataRow           dr, 
                                           JobTrx.JourneySCN _Info);

        public abstract JobTrx.JourneySCN Update_FieldName(DataRow dr);

        public abstract Appl_TableKey Get_TableKey(JobTrx.JourneySCN _Info);

        /// <summary>
        /// The returned value comes from Update_FieldName, which gets null when SeekKey matches no
        /// row.
        /// </summary>
        public JobTrx.JourneySCN Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
        {
            _Key = Set_TableKey(_Key);

            DataRow[] SArray  = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
            DataRow   Sel_Row = SArray.Length == 0 ? null : SArray[0];

            return Update_FieldName(Sel_Row);
        }

        public bool SaveRecord_DBAdapter(Appl_TableKey                _Key       ,
                                         ref DBLayer_Value        _DBLayer   ,
                                             JobTrx.JourneySCN _Info)
        {
            bool Result = false;

            _Key           = Set_TableKey(_Key);
            _DBLayer.SQL_Table = _Key.TableName;

            // Check_RecordExist runs before the try, so an exception from it propagates instead of
            // being shown in a message box.
            string RecordType = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
            try
            {
                if (RecordType == "NEW")
                {
                    // In NEW mode no lookup is made; a row is created, filled while detached, and
                    // then added.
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
                        // A missing row in EDIT mode falls back to adding a new one, so the save
                        // still writes its values.
                        DataRow NewRow = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        Save_TableRow(NewRow, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(NewRow);
                    }
                }

                // Result follows the bool from Update_DBAdapter.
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
              // Caught errors are shown with source and message under "SCN Info" and turned into a
              // false return.
              MessageBox.Show(string.Format("{0}\n{1}", Ex.Source, Ex.Message), Msg_Title);
              Result = false;
            }

            return Result;
        }
    }
}
