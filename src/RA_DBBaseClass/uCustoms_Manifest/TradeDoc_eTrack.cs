/*
 * Maps one record between a DataSet table row and Entity_FieldName, leaving the copying of columns
 * and the building of keys to subclasses. Fetch_Record turns the first row that matches the
 * resolved key into a struct through Update_FieldName. SaveRecord_DBAdapter names the table on the
 * shared DBLayer_Value and uses Check_RecordExist to pick insert or edit. It fills a new or
 * existing row through Save_TableRow and commits through Update_DBAdapter. Set_TableKey runs first
 * in both methods, and its result supplies the table name and the seek filter.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SolvoRio.CALVIVIO.BaseClass;
using SolvoRio.RA_Define;
using SolvoRio.Library;
using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;

namespace SolvoRio.RA_DBBaseClass.uCustoms_Manifest
{
    public abstract class TradeDoc_eTrack : Record_Adapter
    {
		/// <summary>
		/// The caption used in the message box when a save fails.
		/// </summary>
		private string Msg_Title = "TrackDoc eTrack";

    	public struct Entity_FieldName
		{
			public string BranchID;
            public string Job_No;
            public DateTime Open_Date;
            public string Decl_Type;
			public string Module_ID;
            public string SCN_No;
            public string Journey_No;
            public string Journey_Type;
			public DateTime Trx_Date;
			public string Trx_Time;
            public string MFT_GUID;
            public string Msg_Type;
            public string Send_Code;
			public string uC_BatchID;
			public bool Rec_Exist;

			/// <summary>
			/// Returns a fresh struct. Open_Date and Trx_Date start as Default.DateValue, Trx_Time
			/// and the other text fields as empty strings, and Rec_Exist as false.
			/// </summary>
			public Entity_FieldName Init_FieldName()
			{
				Entity_FieldName Info = new Entity_FieldName();

				Info.BranchID = "";
				Info.Job_No = "";
                Info.Open_Date = Default.DateValue;
                Info.Decl_Type = "";
				Info.Module_ID = "";
                Info.SCN_No = "";
                Info.Journey_No = "";
                Info.Journey_Type = "";
				Info.Trx_Date = Default.DateValue;
				Info.Trx_Time = "";
                Info.Msg_Type = "";
                Info.MFT_GUID = "";
                Info.Send_Code = "";
                Info.uC_BatchID = "";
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

			// Reads from the given dataset by the resolved table name and the SeekKey filter. A
			// missing table or a bad filter throws uncaught.
			DataRow[] drs = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

			DataRow dr = (drs.Length != 0) ? drs[0] : null;
			
			// The first match, or null when none matches, goes to the subclass, which returns the
			// struct for either case.
			return Update_FieldName(dr);
		}


		public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Entity_FieldName _Info)
		{
			bool _Result = false;

			_Key = Set_TableKey(_Key);

			// This has to come before the lookups below, which index by SQL_Table rather than by
			// the key.
			_DBLayer.SQL_Table = _Key.TableName;

			// Evaluated outside the try block, so exceptions from it propagate to the caller. A
			// false result selects NEW.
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
					// For an existing record, the first local match is overwritten. If there is no
					// local match, a new row is inserted instead.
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

				// Commits the staged rows. The method returns true only if Update_DBAdapter
				// succeeds.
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
				// On failure, shows the source and message captioned with Msg_Title and returns
				// false.
				MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message),
					Msg_Title);

				_Result = false;
			}

			return _Result;
		}
    }
}
