/*
 * Defines two record structs, HeaderTrx and RectifyTrx, nested in a class that has an empty
 * constructor and holds no state. Each struct keeps its data in public fields and has an InitValue
 * method that returns a blank value: strings empty, flags false, counts zero and dates set to
 * Default.DateValue. Callers take InitValue's result, fill in the fields and pass the struct on.
 * Because these are value types, each assignment makes an independent copy, and InitValue's result
 * must be stored, as in h = h.InitValue(), or the reset is lost.
 */
using System;

using SolvoRio.RA_Define;

namespace SolvoRio.ZallaZo.EMS_Ocean
{
	/// <summary>
	/// Summary description for MFT_Trx.
	/// </summary>
	public class MFT_Trx
	{
		/// <summary>
		/// Creates an instance with nothing in it; the nested structs are used without this class,
		/// since a nested type needs no outer instance.
		/// </summary>
		public MFT_Trx()
		{
		
		}

        #region "Database Structures"
        
        /// <summary>
        /// Header record with one public field per value. A bare new HeaderTrx() leaves every
        /// string null, so code that writes strings out depends on InitValue to turn them into
        /// empty text.
        /// </summary>
        public struct HeaderTrx
        {
            public string BranchID;
            public string Job_No;
            public DateTime Open_Date;
            public string Decl_Type;
            public DateTime MFT_Date;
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
            /// <summary>
            /// The same moment is split in two: By_Date holds a DateTime and By_Time holds a
            /// string, and this struct enforces no time format.
            /// </summary>
            public DateTime By_Date;
            public string By_Time;
            public string Language;
            public string Rec_GUID;
            public string Key_GUID;
            public string Link_GUID;
            public bool Rec_Exist;
            public string SCNNo_2;
            public string JourneyNo_2;
            public string Msg_Type;
            /// <summary>
            /// A whole-number count; InitValue sets it to 0, which is also the int default.
            /// </summary>
            public int Total_TradeDoc;

            /// <summary>
            /// Instance method that never reads the current fields and builds a new value instead,
            /// so calling it on a filled record returns a blank one and leaves the original as it
            /// was.
            /// </summary>
            public HeaderTrx InitValue()
            {
                // Built with new, so fields not listed below keep their defaults.
                HeaderTrx ret = new HeaderTrx();
                ret.Submiter_Code = "";
                ret.Submiter_Name = "";
                ret.Submiter_eID = "";
                ret.BranchID = "";
                ret.Job_No = "";
                // Dates get Default.DateValue rather than the DateTime default, so a date field
                // added later but not set here would hold default(DateTime) instead.
                ret.Open_Date = Default.DateValue;
                ret.MFT_Date = Default.DateValue;
                ret.Decl_Type = "";
                ret.Trpt_Mode = "";
                ret.uC_MFTNo = "";
                ret.SCN_No = "";
                ret.Journey_No = "";
                ret.Call_Sign = "";
                ret.Vessel_ID = "";
                ret.Vessel_Name = "";
                ret.Port_Operator = "";
                ret.SMK_TerminalYard = "";
                ret.Booking_Party = "";
                ret.Msg_Type = "";
                ret.PSA_Code = "";
                ret.PSA_Name = "";
                ret.PSA_uCustomsID = "";
                ret.PSA_AgentCode = "";
                ret.Discharge_Port = "";
                ret.MFT_Type = "";
                ret.Storage_Type = "";
                ret.TradeDoc_No = "";
                ret.Storage_Location = "";
                ret.Customs_Station = "";
                ret.Remark = "";
                ret.By_UserID = "";
                ret.By_UserName = "";
                ret.By_Date = Default.DateValue;
                ret.By_Time = "";
                ret.Language = "";
                ret.Nil_Manifest = false;
                ret.Rec_GUID = "";
                ret.Key_GUID = "";
                ret.Link_GUID = "";
                ret.Rec_Exist = false;
                ret.SCNNo_2 = "";
                ret.JourneyNo_2 = "";
                ret.Total_TradeDoc = 0;
                return ret;
            }
        }
        
        /// <summary>
        /// Inside MFT_Trx this name refers to the nested struct and hides the EMS_Ocean.RectifyTrx
        /// class in the same namespace; code outside must write MFT_Trx.RectifyTrx.
        /// </summary>
        public struct RectifyTrx
        {
            public string BranchID;
            public string Job_No;
            public string MFT_JobNo;
            public string Amend_GUID;
            public string Decl_Type;
            public string Rec_State;
            public DateTime Open_Date;
            public string Msg_Type;
            /// <summary>
            /// uC_MFTDate and uC_MFTTime split one moment into a DateTime and a string, just as
            /// By_Date and By_Time do in the header.
            /// </summary>
            public DateTime uC_MFTDate;
            public string uC_MFTTime;
            public string uC_MFTNo;
            public string MFT_GUID;
            public string SCN_No;
            public string Journey_No;
            public string By_UserID;
            public string By_UserName;
            public bool Rec_Exist;

            public RectifyTrx InitValue()
            {
                // Declared without new, so C# definite assignment requires all 17 fields to be set
                // below before return. A field added to the struct without a matching line here
                // makes this method fail to compile.
                RectifyTrx ret;
                ret.BranchID = "";
                ret.Job_No = "";
                ret.MFT_JobNo = "";
                ret.Open_Date = Default.DateValue;
                ret.Msg_Type = "";
                ret.Amend_GUID = "";
                ret.Decl_Type = "";
                ret.Rec_State = "";
                ret.uC_MFTNo = "";
                ret.MFT_GUID = "";
                ret.uC_MFTDate = Default.DateValue;
                ret.uC_MFTTime = "";
                ret.SCN_No = "";
                ret.Journey_No = "";
                ret.By_UserID = "";
                ret.By_UserName = "";
                ret.Rec_Exist = false;
                return ret;
            }
        }
        #endregion
    }
}
