/*
 * Holds the header of a house manifest in one mutable struct, and InitValue returns a starting
 * value for it. The object initialiser sets all 43 fields: strings to empty, flags to false,
 * Total_TradeDoc to zero, and the three dates to Default.DateValue. InitValue ignores the instance
 * it is called on, so its result has to be assigned.
 */
using SolvoRio.RA_Define;
using System;
namespace SolvoRio.ZallaZo.EMS_House
{
    /// <summary>
    /// This type only holds the nested struct.
    /// </summary>
    public class HouseMFT_Trx
    {
        public HouseMFT_Trx()
        {
        }
        /// <summary>
        /// Manifest header; because it is a struct, passing or assigning it copies all 43 fields.
        /// </summary>
        public struct Header_MFT
        {
            public string BranchID;
            public string Job_No;
            /// <summary>
            /// Open_Date, MFT_Date and By_Date are all DateTime, and each starts from
            /// Default.DateValue in InitValue.
            /// </summary>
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
            /// The date and time of the By_ entry are separate fields: By_Date is a DateTime
            /// starting at Default.DateValue, while By_Time is a string starting empty.
            /// </summary>
            public DateTime By_Date;
            public string By_Time;
            public string Language;
            public string Rec_GUID;
            public string Key_GUID;
            public string Link_GUID;
            /// <summary>
            /// Rec_Exist is a plain flag that InitValue starts at false; nothing in this struct
            /// sets it.
            /// </summary>
            public bool Rec_Exist;
            public string SCNNo_2;
            public string JourneyNo_2;
            public string Msg_Type;
            /// <summary>
            /// Count kept as int, starting at 0.
            /// </summary>
            public int Total_TradeDoc;
            public HouseMFT_Trx.Header_MFT InitValue()
            {
                // For a struct, the initialiser list runs on a zeroed value, so any field left out
                // would stay null or zero. Here the list names every field, so no string is null.
                return new HouseMFT_Trx.Header_MFT
                {
                    Submiter_Code = "",
                    Submiter_Name = "",
                    Submiter_eID = "",
                    BranchID = "",
                    Job_No = "",
                    Open_Date = Default.DateValue,
                    MFT_Date = Default.DateValue,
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
                    By_Date = Default.DateValue,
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
        }
    }
}
