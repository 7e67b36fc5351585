/*
 * Two abstract record adapters map RectifyTrx.AmendTrx and RectifyTrx.AmendExtra objects to
 * DataSet rows; RectifyTrx itself holds no state. Subclasses define the columns through
 * Save_TableRow, Update_FieldName and Get_TableKey. Both adapters read by filtering a preloaded
 * DataSet with the normalised key's SeekKey. They save by editing or adding a row in the caller's
 * DBLayer_Value dataset and committing with Update_DBAdapter. Save errors show a message box with
 * the adapter's Msg_Title and return false.
 */
namespace SolvoRio.PellaRa.EMS_Ocean
{
  using SolvoRio.ZallaZo.EMS_Ocean;
  
  using SolvoRio.Library;
  using SolvoRio.Library_Resources;

  public class RectifyTrx
  {
    public abstract class AmendTrx : CALVIVIO.BaseClass.Record_Adapter
    {
      /// <summary>
      /// Caption used only by this adapter's save-error message box.
      /// </summary>
      string Msg_Title = "Rectify. Doc";

      protected AmendTrx()
      {
      }
      public abstract void Save_TableRow(System.Data.DataRow dr, ZallaZo.EMS_Ocean.RectifyTrx.AmendTrx _Info);

      public abstract ZallaZo.EMS_Ocean.RectifyTrx.AmendTrx Update_FieldName(System.Data.DataRow dr);

      public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.EMS_Ocean.RectifyTrx.AmendTrx _Info);

      /// <summary>
      /// Looks up the first row matching SeekKey in the given DataSet. Null is passed to
      /// Update_FieldName when none matches, so the subclass decides the empty result.
      /// </summary>
      public ZallaZo.EMS_Ocean.RectifyTrx.AmendTrx Fetch_Record(Library_Resources.Appl_TableKey _Key, System.Data.DataSet DBDataset)
      {
        System.Data.DataRow[] Rows;

        _Key = Set_TableKey(_Key);

        Rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
        var dr = Rows.Length != 0 ? Rows[0] : null;

        return Update_FieldName(dr);
      }

      /// <summary>
      /// The result is true only if Update_DBAdapter succeeds. Exceptions from Set_TableKey or
      /// Check_RecordExist occur before the try and reach the caller.
      /// </summary>
      public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.EMS_Ocean.RectifyTrx.AmendTrx _Info)
      {
        bool Is_OK = false;

        _Key = Set_TableKey(_Key);
        _DBLayer.SQL_Table = _Key.TableName;

        // A true result selects "EDIT", and a false result selects "NEW".
        var status = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

        try
        {
          if (status == "NEW")
          {
            var dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
            Save_TableRow(dr, _Info);
            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
          }
          else // Update
          {
            // The local table is searched with the same key filter. If several rows match, only
            // drs[0] is updated.
            var drs = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
            if (drs.Length != 0)
            {
              var dr = drs[0];
              Save_TableRow(dr, _Info);
            }
            else
            {
              // The record exists according to Check_RecordExist but is missing from the loaded
              // table, so a new row is added.
              var dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
              Save_TableRow(dr, _Info);
              _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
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
          // Exceptions inside the try appear under the "Rectify. Doc" caption.
          System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), this.Msg_Title);
          Is_OK = false;
        }

        return Is_OK;
      } // Function SaveRecord_DBAdapter
    } //Class AmendTrx

    public abstract class AmendExtra : CALVIVIO.BaseClass.Record_Adapter
    {
      string Msg_Title = "Rectify. Extra";

      protected AmendExtra()
      {
      }
      public abstract void Save_TableRow(System.Data.DataRow dr, ZallaZo.EMS_Ocean.RectifyTrx.AmendExtra _Info);

      public abstract ZallaZo.EMS_Ocean.RectifyTrx.AmendExtra Update_FieldName(System.Data.DataRow dr);

      public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.EMS_Ocean.RectifyTrx.AmendExtra _Info);

      /// <summary>
      /// Same first-match lookup as AmendTrx.Fetch_Record, typed on AmendExtra.
      /// </summary>
      public ZallaZo.EMS_Ocean.RectifyTrx.AmendExtra Fetch_Record(Library_Resources.Appl_TableKey _Key, System.Data.DataSet DBDataset)
      {
        System.Data.DataRow[] Rows;

        _Key = Set_TableKey(_Key);

        Rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
        var dr = Rows.Length != 0 ? Rows[0] : null;

        return Update_FieldName(dr);
      }

      /// <summary>
      /// Same insert-or-update and commit flow as AmendTrx.SaveRecord_DBAdapter, typed on
      /// AmendExtra.
      /// </summary>
      public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.EMS_Ocean.RectifyTrx.AmendExtra _Info)
      {
        bool Is_OK = false;

        _Key = Set_TableKey(_Key);
        _DBLayer.SQL_Table = _Key.TableName;

        var status = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

        try
        {
          if (status == "NEW")
          {
            var dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
            Save_TableRow(dr, _Info);
            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
          }
          else // Update
          {
            // Only the first matching row is overwritten.
            var drs = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
            if (drs.Length != 0)
            {
              var dr = drs[0];
              Save_TableRow(dr, _Info);
            }
            else
            {
              // Fallback insert when the record is absent from the local table.
              var dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
              Save_TableRow(dr, _Info);
              _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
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
          // Exceptions inside the try appear under the "Rectify. Extra" caption and give false.
          System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), this.Msg_Title);
          Is_OK = false;
        }

        return Is_OK;
      } // Function SaveRecord_DBAdapter
    } //Class AmendExtra
  } // Class RectifyTrx
} // Namespace
