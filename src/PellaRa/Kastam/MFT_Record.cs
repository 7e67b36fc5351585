/*
 * A header record adapter defines its own value type, Field_Name, instead of using an external
 * model class. Init_Value produces a fully initialised Field_Name. Subclasses map it to and from
 * DataRows through Save_TableRow and Update_FieldName. Fetch_Record reads the first row matching
 * the normalised key from a preloaded DataSet. SaveRecord_DBAdapter adds or overwrites a row in
 * the DBLayer_Value's dataset and commits it through Update_DBAdapter.
 */
namespace SolvoRio.PellaRa.Kastam
{
  public class MFT_Record
  {
    #region "Class: Header_Info"
    public abstract class Header_Info : CALVIVIO.BaseClass.Record_Adapter
    {
      string Msg_Title = "Header Info";

      protected Header_Info()
      {
      }

      /// <summary>
      /// A struct, so each Field_Name passed to Save_TableRow or returned from Fetch_Record is an
      /// independent copy of the values.
      /// </summary>
      public struct Field_Name
      {
        public string BranchID;
        public string Job_No;
        public System.DateTime Open_Date;
        public string Decl_Type;
        public System.DateTime MFT_Date;
        public string Trpt_Mode;
        public string Booking_Party;
        public string SCN_No;
        public string Journey_No;
        public string Call_Sign;
        public string Vessel_ID;
        public string Vessel_Name;
        public string Port_Operator;
        public string SMK_TerminalYard;
        public string PSA_Code;
        public string PSA_Name;
        public string PSA_uCustomsID;
        public string PSA_AgentCode;
        public string uC_MFTNo;
        public string MFT_Type;
        public string Storage_Type;
        public string Storage_Location;
        public string Customs_Station;
        public string Discharge_Port;
        public string Submiter_Code;
        public string Submiter_Name;
        public string Submiter_eID;
        public string TradeDoc_No;
        public bool Nil_Manifest;
        public string Remark;
        public string By_UserID;
        public string By_UserName;
        public System.DateTime By_Date;
        public string By_Time;
        public string Language;
        public string Rec_GUID;
        public string Key_GUID;
        public string Link_GUID;
        public bool Rec_Exist;
        public string SCNNo_2;
        public string JourneyNo_2;
        public string Msg_Type;
        public int Total_TradeDoc;

        /// <summary>
        /// Returns a new instance with every field set: strings to "", dates to
        /// RA_Define.Default.DateValue, flags to false and Total_TradeDoc to 0. It ignores the
        /// instance it is called on. A plain default(Field_Name) would instead leave the strings
        /// null and the dates at DateTime.MinValue.
        /// </summary>
        public Field_Name Init_Value()
        {
          return new Field_Name()
          {
            Submiter_Code = "",
            Submiter_Name = "",
            Submiter_eID = "",
            BranchID = "",
            Job_No = "",
            Open_Date = RA_Define.Default.DateValue,
            MFT_Date = RA_Define.Default.DateValue,
            Decl_Type = "",
            Trpt_Mode = "",
            uC_MFTNo = "",
            SCN_No = "",
            Journey_No = "",
            Call_Sign = "",
            Vessel_ID = "",
            Vessel_Name = "",
            Port_Operator = "",
            SMK_TerminalYard = "",
            Booking_Party = "",
            Msg_Type = "",
            PSA_Code = "",
            PSA_Name = "",
            PSA_uCustomsID = "",
            PSA_AgentCode = "",
            Discharge_Port = "",
            MFT_Type = "",
            Storage_Type = "",
            TradeDoc_No = "",
            Storage_Location = "",
            Customs_Station = "",
            Remark = "",
            By_UserID = "",
            By_UserName = "",
            By_Date = RA_Define.Default.DateValue,
            By_Time = "",
            Language = "",
            Nil_Manifest = false,
            Rec_GUID = "",
            Key_GUID = "",
            Link_GUID = "",
            Rec_Exist = false,
            SCNNo_2 = "",
            JourneyNo_2 = "",
            Total_TradeDoc = 0
          };
        }
      };

      public abstract void Save_TableRow(System.Data.DataRow dr, Field_Name _Info);

      public abstract Field_Name Update_FieldName(System.Data.DataRow dr);

      public abstract Library_Resources.Appl_TableKey Get_TableKey(Field_Name _Info);

      /// <summary>
      /// When SeekKey matches no row, null goes to Update_FieldName, and the subclass chooses what
      /// Field_Name to return. Exceptions are not caught here.
      /// </summary>
      public Field_Name Fetch_Record(Library_Resources.Appl_TableKey _Key, System.Data.DataSet DBDataset)
      {
        System.Data.DataRow[] Rows;

        _Key = Set_TableKey(_Key);

        Rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
        var dr = Rows.Length != 0 ? Rows[0] : null;

        return Update_FieldName(dr);
      }

      /// <summary>
      /// Returns true only when Update_DBAdapter succeeds. An exception inside the try shows a
      /// "Header Info" message box and gives false.
      /// </summary>
      public bool SaveRecord_DBAdapter(Library_Resources.Appl_TableKey _Key, ref Library.DBLayer.DBLayer_Value _DBLayer, Field_Name _Info)
      {
        bool Is_OK = false;

        _Key = Set_TableKey(_Key);
        // Set before Check_RecordExist receives _DBLayer by ref. The table lookups below go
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
            // With several matches, only drs[0] receives _Info.
            var drs = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
            if (drs.Length != 0)
            {
              var dr = drs[0];
              Save_TableRow(dr, _Info);
            }
            else
            {
              // The record exists per Check_RecordExist but not in the loaded table, so a new row
              // is added.
              var dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
              Save_TableRow(dr, _Info);
              _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
            }
          } // if status == NEW

          // A single commit of the changed row; its result is returned.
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
    } // Class Header_Info
    #endregion
  } // Class MFT_Record
}
