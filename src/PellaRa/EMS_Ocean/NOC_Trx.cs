/*
 * Two abstract record adapters, one for NOC_Trx.HeaderTrx objects and one for NOC_Trx.Container
 * objects, share the same save logic on top of Record_Adapter. Subclasses supply the column
 * mapping through Save_TableRow, Update_FieldName, Get_TableKey and Fetch_Record.
 * SaveRecord_DBAdapter normalises the key, chooses between adding and editing a row in the dataset
 * held by the caller's DBLayer_Value, and then commits through Update_DBAdapter. The DBLayer_Value
 * is passed by ref, so its SQL_Table and dataset changes remain visible to the caller after the
 * call.
 */
namespace SolvoRio.PellaRa.EMS_Ocean
{
  using SolvoRio.Library;
  using SolvoRio.Library_Resources;

  using SolvoRio.ZallaZo.EMS_Ocean;

  public abstract class NOC_Trx : CALVIVIO.BaseClass.Record_Adapter
  {
    /// <summary>
    /// Copies _Info into dr. It is called on fresh rows from NewRow and on rows already in the
    /// table, so implementations have to handle either kind.
    /// </summary>
    public abstract void Save_TableRow(System.Data.DataRow dr, ZallaZo.EMS_Ocean.NOC_Trx.HeaderTrx _Info);

    public abstract ZallaZo.EMS_Ocean.NOC_Trx.HeaderTrx Fetch_Record(Library_Resources.Appl_TableKey _Key, System.Data.DataSet DBDataset);

    public abstract ZallaZo.EMS_Ocean.NOC_Trx.HeaderTrx Update_FieldName(System.Data.DataRow dr);

    public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.EMS_Ocean.NOC_Trx.HeaderTrx _Info);


    /// <summary>
    /// Returns true only when Update_DBAdapter reports success. Any exception inside the try is
    /// shown in a message box and gives false. Set_TableKey and Check_RecordExist run before the
    /// try, so exceptions from them reach the caller instead.
    /// </summary>
    public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.EMS_Ocean.NOC_Trx.HeaderTrx _Info)
    {
      bool Is_OK = false;

      // Reassigning the parameter changes only this call's copy of _Key, not the caller's
      // variable.
      _Key = Set_TableKey(_Key);
      // SQL_Table is assigned before this check, so Check_RecordExist sees this key's table.
      _DBLayer.SQL_Table = _Key.TableName;
      // The existence check picks the branch: true leads to "EDIT" (update the row), false leads
      // to "NEW" (insert one).
      var status = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

      try
      {
        if (status == "NEW")
        {
          var dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
          Save_TableRow(dr, _Info);
          _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
        }
        else // Update
        {
          // SeekKey is a DataTable.Select filter. If several rows match, only drs[0] is
          // overwritten.
          var drs = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
          if (drs.Length != 0)
          {
            var dr = drs[0];
            Save_TableRow(dr, _Info);
          }
          else
          {
            // The record can exist per Check_RecordExist yet be absent from the loaded table. In
            // that case a new row is added, so every path ends with a row holding _Info.
            var dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
            Save_TableRow(dr, _Info);
            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
          }
        } // if status == NEW

        // One Update_DBAdapter call commits the single row change. Its result becomes the method's
        // return value.
        if (Update_DBAdapter(_DBLayer) == false)
        {
          Is_OK = false;
        }
        else
        {
          Is_OK = true;
        }
      }
      catch (System.Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), "NOC Info");
        Is_OK = false;
      }

      return Is_OK;
    }
  } // Class NOC_Trx

  public abstract class NOC_CT : CALVIVIO.BaseClass.Record_Adapter
  {
    public abstract void Save_TableRow(System.Data.DataRow dr, ZallaZo.EMS_Ocean.NOC_Trx.Container _Info);

    public abstract ZallaZo.EMS_Ocean.NOC_Trx.Container Fetch_Record(Library_Resources.Appl_TableKey _Key, System.Data.DataSet DBDataset);

    public abstract ZallaZo.EMS_Ocean.NOC_Trx.Container Update_FieldName(System.Data.DataRow dr);

    public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.EMS_Ocean.NOC_Trx.Container _Info);


    /// <summary>
    /// Same flow as NOC_Trx.SaveRecord_DBAdapter, typed on NOC_Trx.Container. The row is chosen by
    /// the same key filter and committed by a single Update_DBAdapter call.
    /// </summary>
    public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.EMS_Ocean.NOC_Trx.Container _Info)
    {
      bool Is_OK = false;

      _Key = Set_TableKey(_Key);
      // Runs after SQL_Table is set, as in NOC_Trx.SaveRecord_DBAdapter.
      _DBLayer.SQL_Table = _Key.TableName;
      var status = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

      try
      {
        if (status == "NEW")
        {
          var dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
          Save_TableRow(dr, _Info);
          _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
        }
        else // Update
        {
          var drs = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
          if (drs.Length != 0)
          {
            var dr = drs[0];
            Save_TableRow(dr, _Info);
          }
          else
          {
            // Fallback for a record reported as existing but not present in the loaded table.
            var dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
            Save_TableRow(dr, _Info);
            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
          }
        } // if status == NEW

        if (Update_DBAdapter(_DBLayer) == false)
        {
          Is_OK = false;
        }
        else
        {
          Is_OK = true;
        }
      }
      catch (System.Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), "NOC Info");
        Is_OK = false;
      }

      return Is_OK;
    }
  } // Class NOC_CT

}
