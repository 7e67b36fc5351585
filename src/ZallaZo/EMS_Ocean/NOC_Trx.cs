/*
 * Defines two record structs, a header and a container line, nested in a class that has only an
 * empty constructor and holds no state. Each struct has public fields and an InitValue method that
 * returns a blank value: empty strings, false flags and Default.DateValue for dates. Both methods
 * build the value with new, so any field they skip keeps its language default. A caller takes
 * InitValue's result, fills the fields and passes the struct by value, so changes made to a copy
 * never reach the original.
 */
using System;

using SolvoRio.RA_Define;

namespace SolvoRio.ZallaZo.EMS_Ocean
{
	/// <summary>
	/// Summary description for NOC_Trx.
	/// </summary>
	public class NOC_Trx
    {
    
        /// <summary>
        /// Has no state; the nested structs can be used without creating this class.
        /// </summary>
        public NOC_Trx()
        {
        }

        #region "Database Structures"

        /// <summary>
        /// Shares the name HeaderTrx with structs in MFT_Trx and OceanDoc, so code that uses more
        /// than one of them must write NOC_Trx.HeaderTrx.
        /// </summary>
        public struct HeaderTrx
        {
            public string BranchID;
            public string Job_No;
            public string MFT_JobNo;
            public DateTime Open_Date;
            public string Decl_Type;
            public string SCN_No;
            public string Journey_No;
            public string Agent_Type;
            public string Agent_CodeID;
            public string Agent_Name;
            public string Agent_uCustomsID;
            public string Agent_OnlineID;
            public string Agent_ROCNo;
            public string uC_MFTNo;
            /// <summary>
            /// InitValue never assigns Rec_Exist; it is false only because the value is created
            /// with new.
            /// </summary>
            public bool Rec_Exist;
            public string Ocean_DocNo;
            public string House_DocNo;
            public string TradeDoc_No;
            /// <summary>
            /// TradeDoc_Date, like Open_Date, starts at Default.DateValue. Strings here start as
            /// string.Empty, which is the same value as the "" used in the other structs.
            /// </summary>
            public DateTime TradeDoc_Date;
            public string Trade_Term;
            public string NOC_GUID;
            public string Item_GUID;
            public string HSE_GUID;
            public bool With_CT;
            public bool With_Vehicle;
            public string Remark;
            public string Sender_Name;
            public string Sender_OnlineID;
            public string Recv_Name;
            public string Recv_eMail;
            public bool With_email;

            public HeaderTrx InitValue()
            {
                // Using new matters here: it supplies the false for Rec_Exist, which the lines
                // below leave out, and without it the method would not compile.
                HeaderTrx ret = new HeaderTrx();
                ret.BranchID = string.Empty;
                ret.Job_No = string.Empty;
                ret.MFT_JobNo = string.Empty;
                ret.Open_Date = Default.DateValue;
                ret.Decl_Type = string.Empty;
                ret.SCN_No = string.Empty;
                ret.Ocean_DocNo = string.Empty;
                ret.House_DocNo = string.Empty;
                ret.Journey_No = string.Empty;
                ret.Agent_Type = string.Empty;
                ret.Agent_CodeID = string.Empty;
                ret.Agent_Name = string.Empty;
                ret.Agent_uCustomsID = string.Empty;
                ret.Agent_OnlineID = string.Empty;
                ret.Agent_ROCNo = string.Empty;
                ret.uC_MFTNo = string.Empty;
                ret.TradeDoc_No = string.Empty;
                ret.Trade_Term = string.Empty;
                ret.TradeDoc_Date = Default.DateValue;
                ret.NOC_GUID = string.Empty;
                ret.HSE_GUID = string.Empty;
                ret.Item_GUID = string.Empty;
                ret.With_CT = false;
                ret.With_Vehicle = false;
                ret.Remark = string.Empty;
                ret.Sender_Name = string.Empty;
                ret.Sender_OnlineID = string.Empty;
                ret.Recv_Name = string.Empty;
                ret.Recv_eMail = string.Empty;
                ret.With_email = false;
                return ret;
            }
        }

        /// <summary>
        /// One container row. BL_GUID and Trx_GUID are plain strings, and this struct does not
        /// check them against any header.
        /// </summary>
        public struct Container
        {
            public string BranchID;
            public string Trx_JobNo;
            public string Trx_GUID;
            public string Reg_MFTNo;
            public string uCustomsID;
            public string AgentType;
            public string AgentName;
            public string OceanDoc_No;
            public string SCN_No;
            public string BL_GUID;
            public string CT_No;
            public string CT_Size;
            public string ISO_SizeType;
            public bool is_ISO;
            public string Load_Type;

            public Container InitValue()
            {
                // Built with new, so unlisted fields keep their defaults: is_ISO stays false.
                Container ret = new Container();
                ret.BranchID = "";
                ret.Trx_JobNo = "";
                ret.Reg_MFTNo = "";
                ret.uCustomsID = "";
                ret.AgentName = "";
                ret.AgentType = "";
                ret.Trx_GUID = "";
                ret.BL_GUID = "";
                ret.OceanDoc_No = "";
                ret.SCN_No = "";
                ret.CT_No = "";
                ret.CT_Size = "";
                ret.ISO_SizeType = "";
                ret.Load_Type = "";
                
                return ret;
            }
        }

        #endregion
    }
}
