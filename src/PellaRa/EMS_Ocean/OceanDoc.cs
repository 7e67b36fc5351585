/*
 * Four abstract record adapters are grouped here, mapping OceanDoc headers, OceanDoc document
 * items, and shared JobTrx vehicles and containers to DataSet rows; OceanDoc itself holds no
 * state. Each adapter leaves the columns to subclasses: Save_TableRow writes an object into a row,
 * Update_FieldName reads one back and Get_TableKey builds a key from an object. Fetch_Record looks
 * up a key in a DataSet the caller has already filled. SaveRecord_DBAdapter asks
 * Check_RecordExist, edits or adds a row in the DBLayer_Value's dataset and commits with
 * Update_DBAdapter. Write failures appear in a message box captioned with the adapter's Msg_Title
 * and are returned as false.
 */
namespace SolvoRio.PellaRa.EMS_Ocean
{
  using SolvoRio.Library;
  using SolvoRio.Library_Resources;

  using SolvoRio.ZallaZo.EMS_Share;
  using SolvoRio.ZallaZo.EMS_Ocean;

  public class OceanDoc
  {
    public abstract class HeaderTrx : CALVIVIO.BaseClass.Record_Adapter
    {
      /// <summary>
      /// Caption for the save-failure message box. Each adapter has its own title.
      /// </summary>
      string Msg_Title = "Header Info";

      protected HeaderTrx()
      {
      }
      public abstract void Save_TableRow(System.Data.DataRow dr, ZallaZo.EMS_Ocean.OceanDoc.HeaderTrx _Info);

      public abstract ZallaZo.EMS_Ocean.OceanDoc.HeaderTrx Update_FieldName(System.Data.DataRow dr);

      public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.EMS_Ocean.OceanDoc.HeaderTrx _Info);

      /// <summary>
      /// Reads only from the DataSet passed in and runs no query. When nothing matches, null goes
      /// to Update_FieldName, so the subclass decides what a missing record becomes. Nothing is
      /// caught here, so a missing table or a bad filter throws to the caller.
      /// </summary>
      public ZallaZo.EMS_Ocean.OceanDoc.HeaderTrx Fetch_Record(Library_Resources.Appl_TableKey _Key, System.Data.DataSet DBDataset)
      {
        System.Data.DataRow[] Rows;

        _Key = Set_TableKey(_Key);

        Rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
        // Only the first match is used. For example, two rows matching SeekKey give Rows[0].
        var dr = Rows.Length != 0 ? Rows[0] : null;

        return Update_FieldName(dr);
      }

      /// <summary>
      /// Returns true only if the row change was committed by Update_DBAdapter. Exceptions raised
      /// inside the try become a message box and false.
      /// </summary>
      public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.EMS_Ocean.OceanDoc.HeaderTrx _Info)
      {
        bool Is_OK = false;

        _Key = Set_TableKey(_Key);
        // Set before Check_RecordExist, which gets _DBLayer by ref. The table lookups below are
        // made by SQL_Table rather than by _Key.TableName.
        _DBLayer.SQL_Table = _Key.TableName;

        // Decided before the try block, so an exception thrown by the existence check propagates
        // to the caller.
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
            // Only the first row matched by the SeekKey filter is overwritten.
            var drs = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
            if (drs.Length != 0)
            {
              var dr = drs[0];
              Save_TableRow(dr, _Info);
            }
            else
            {
              // The record is reported as existing but is not in the loaded table, so it is added
              // as a new row.
              var dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
              Save_TableRow(dr, _Info);
              _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
            }
          } // if status == NEW

          // The commit result decides the return value: false from Update_DBAdapter gives false
          // here.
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
          System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), this.Msg_Title);
          Is_OK = false;
        }

        return Is_OK;
      } // Function SaveRecord_DBAdapter
    } //Class HeaderTrx

    public abstract class Item_DocTrx : CALVIVIO.BaseClass.Record_Adapter
    {
      string Msg_Title = "Item DocTrx";

      protected Item_DocTrx()
      {
      }
      public abstract void Save_TableRow(System.Data.DataRow dr, ZallaZo.EMS_Ocean.OceanDoc.Item_DocHeader _Info);

      public abstract ZallaZo.EMS_Ocean.OceanDoc.Item_DocHeader Update_FieldName(System.Data.DataRow dr);

      public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.EMS_Ocean.OceanDoc.Item_DocHeader _Info);

      /// <summary>
      /// Same lookup as HeaderTrx.Fetch_Record, typed on Item_DocHeader. A null row is passed to
      /// Update_FieldName when the key matches nothing.
      /// </summary>
      public ZallaZo.EMS_Ocean.OceanDoc.Item_DocHeader Fetch_Record(Library_Resources.Appl_TableKey _Key, System.Data.DataSet DBDataset)
      {
        System.Data.DataRow[] Rows;

        _Key = Set_TableKey(_Key);

        Rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
        var dr = Rows.Length != 0 ? Rows[0] : null;

        return Update_FieldName(dr);
      }

      /// <summary>
      /// Same save flow as HeaderTrx, typed on Item_DocHeader. Only the error caption differs.
      /// </summary>
      public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.EMS_Ocean.OceanDoc.Item_DocHeader _Info)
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
            // If the filter matches several rows, only drs[0] is updated.
            var drs = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
            if (drs.Length != 0)
            {
              var dr = drs[0];
              Save_TableRow(dr, _Info);
            }
            else
            {
              // Added as new when the existing record is absent from the local table.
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
          // The caption is this adapter's Msg_Title, so the failing record type can be told apart.
          System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), this.Msg_Title);
          Is_OK = false;
        }

        return Is_OK;
      } // Function SaveRecord_DBAdapter
    } // Class Item_DocTrx

    /// <summary>
    /// Maps EMS_Share JobTrx.Vehicle objects rather than an EMS_Ocean type, using the same fetch
    /// and save logic as the other adapters here.
    /// </summary>
    public abstract class Item_Vehicle : CALVIVIO.BaseClass.Record_Adapter
    {
      string Msg_Title = "Item Vehicle";

      protected Item_Vehicle()
      {
      }
      public abstract void Save_TableRow(System.Data.DataRow dr, ZallaZo.EMS_Share.JobTrx.Vehicle _Info);

      public abstract ZallaZo.EMS_Share.JobTrx.Vehicle Update_FieldName(System.Data.DataRow dr);

      public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.EMS_Share.JobTrx.Vehicle _Info);

      /// <summary>
      /// Returns Update_FieldName(null) when SeekKey matches no row in the supplied DataSet.
      /// </summary>
      public ZallaZo.EMS_Share.JobTrx.Vehicle Fetch_Record(Library_Resources.Appl_TableKey _Key, System.Data.DataSet DBDataset)
      {
        System.Data.DataRow[] Rows;

        _Key = Set_TableKey(_Key);

        Rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
        var dr = Rows.Length != 0 ? Rows[0] : null;

        return Update_FieldName(dr);
      }

      /// <summary>
      /// Saves a vehicle by adding or overwriting one row, then commits it. Returns false on commit
      /// failure or on an exception inside the try.
      /// </summary>
      public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.EMS_Share.JobTrx.Vehicle _Info)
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
            // Update path: the first row matching the key filter is overwritten.
            var drs = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
            if (drs.Length != 0)
            {
              var dr = drs[0];
              Save_TableRow(dr, _Info);
            }
            else
            {
              var dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
              Save_TableRow(dr, _Info);
              _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
            }
          } // if status == NEW

          // Only Update_DBAdapter's result decides success.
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
          System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), this.Msg_Title);
          Is_OK = false;
        }

        return Is_OK;
      } // Function SaveRecord_DBAdapter
    } // Class Item_Vehicle

    /// <summary>
    /// Maps EMS_Share JobTrx.Container objects, with the same fetch and save logic as the other
    /// adapters in OceanDoc.
    /// </summary>
    public abstract class Item_Container : CALVIVIO.BaseClass.Record_Adapter
    {
      string Msg_Title = "Item Container";

      protected Item_Container()
      {
      }
      public abstract void Save_TableRow(System.Data.DataRow dr, ZallaZo.EMS_Share.JobTrx.Container _Info);

      public abstract ZallaZo.EMS_Share.JobTrx.Container Update_FieldName(System.Data.DataRow dr);

      public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.EMS_Share.JobTrx.Container _Info);

      /// <summary>
      /// The lookup is made only in memory. Null reaches Update_FieldName when the key has no row.
      /// </summary>
      public ZallaZo.EMS_Share.JobTrx.Container Fetch_Record(Library_Resources.Appl_TableKey _Key, System.Data.DataSet DBDataset)
      {
        System.Data.DataRow[] Rows;

        _Key = Set_TableKey(_Key);

        Rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
        var dr = Rows.Length != 0 ? Rows[0] : null;

        return Update_FieldName(dr);
      }

      /// <summary>
      /// Insert or update of a single container row, followed by one commit.
      /// </summary>
      public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.EMS_Share.JobTrx.Container _Info)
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
            var drs = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
            if (drs.Length != 0)
            {
              var dr = drs[0];
              Save_TableRow(dr, _Info);
            }
            else
            {
              // Fallback when Check_RecordExist found the record but the local table did not.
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
          // Errors are shown under "Item Container" and the method returns false.
          System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), this.Msg_Title);
          Is_OK = false;
        }

        return Is_OK;
      } // Function SaveRecord_DBAdapter
    } // Class Item_Container






  } // Class OceanDoc
} // Namespace
