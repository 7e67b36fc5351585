/*
 * Groups value records for one job: vehicle and container item lines tied to ocean and house
 * document numbers, a log entry for each sent transaction, and the vessel call (SCN) details of a
 * journey. Each struct has an InitValue method that returns a new record with strings empty,
 * numbers zero, flags false and dates at Default.DateValue, so a record can be filled field by
 * field without null checks. The types repeat key fields such as BranchID, Job_No, SCN_No,
 * Link_GUID and Rec_GUID.
 */
using System;

using SolvoRio.RA_Define;
using SolvoRio.ZallaZo.Journey;

namespace SolvoRio.ZallaZo.EMS_Share
{
    public class JobTrx
    {
        /// <summary>
        /// Vehicle and Container repeat the same document and GUID key fields: Ocean_DocNo,
        /// House_DocNo, SCN_No, MFT_GUID, Link_GUID and ItemLine_GUID.
        /// </summary>
        public struct Vehicle
        {
            public string BranchID;
            public string Job_No;
            public string Ocean_DocNo;
            public string House_DocNo;
            public string SCN_No;
            public string MFT_GUID;
            public string Link_GUID;
            public string ItemLine_GUID;
            /// <summary>
            /// Line_No is a string, so sorting on it compares text. For example, "10" sorts before
            /// "2".
            /// </summary>
            public string Line_No;
            public string Chasis_No;
            public string Engine_No;
            public string Condition;
            public string Brand;
            /// <summary>
            /// An int, so a blank record carries 0 rather than an empty string, and 0 is not a real
            /// year.
            /// </summary>
            public int Mft_Year;
            public string Model;
            public string Car_CC;
            public string Rec_GUID;
            public string Other_Brand;
            public string Other_Model;

            /// <summary>
            /// Ignores the receiver. It builds a new Vehicle, sets Mft_Year to 0 and every string
            /// to empty, and returns it; the caller's variable changes only if it assigns the
            /// result.
            /// </summary>
            public Vehicle InitValue()
            {
                Vehicle MyRec = new Vehicle();
                MyRec.BranchID = "";
                MyRec.Job_No = "";
                MyRec.Ocean_DocNo = "";
                MyRec.House_DocNo = "";
                MyRec.SCN_No = "";
                MyRec.MFT_GUID = "";
                MyRec.Link_GUID = "";
                MyRec.ItemLine_GUID = "";
                MyRec.Line_No = "";
                MyRec.Chasis_No = "";
                MyRec.Engine_No = "";
                MyRec.Condition = "";
                MyRec.Brand = "";
                MyRec.Mft_Year = 0;
                MyRec.Model = "";
                MyRec.Car_CC = "";
                MyRec.Rec_GUID = "";
                MyRec.Other_Brand = "";
                MyRec.Other_Model = "";
                return (MyRec);
            }
        }

        public struct Container
        {
            public string BranchID;
            public string Job_No;
            public string House_DocNo;
            public string Ocean_DocNo;
            public string SCN_No;
            public string ItemLine_GUID;
            public string Link_GUID;
            public string MFT_GUID;
            public string eDoc_GUID;
            public string Line_No;
            public string CT_Kind;
            public bool Is_ISOType;
            public string CT_No;
            public string CT_Size;
            public string Size_Type;
            public string Load_Type;
            public string Good_Type;
            /// <summary>
            /// Qty_No and GrsWT_Value are decimal, so values such as 12.5 are kept exactly. Their
            /// unit codes sit in the string fields next to them and start empty.
            /// </summary>
            public decimal Qty_No;
            public string Qty_Type;
            public decimal GrsWT_Value;
            public string GrsWT_Unit;
            public string Good_Desc;
            public string Rec_GUID;
            public string SMK_CTStatus;

            /// <summary>
            /// Returns a new Container with both amounts at 0, Is_ISOType false and every string
            /// empty. A blank record therefore cannot be told from one with a real zero quantity by
            /// the number alone.
            /// </summary>
            public Container InitValue()
            {
                Container MyRec = new Container();
                
                MyRec.BranchID = "";
                MyRec.Job_No = "";
                MyRec.House_DocNo = "";
                MyRec.Ocean_DocNo = "";
                MyRec.SCN_No = "";
                MyRec.ItemLine_GUID = "";
                MyRec.Link_GUID = "";
                MyRec.MFT_GUID = "";
                MyRec.eDoc_GUID = "";
                MyRec.Line_No = "";
                MyRec.CT_Kind = "";
                MyRec.Is_ISOType = false;
                MyRec.CT_No = "";
                MyRec.CT_Size = "";
                MyRec.Size_Type = "";
                MyRec.Load_Type = "";
                MyRec.Good_Type = "";
                MyRec.Qty_No = 0;
                MyRec.Qty_Type = "";
                MyRec.GrsWT_Value = 0;
                MyRec.GrsWT_Unit = "";
                MyRec.Good_Desc = "";
                MyRec.Rec_GUID = "";
                MyRec.SMK_CTStatus = "";
                
                return (MyRec);
            }
        }

        /// <summary>
        /// Has the same fields, in the same order, as TrxClass.SubmitTrx, but the two are distinct
        /// types. Moving data between them means copying each field.
        /// </summary>
        public struct SendLog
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
            /// <summary>
            /// Starts false in a blank record and is never set by the struct itself, so its value
            /// rests wholly on the code that fills the record.
            /// </summary>
            public bool Rec_Exist;

            /// <summary>
            /// Leaves SendCode empty. Empty is also one of the listed SendCode values, so a blank
            /// record and a record with no send code look the same.
            /// </summary>
            public SendLog InitValue()
            {
                SendLog MyRec = new SendLog();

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

        /// <summary>
        /// The record that TrxClass.JourneySCN's obsolete message points to, with the same fields.
        /// ETA and ETD are each split into a DateTime and a separate time string, so comparing two
        /// calls needs both parts.
        /// </summary>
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
            /// Builds a blank call record with both dates at Default.DateValue and their time
            /// strings empty.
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


    }
}
