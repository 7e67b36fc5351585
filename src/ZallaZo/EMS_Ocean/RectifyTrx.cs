/*
 * Defines three record structs, AmendTrx, AmendExtra and Correction, nested in a class that holds
 * no state and only scopes the names. Each InitValue declares its result without new, so C#
 * requires every field to be assigned before the blank value is returned, with empty strings,
 * false and Default.DateValue. Adding a field to any of them therefore means adding a line to its
 * InitValue. The class shares its name with Journey.RectifyTrx and with a struct nested in
 * MFT_Trx, so the namespace or outer type decides which one is meant.
 */
using System;

using SolvoRio.RA_Define;

namespace SolvoRio.ZallaZo.EMS_Ocean
{
	/// <summary>
	/// Summary description for RectifyTrx.
	/// </summary>
	public class RectifyTrx
	{
		public RectifyTrx()
		{
		}

        #region "Database Structure"

        /// <summary>
        /// Keeps two status strings side by side, uC_RegisterStatus and SMK_RegisterStatus. Both
        /// start empty, and nothing here relates one to the other.
        /// </summary>
        public struct AmendTrx
        {
            public string BranchID;
            public string Job_No;
            public string CE_JobNo;
            public string Link_JobNo;
            public string MFT_Type;
            public string Trade_Type;
            public string SCN_No;
            /// <summary>
            /// Spelled JourneyNo here, while the other structs use Journey_No, so mapping fields by
            /// name needs care.
            /// </summary>
            public string JourneyNo;
            public string Ocean_DocNo;
            public string House_DocNo;
            public DateTime Open_Date;
            public string Amend_Type;
            public string Amend_Remark;
            public string Amend_For;
            public string Amend_GUID;
            public string Link_GUID;
            public string By_UserID;
            public string By_UserName;
            public DateTime Trx_Date;
            public string Trx_Time;
            public string Trx_Type;
            public string uC_RegisterStatus;
            public string SMK_RegisterStatus;

            public AmendTrx InitValue()
            {
                // Declared without new: all 23 fields must be assigned below, or the method fails
                // to compile.
                AmendTrx ret;
                ret.BranchID = "";
                ret.Job_No = "";
                ret.CE_JobNo = "";
                ret.Link_JobNo = "";
                ret.MFT_Type = "";
                ret.uC_RegisterStatus = "";
                ret.SMK_RegisterStatus = "";
                ret.Trade_Type = "";
                ret.Trx_Type = "";
                ret.SCN_No = "";
                ret.JourneyNo = "";
                ret.Ocean_DocNo = "";
                ret.House_DocNo = "";
                ret.Open_Date = Default.DateValue;
                ret.Amend_Type = "";
                ret.Amend_Remark = "";
                ret.Amend_For = "";
                ret.Amend_GUID = "";
                ret.Link_GUID = "";
                ret.Trx_Date = Default.DateValue;
                ret.Trx_Time = "";
                ret.By_UserID = "";
                ret.By_UserName = "";
                return ret;
            }
        }

        /// <summary>
        /// Rec_Exist is the only field that is not text; InitValue starts it at false and the
        /// strings empty.
        /// </summary>
        public struct AmendExtra
        {
            public string BranchID;
            public string MFT_JobNo;
            public string Trx_JobNo;
            public string Ocean_DocNo;
            public string Trx_GUID;
            public string Trx_Status;
            public string Trx_MFTNo;
            public string Trx_UniqueNo;
            public string SMK_RegNo;
            public string SMK_Status;
            public string SMK_BGMNo;
            public bool Rec_Exist;

            public AmendExtra InitValue()
            {
                // The same definite-assignment rule applies: all 12 fields are set before return.
                AmendExtra ret;
                ret.BranchID = "";
                ret.MFT_JobNo = "";
                ret.Trx_JobNo = "";
                ret.Ocean_DocNo = "";
                ret.Trx_GUID = "";
                ret.Trx_Status = "";
                ret.Trx_MFTNo = "";
                ret.Trx_UniqueNo = "";
                ret.SMK_RegNo = "";
                ret.SMK_Status = "";
                ret.SMK_BGMNo = "";
                ret.Rec_Exist = false;
                return ret;
            }
            
        }
        /// <summary>
        /// Shares the name Correction with a struct in Journey.RectifyTrx. The two have different
        /// fields, so code that uses both must qualify them.
        /// </summary>
        public struct Correction
        {
            public string BranchID;
            public string Job_No;
            public DateTime Open_Date;
            public string Trx_Type;
            public string CE_JobNo;
            public string Cancel_Type;
            public string Cancel_Remark;
            public string Journey_No;
            public string Journey_Type;
            public string SCN_No;
            public string uC_MFTNo;
            public string Ocean_DocNo;   // new for ocean
            public string House_DocNo;   // New for Ocean
            public DateTime Doc_Date;                // New for Ocean
            public string Link_GUID;      
            public string SA_Name;
            public string SA_uCustomsID;
            public string SA_Code;
            public string Shipment_Mode;
            /// <summary>
            /// Trx_Date and Trx_Time split one moment into a DateTime and a string, and no time
            /// format is checked here.
            /// </summary>
            public DateTime Trx_Date;
            public string Trx_Time;
            public string Send_Code;
            public string Msg_Type;
            public string LT_Name;
            public string LT_ROCNo;
            public string Rec_GUID;
            public string By_UserID;
            public string By_UserName;
            public string CancelFor;

            public Correction InitValue()
            {
                // Declared without new, so all 29 fields, including CancelFor and the ocean
                // document fields, must be assigned below for this method to compile.
                Correction ret;
                ret.BranchID = "";
                ret.Job_No = "";
                ret.CE_JobNo = "";
                ret.CancelFor = "";
                ret.Open_Date = Default.DateValue;
                ret.Trx_Type = "";
                ret.Cancel_Type = "";
                ret.Cancel_Remark = "";
                ret.Link_GUID = "";
                ret.Journey_No = "";
                ret.Journey_Type = "";
                ret.SCN_No = "";
                ret.uC_MFTNo = "";
                ret.Ocean_DocNo = "";
                ret.House_DocNo = "";
                ret.Doc_Date = Default.DateValue;
                ret.SA_Code = "";
                ret.SA_Name = "";
                ret.SA_uCustomsID = "";
                ret.Shipment_Mode = "";
                ret.Trx_Date = Default.DateValue;
                ret.Trx_Time = "";
                ret.Send_Code = "";
                ret.Msg_Type = "";
                ret.LT_Name = "";
                ret.LT_ROCNo = "";
                ret.Rec_GUID = "";
                ret.By_UserID = "";
                ret.By_UserName = "";
                return ret;
            }
        }

        #endregion
	}
}
