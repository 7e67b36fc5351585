/*
 * One abstract record adapter maps OceanDoc_Trx.ShipmentCargo objects to DataSet rows and leaves
 * the column mapping to subclasses. Fetch_Record turns the first row matching the normalised key
 * into an object. SaveRecord_DBAdapter inserts or overwrites a row in the DBLayer_Value's dataset
 * and commits it through Update_DBAdapter. The outer class only serves as a container.
 */
namespace SolvoRio.PellaRa.EMS_Ocean
{
  using SolvoRio.ZallaZo.EMS_Ocean;
  
  using SolvoRio.Library;
  using SolvoRio.Library_Resources;

  public class OceanDoc_Trx
  {
    #region "Class: Shipment_Cargo"
    public abstract class Shipment_Cargo : CALVIVIO.BaseClass.Record_Adapter
    {
      string Msg_Title = "Shipment_Cargo Info";

      protected Shipment_Cargo()
      {
      }
      public abstract void Save_TableRow(System.Data.DataRow dr, ZallaZo.EMS_Ocean.OceanDoc_Trx.ShipmentCargo _Info);

      public abstract ZallaZo.EMS_Ocean.OceanDoc_Trx.ShipmentCargo Update_FieldName(System.Data.DataRow dr);

      public abstract Library_Resources.Appl_TableKey Get_TableKey(ZallaZo.EMS_Ocean.OceanDoc_Trx.ShipmentCargo _Info);

      /// <summary>
      /// When SeekKey matches nothing, Update_FieldName receives null. Exceptions from a missing
      /// table or filter are not caught.
      /// </summary>
      public ZallaZo.EMS_Ocean.OceanDoc_Trx.ShipmentCargo Fetch_Record(Library_Resources.Appl_TableKey _Key, System.Data.DataSet DBDataset)
      {
        System.Data.DataRow[] Rows;

        _Key = Set_TableKey(_Key);

        Rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
        var dr = Rows.Length != 0 ? Rows[0] : null;

        return Update_FieldName(dr);
      }

      /// <summary>
      /// Returns true only after a successful Update_DBAdapter. Exceptions inside the try are shown
      /// with the "Shipment_Cargo Info" caption and return false.
      /// </summary>
      public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, ZallaZo.EMS_Ocean.OceanDoc_Trx.ShipmentCargo _Info)
      {
        bool Is_OK = false;

        _Key = Set_TableKey(_Key);
        // Set before the existence check, which receives _DBLayer by ref. Later table lookups go
        // through SQL_Table.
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
            // With several matching rows, only the first is overwritten.
            var drs = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
            if (drs.Length != 0)
            {
              var dr = drs[0];
              Save_TableRow(dr, _Info);
            }
            else
            {
              // Existing record not present locally: it is added as a new row.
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
          System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), this.Msg_Title);
          Is_OK = false;
        }

        return Is_OK;
      } // Function SaveRecord_DBAdapter
    } // Class Shipment_Cargo
    #endregion
  } // class OceanDoc_Trx
} // Namespace
