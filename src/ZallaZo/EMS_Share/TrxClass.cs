/*
 * Holds transaction records plus a response record with acknowledgement, status and registration
 * fields. TrxClass keeps a vessel-call struct marked obsolete with error, so any reference to it
 * fails to compile and points to JobTrx.JourneySCN. TrxClass also holds a submission record whose
 * fields match JobTrx.SendLog. Resp_Trx.RespMsg gathers the status codes and reference numbers of
 * one response. Every struct builds its blank form through InitValue, which sets strings empty,
 * dates to Default.DateValue and flags false without reading the receiver.
 */
using System;

using SolvoRio.RA_Define;
using SolvoRio.ZallaZo.Journey;

namespace SolvoRio.ZallaZo.EMS_Share
{
    public class TrxClass
    {
        /// <summary>
        /// The true argument makes every use of this type a compile-time error, not a warning. The
        /// named JobTrx.JourneySCN has the same fields in the same order.
        /// </summary>
        [Obsolete("JobTrx.JourneySCN", true)]
        public struct JourneySCN
        {
            public string BranchID;
            public string Job_No;
            public string SCN_No;
            public string Call_Sign;
            public string Vessel_ID;
            public string Vessel_Name;
            public string Voy_No;
            public string Vsl_Nationality;
            public string SMK_TerminalYard;
            public DateTime ETA_Date;
            public string ETA_Time;
            public DateTime ETD_Date;
            public string ETD_Time;
            public string JourneyNo_Import;
            public string JourneyNo_Export;
            public string Port_Opr;
            public string At_Port;
            public string Rec_GUID;
            public string Entry_Station;
            public string Discharge_Port;
            public string SA_Name;
            public string SA_uCustomsID;

            /// <summary>
            /// Gives the same blank values as JobTrx.JourneySCN.InitValue, so switching to that
            /// type changes no defaults.
            /// </summary>
            public JourneySCN InitValue()
            {
                JourneySCN MyRec = new JourneySCN();

                MyRec.BranchID = "";
                MyRec.Job_No = "";
                MyRec.SCN_No = "";
                MyRec.Call_Sign = "";
                MyRec.Vessel_ID = "";
                MyRec.Vessel_Name = "";
                MyRec.Vsl_Nationality = "";
                MyRec.SMK_TerminalYard = "";
                MyRec.Entry_Station = "";
                MyRec.Discharge_Port = "";
                MyRec.Voy_No = "";
                MyRec.At_Port = "";
                MyRec.Port_Opr = "";
                MyRec.JourneyNo_Export = "";
                MyRec.JourneyNo_Import = "";
                MyRec.ETA_Date = Default.DateValue;
                MyRec.ETA_Time = "";
                MyRec.ETD_Date = Default.DateValue;
                MyRec.ETD_Time = "";
                MyRec.Rec_GUID = "";
                MyRec.SA_Name = "";
                MyRec.SA_uCustomsID = "";

                return (MyRec);
            }
        }

        /// <summary>
        /// Field-for-field twin of JobTrx.SendLog but a distinct type, so converting between them
        /// means copying each field.
        /// </summary>
        public struct SubmitTrx
        {
            public string BranchID;
            public string CE_JobNo;
            public string Trx_JobNo;        // this job since there may be many Trx. ie AMD, CX ..
            public string Trx_For;          // Trans/Ocean/House (AMD only)
            public string TrxType;          // Catalog(3)  AMD, CX, EK1, DR1, ....
            public DateTime TrxDate;        // Open_Date
            public string TrxTime;          // +submit_Time
            public string Trx_GUID;
            public string ShipmentMode;
            public string SCN_No;
            public string DocTrx_No;        // HMovem
            public string DocTrx_GUID;
            public string JourneyNo;
            public string SendCode;         // Catalog(11)  EMS, KDA, "" (Manifest/ HExitNotice)
            public string UserID;
            public string UserName;
            public bool Rec_Exist;

            /// <summary>
            /// Produces a blank SubmitTrx: TrxDate at Default.DateValue, Rec_Exist false and every
            /// string empty. That includes SendCode, whose empty value is also a listed code.
            /// </summary>
            public SubmitTrx InitValue()
            {
                SubmitTrx MyRec = new SubmitTrx();

                MyRec.BranchID = "";
                MyRec.Trx_JobNo = "";
                MyRec.CE_JobNo = "";
                MyRec.Trx_For = "";
                MyRec.TrxType = "";
                MyRec.TrxDate = Default.DateValue;
                MyRec.TrxTime = "";
                MyRec.Trx_GUID = "";
                MyRec.SCN_No = "";
                MyRec.JourneyNo = "";
                MyRec.ShipmentMode = "";
                MyRec.DocTrx_No = "";
                MyRec.DocTrx_GUID = "";
                MyRec.SendCode = "";
                MyRec.UserID = "";
                MyRec.UserName = "";
                MyRec.Rec_Exist = false;

                return (MyRec);
            }
        }
    }


    /// <summary>
    /// A separate top-level class in this file. Its struct carries three independent status strings
    /// for one response (Ack_Status, Status_Code and Resp_Status), each with its own letter codes.
    /// </summary>
    public class Resp_Trx
    {
        public struct RespMsg
        {
            public string BranchID;
            public string Job_No;
            public string CE_JobNo;
            public DateTime Trx_Date;
            public string Trx_Time;
            public string eDoc_Type;
            public string Decl_Type;
            public string Ocean_DocNo;
            public string House_DocNo;

            public string Send_Code;        // EMS, KDA
            public string Vsl_ID;
            public string SCN_No;
            public string JourneyNo_Import;
            public string JourneyNo_Export;
            public string Journey_Mode;
            public string Ack_Status;       // Y --> GotIt / N->Failed

            public string Status_Code;      // R=Reject, B-Berjaya
            public DateTime Resp_Date;
            public string Resp_Time;
            public string Resp_Status;      // P = Pass; N=Not
            public string Resp_Remark;
            public string Resp_Desc;

            /// <summary>
            /// The RespStt_ fields hold a code, description, category and value, all as text.
            /// </summary>
            public string Rec_GUID;
            public string Link_GUID;
            public string eDoc_GUID;
            public string RespStt_Code;
            public string RespStt_Desc;
            public string RespStt_Category;
            public string RespStt_Value;

            public string Resp_BatchID;
            public string Resp_HUB;
            public string uC_RespCode;
            public string uC_RespStatus;
            public string uC_UniqueNo;
            public string SMK_Status;
            public string SMK_RegNo;
            public string SMK_BGMNo;
            /// <summary>
            /// The one date outside the Trx_ and Resp_ date-and-time pairs; it has no separate time
            /// string.
            /// </summary>
            public DateTime SMK_Date;
            public bool Rec_Exist;

            /// <summary>
            /// Returns a new blank value.
            /// </summary>
            public RespMsg InitValue()
            {
                // Starts from new RespMsg(), where strings are null, and then assigns every field
                // so that none stays null; Trx_Date, Resp_Date and SMK_Date take
                // Default.DateValue. A blank record has Ack_Status, Status_Code and Resp_Status
                // empty, matching none of the listed codes, so a check for "Y", "B" or "P" is
                // false until they are set.
                RespMsg MyRec = new RespMsg();

                MyRec.BranchID = "";
                MyRec.Job_No = "";
                MyRec.CE_JobNo = "";
                MyRec.Trx_Date = Default.DateValue;
                MyRec.Trx_Time = "";
                MyRec.House_DocNo = "";
                MyRec.Ocean_DocNo = "";
                MyRec.eDoc_Type = "";
                MyRec.Decl_Type = "";
                MyRec.Send_Code = "";
                MyRec.eDoc_GUID = "";
                MyRec.Vsl_ID = "";
                MyRec.SCN_No = "";
                MyRec.JourneyNo_Import = "";
                MyRec.JourneyNo_Export = "";
                MyRec.Link_GUID = "";
                MyRec.Journey_Mode = "";
                MyRec.Ack_Status = "";
                MyRec.Status_Code = "";
                MyRec.Resp_Date = Default.DateValue;
                MyRec.Resp_Time = "";
                MyRec.Resp_Status = "";
                MyRec.Resp_Remark = "";
                MyRec.Resp_Desc = "";
                MyRec.Resp_HUB = "";
                MyRec.Rec_GUID = "";
                MyRec.Resp_BatchID = "";
                MyRec.RespStt_Code = "";
                MyRec.RespStt_Desc = "";
                MyRec.RespStt_Category = "";
                MyRec.RespStt_Value = "";
                MyRec.Rec_Exist = false;
                MyRec.uC_UniqueNo = "";
                MyRec.uC_RespCode = "";
                MyRec.uC_RespStatus = "";
                MyRec.SMK_BGMNo = "";
                MyRec.SMK_RegNo = "";
                MyRec.SMK_Status = "";
                MyRec.SMK_Date = Default.DateValue;

                return(MyRec);
            }
        }
    }
}
