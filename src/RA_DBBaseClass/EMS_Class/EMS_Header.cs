/*
 * Maps one record between a row of a DataSet table and the Entity_FieldName struct, and leaves the
 * column-by-column copying to subclasses. Fetch_Record passes the key through Set_TableKey, finds
 * the first matching row and hands it to Update_FieldName. SaveRecord_DBAdapter uses
 * Check_RecordExist to choose between inserting and editing. It then fills a row through
 * Save_TableRow and commits the dataset through Update_DBAdapter. Both methods work only from the
 * key that Set_TableKey returns, using its table name and its seek filter.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SolvoRio.CALVIVIO.BaseClass;
using SolvoRio.RA_Define;
using SolvoRio.Library;
using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;

namespace SolvoRio.RA_DBBaseClass.EMS_Class
{
    public abstract class EMS_Header : Record_Adapter
    {
        public struct Entity_FieldName
		{
			public string BranchID;
            public string Folder_No;						
            public string Decl_Type;
            public DateTime Open_Date;
			public string PSA_LTCode;
			public string SA_OTCode;
			public string NP_Code;			
			public string Master_BL;
            public string Station;
            public string LineNo_ViaPort;
			public string House_BL;
			public string Load_Port;
			public string Discharge_Port;
			public string Dest_Port;
			public string Port_Operator;
			public string SCN_No;
			public DateTime ETA_Date;
			public string Vessel_ID;			
			public string Nationality;
			public string Ship_Flag;
			public string Origin;
			public bool With_Vessel2;
			public string Line_No;

			/// <summary>
			/// Builds and returns a new struct and leaves the one it is called on unchanged, so
			/// callers must assign the result. Every text field starts as an empty string rather
			/// than null, both dates start as Default.DateValue, and With_Vessel2 starts as false.
			/// </summary>
			public Entity_FieldName Init_FieldName()
			{
				Entity_FieldName Info = new Entity_FieldName();

				Info.BranchID = "";
                Info.Folder_No = "";
                Info.Decl_Type = "";
                Info.Open_Date = Default.DateValue;
				Info.PSA_LTCode = "";
				Info.SA_OTCode = "";
				Info.NP_Code = "";
				Info.LineNo_ViaPort = "";
				Info.Master_BL = "";
				Info.House_BL = "";
                Info.Station = "";			
				Info.Load_Port = "";
				Info.Discharge_Port = "";
				Info.Dest_Port = "";
				Info.Port_Operator = "";
				Info.SCN_No = "";
				Info.ETA_Date = Default.DateValue;				
				Info.Vessel_ID = "";				
				Info.Nationality = "";
				Info.Ship_Flag = "";
				Info.Origin = "";
				Info.With_Vessel2 = false;
				Info.Line_No = "";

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

			// SeekKey is used as a DataTable.Select filter expression, so invalid filter syntax
			// makes Select throw, and nothing catches it here.
			DataRow[] drs = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

			// When several rows match, only the first is read. When none match, dr is null.
			DataRow dr = (drs.Length != 0) ? drs[0] : null;
			
			// A null row is passed on when nothing matches, so each Update_FieldName
			// implementation has to return a struct for that case too.
			return Update_FieldName(dr);
		}


		public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Entity_FieldName _Info)
		{
			bool Result = false;

			_Key = Set_TableKey(_Key);			

			// The table name is set before Check_RecordExist and Update_DBAdapter run, so the
			// layer they both receive names the table this key resolves to.
			_DBLayer.SQL_Table = _Key.TableName;

			// This call sits outside the try block, so an exception from the existence check
			// reaches the caller instead of the message box.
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
					// Even in EDIT mode the row is looked up again in the in-memory table, because
					// existence was decided by Check_RecordExist and not by this table's rows.
					DataRow[] drs = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
					
					if (drs.Length != 0) 
					{
						DataRow Data_Row = drs[0];

						Save_TableRow(Data_Row, _Info);
					}
					else 
					{
						// If the check found a record that the loaded table lacks, a new row is
						// added instead, so the save still goes ahead.
						DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
					    
						Save_TableRow(dr, _Info);

						_DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);                   
					}

				}

				// Until this call the rows are only staged in the dataset. The method returns true
				// only when Update_DBAdapter reports success.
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
				// Any failure while staging or committing is shown to the user as the exception
				// source and message, and the method returns false instead of rethrowing.
				MessageBox.Show(string.Format("{0}\n{1}", ex.Source, ex.Message), "Save Record Info");

				Result = false;
			}

			return Result;
		}
    }
}
