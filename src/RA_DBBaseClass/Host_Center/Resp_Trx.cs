/*
 * Maps one record between a DataSet table row and Entity_FieldName. Subclasses supply the column
 * copying through Save_TableRow and Update_FieldName, and the key building through Get_TableKey.
 * Fetch_Record resolves the key through Set_TableKey and hands the first matching row, or null, to
 * Update_FieldName. SaveRecord_DBAdapter points the shared DBLayer_Value at the key's table and
 * lets Check_RecordExist choose between inserting and editing. It then fills the row through
 * Save_TableRow and commits through Update_DBAdapter.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SolvoRio.CALVIVIO.BaseClass;
using SolvoRio.RA_Define;
using SolvoRio.Library;
using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;

namespace SolvoRio.RA_DBBaseClass.Host_Center
{
    public abstract class Resp_Trx : Record_Adapter
    {
        public struct Entity_FieldName
		{
			public string BranchID;
			public string Job_No;
			public string CE_JobNo;
            public DateTime Trx_Date;
			public string Resp_HUB;
            public string eDoc_Type;
            public string SCN_No;
			public string Decl_Type;
            public string Send_Code;
            public DateTime Resp_Date;
			public string Resp_Time;
			public string Resp_Status;
			public string Resp_Remark;
			public string Resp_Desc;
			public string Rec_GUID;
			public string Link_GUID;
			public bool Rec_Exist;

			/// <summary>
			/// Builds a new struct rather than resetting the receiver. Trx_Date and Resp_Date start
			/// as Default.DateValue, Resp_Time is held as text and starts empty, every other text
			/// field starts empty, and Rec_Exist starts false.
			/// </summary>
			public Entity_FieldName Init_FieldName()
			{
				Entity_FieldName Info = new Entity_FieldName();

				Info.BranchID = "";
				Info.Job_No = "";
                Info.CE_JobNo = "";
                Info.Decl_Type = "";
                Info.Trx_Date = Default.DateValue;
                Info.Resp_HUB = "";
                Info.eDoc_Type = "";
                Info.Send_Code = "";
                Info.Link_GUID = "";
                Info.SCN_No = "";
                Info.Resp_Date = Default.DateValue;
				Info.Resp_Time = "";
				Info.Resp_Status = "";
				Info.Resp_Remark = "";
				Info.Resp_Desc = "";
				Info.Rec_GUID = "";

				Info.Rec_Exist = false;

				return Info;
			}
		}

		/// <summary>
		/// Save_TableRow
		/// </summary>
		/// <param name="dr"></param>
		/// <param name="_Info"></param>
		abstract public void Save_TableRow(DataRow dr, Entity_FieldName _Info);


		/// <summary>
		/// Update_FieldName
		/// </summary>
		/// <param name="dr"></param>
		/// <returns>Update_FieldName</returns>
		abstract public Entity_FieldName Update_FieldName(DataRow dr);


		/// <summary>
		/// getTableKey
		/// </summary>
		/// <param name="_Info"></param>
		/// <returns>Get_TableKey</returns>
		abstract public Appl_TableKey Get_TableKey(Entity_FieldName _Info);


		/// <summary>
		/// Fetch Table Record from Database
		/// </summary>
		/// <param name="_Key"></param>
		/// <returns>Fetch_Record</returns>
		public Entity_FieldName Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
		{
			_Key = Set_TableKey(_Key);

			// Reads from the dataset passed in, not from a DBLayer_Value, so the table has to be
			// loaded into it already. A missing table or an invalid SeekKey filter makes this line
			// throw, and nothing catches it here.
			DataRow[] drs = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

			DataRow dr = (drs.Length != 0) ? drs[0] : null;
			
			// Update_FieldName receives null when no row matches, and receives only the first row
			// when several match.
			return Update_FieldName(dr);
		}


		public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Entity_FieldName _Info)
		{
			bool Result = false;

			_Key = Set_TableKey(_Key);			

			// Set first, so the layer passed to Check_RecordExist and Update_DBAdapter carries the
			// resolved table name.
			_DBLayer.SQL_Table = _Key.TableName;

			// Outside the try block, so exceptions from the check propagate to the caller. A false
			// result means NEW.
			string Process_Mode = (!Check_RecordExist(_Key, ref _DBLayer)) ? "NEW" : "EDIT";

			try
			{				
				if (Process_Mode == "NEW")
				{
					DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

					Save_TableRow(dr, _Info);

					_DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
				}
				else
				{
					// EDIT writes over the first local match. If the local table has no match, the
					// else branch adds a new row instead.
					DataRow[] drs = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
					
					if (drs.Length != 0) 
					{
						DataRow Data_Row = drs[0];

						Save_TableRow(Data_Row, _Info);
					}
					else 
					{
						DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
					    
						Save_TableRow(dr, _Info);

						_DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);                   
					}

				}

				// The result is true only when Update_DBAdapter succeeds.
				if (!Update_DBAdapter(_DBLayer))
				{
					Result = false;
				}
				else
				{
					Result = true;
				}
			}
			catch(Exception ex)
			{
				// Errors are shown with the caption "Shipment Info" and turned into a false
				// return.
				MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), "Shipment Info");

				Result = false;
			}

			return Result;
		}
    }
}
