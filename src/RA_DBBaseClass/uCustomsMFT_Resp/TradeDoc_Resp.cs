/*
 * Maps one record between a DataSet table row and Entity_FieldName. Subclasses supply the row
 * copying and the key building. Fetch_Record resolves the key through Set_TableKey, selects the
 * first matching row and lets Update_FieldName turn that row, or null, into a struct.
 * SaveRecord_DBAdapter stores the table name on the shared DBLayer_Value and asks
 * Check_RecordExist whether to insert or edit. It fills a row through Save_TableRow and commits
 * with Update_DBAdapter, showing any exception in a message box captioned by Msg_Title.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SolvoRio.CALVIVIO.BaseClass;
using SolvoRio.RA_Define;
using SolvoRio.Library;
using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;


namespace SolvoRio.RA_DBBaseClass.uCustomsMFT_Resp
{
    public abstract class TradeDoc_Resp : Record_Adapter
    {
		/// <summary>
		/// The caption of the message box shown when a save throws.
		/// </summary>
		private string Msg_Title = "Resp Info";

		public struct Entity_FieldName
		{
			public string BranchID;
			public string Job_No;
            public string Decl_Type;
			public string BatchID;
			public string MFT_GUID;
			public string TradeDoc_No;
			public string TradeDoc_GUID;
			public string Rec_GUID;
			public string uC_MFTNo;
			public string uC_TradeDocNo;
			public string uC_SecurityCode;
			public string uC_Status;
			public string uC_StatusDesc;
			public string uC_RespCode;
			public string Fault_Code;
			public string Fault_Category;
			public string Fault_Value;
			public string Fault_Descr;			
			public bool Rec_Exist;

			/// <summary>
			/// Returns a new struct with every string field empty and Rec_Exist false. A struct
			/// made with plain new would hold null strings instead, so callers that write the
			/// struct back should start from this method's result.
			/// </summary>
			public Entity_FieldName Init_FieldName()
			{
				Entity_FieldName Info = new Entity_FieldName();

				Info.BranchID = "";
				Info.Job_No = "";
                Info.Decl_Type = "";
                Info.BatchID = "";
				Info.TradeDoc_No = "";
				Info.TradeDoc_GUID = "";
				Info.Rec_GUID = "";
				Info.MFT_GUID = "";
				Info.uC_TradeDocNo = "";
				Info.uC_SecurityCode = "";
				Info.uC_Status = "";
				Info.uC_StatusDesc = "";
				Info.uC_RespCode = "";
				Info.uC_MFTNo = "";
				Info.Fault_Code = "";
				Info.Fault_Category = "";
				Info.Fault_Value = "";
				Info.Fault_Descr = "";
				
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

			// Only the first row matched by the SeekKey filter is used. If nothing matches, dr is
			// null.
			DataRow[] drs = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

			DataRow dr = (drs.Length != 0) ? drs[0] : null;
			
			// Update_FieldName has to build a struct for a null row as well.
			return Update_FieldName(dr);
		}


		public bool SaveRecord_DBAdapter(Appl_TableKey _Key, 
			ref DBLayer_Value _DBLayer, 
			Entity_FieldName _Info)
		{
			bool _Result = false;

			_Key = Set_TableKey(_Key);

			// The lookups below index by _DBLayer.SQL_Table, so this assignment has to come before
			// them.
			_DBLayer.SQL_Table = _Key.TableName;

			// Not inside the try block, so exceptions from the check are not caught here. A false
			// result selects NEW.
			string Process_Mode = (!Check_RecordExist(_Key, ref _DBLayer)) ? "NEW" : "EDIT";
						
			try
			{				
				if (Process_Mode == "NEW")
				{
					DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();

					Save_TableRow(dr, _Info);

					_DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
				}
				else
				{
					// EDIT selects again in the local table. The first match is overwritten, and
					// if there is none a new row is added.
					DataRow[] drs = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
					
					if (drs.Length != 0) 
					{
						DataRow Data_Row = drs[0];

						Save_TableRow(Data_Row, _Info);
					}
					else 
					{
						DataRow dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
					    
						Save_TableRow(dr, _Info);

						_DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);                   
					}

				}

				// Commits the staged rows. The result is true only when the commit succeeds.
				if (!Update_DBAdapter(_DBLayer))
				{
					_Result = false;
				}
				else
				{
					_Result = true;
				}
			}
			catch(Exception ex)
			{
				// Shows the exception source and message captioned by Msg_Title, then returns
				// false.
				MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message),
					Msg_Title);

				_Result = false;
			}

			return _Result;
		}
    }
}
