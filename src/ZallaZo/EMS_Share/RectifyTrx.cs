/*
 * Defines value records for amending and cancelling a job's declarations: an amendment header,
 * extra message and registration data for an amendment, a cancel header, and an ocean-level record
 * shaped like the cancel header. Each struct's InitValue returns a new record with strings empty,
 * dates at Default.DateValue and flags false, and never reads the instance it is called on.
 * Because they are separate types, the records can share values such as BranchID, CE_JobNo,
 * SCN_No, Ocean_DocNo, House_DocNo and Link_GUID only by copying fields one at a time.
 */
using System;

using SolvoRio.RA_Define;

namespace SolvoRio.ZallaZo.EMS_Share
{
    public class RectifyTrx
    {
        /// <summary>
        /// Carries three separate job numbers, Job_No, CE_JobNo and Link_JobNo. A blank header has
        /// all three empty, so it names no job until they are assigned.
        /// </summary>
        public struct Amend_Header
        {
            public string BranchID;
            public string Job_No;
            public string CE_JobNo;         // Common Controlling Job No
            public string Link_JobNo;       // BRPE / QATJ Open new Amendment Job No
            public string MFT_Type;
            public string Decl_Trx;
            public string Ocean_DocNo;
            public string House_DocNo;
            public DateTime Open_Date;
            public string Amend_Type;
            public string Amend_Remark;
            public string Amend_For;
            public string Amend_GUID;
            public string Link_GUID;
            public string eDoc_GUID;
            public string SCN_No;
            public string JourneyNo;
            public string By_UserID;
            public string By_UserName;
            public DateTime Trx_Date;
            public string Trx_Time;
            /// <summary>
            /// SMK_RegStatus and uC_RegStatus are independent status strings; setting one does not
            /// touch the other.
            /// </summary>
            public string SMK_RegStatus;
            public string uC_RegStatus;

            /// <summary>
            /// Open_Date and Trx_Date both start at Default.DateValue. The catalog-backed
            /// Amend_Type and Amend_For start empty rather than at any catalog code.
            /// </summary>
            public Amend_Header InitValue()
            {
                Amend_Header Mrec = new Amend_Header();

                Mrec.BranchID = "";
                Mrec.Job_No = "";
                Mrec.CE_JobNo = "";
                Mrec.Link_JobNo = "";
                Mrec.MFT_Type = "";
                Mrec.Decl_Trx = "";
                Mrec.Ocean_DocNo = "";
                Mrec.House_DocNo = "";
                Mrec.Open_Date = Default.DateValue;
                Mrec.Amend_Type = "";   // Catalog(Group_ID=19) 'Amend_Detail', 'Amend_Format', 'Amend_Reg'
                Mrec.Amend_Remark = "";
                Mrec.Amend_For = "";    // ie. Void, Replacement, Cancel
                Mrec.Amend_GUID = "";   // if ByAP --> Catalog(Sync_Code='AMD') or ByBRPH/QATJ --> The BRPE/QATJ/ Amend No given by QC HQ
                Mrec.Link_GUID = "";
                Mrec.eDoc_GUID = "";
                Mrec.SCN_No = "";
                Mrec.JourneyNo = "";
                Mrec.Trx_Date = Default.DateValue;
                Mrec.Trx_Time = "";
                Mrec.By_UserID = "";
                Mrec.By_UserName = "";
                Mrec.SMK_RegStatus = "";
                Mrec.uC_RegStatus = "";

                return (Mrec);
            }
        }


        /// <summary>
        /// Holds message and registration values for one amendment transaction under Trx_JobNo and
        /// CE_JobNo. Rec_Exist is its only flag.
        /// </summary>
        public struct Amend_Extra
        {
            public string BranchID;
            public string Trx_JobNo;
            public string CE_JobNo;
            public string Msg_Type;
            public DateTime Open_Date;
            public string Trade_DocNo;
            public string Trx_GUID;
            public string Trx_Status;
            public string Trx_RefNo;
            public string Trx_UniRefNo;
            public string SMK_RegNo;
            public string SMK_Status;
            public string SMK_BGMNo;
            public string CustomsStation;
            public bool Rec_Exist;
            /// <summary>
            /// Sets Open_Date to Default.DateValue and every string to empty, so the Trx_ and SMK_
            /// reference numbers read as empty until assigned.
            /// </summary>
            public Amend_Extra InitValue()
            {
                Amend_Extra Mrec = new Amend_Extra();

                Mrec.BranchID = "";
                Mrec.Trx_JobNo = "";
                Mrec.CE_JobNo = "";
                Mrec.Trade_DocNo = "";
                Mrec.Msg_Type = "";
                Mrec.Open_Date = Default.DateValue;
                Mrec.Trx_GUID = "";
                Mrec.Trx_Status = "";
                Mrec.Trx_RefNo = "";
                Mrec.Trx_UniRefNo = "";
                Mrec.SMK_RegNo = "";
                Mrec.SMK_Status = "";
                Mrec.SMK_BGMNo = "";
                Mrec.CustomsStation = "";
                Mrec.Rec_Exist = false;

                return (Mrec);
            }
        }


        /// <summary>
        /// Same fields, in the same order, as HeaderTrx.Cancellation, yet a distinct type. Compared
        /// with Ocean_Record and Repl_Cancel it adds Sending and SendDate.
        /// </summary>
        public struct Cancel_Header
        {
            public string BranchID;
            public string Job_No;
            public DateTime Open_Date;
            public string Trx_Type;         // CANCEL / REASSIGN .. refer Catalog(Group_Id = 19)
            public string CE_JobNo;
            public string Cancel_Type;
            public string Cancel_Remark;
            public string Journey_No;
            public string Journey_Type;
            public string SCN_No;
            public string uC_MFTNo;
            public string Ocean_DocNo;
            public string House_DocNo;
            public DateTime Doc_Date;
            public string Link_GUID;
            public string SA_Name;
            public string SA_uCustomsID;
            public string SA_Code;          // Catalog(GroupID=3)   EndPt = End_Customs, OriginPt = Origin_Customs
            public string Shipment_Mode;
            public DateTime Trx_Date;
            public string Trx_Time;
            public string Send_Code;        // EMS, KDA
            public string Msg_Type;         //CX = Cancel/Reassign .. Send to Kastam Hub
                                            //KX = Void .. Send to Kastam Hub
                                            //UV = Replacement .. Send to CAitds
            public string LT_Name;
            public string LT_ROCNo;
            public string Rec_GUID;
            public string By_UserID;
            public string By_UserName;
            public string CancelFor;
            /// <summary>
            /// Sending and SendDate are the only fields here that Ocean_Record does not have.
            /// </summary>
            public bool Sending;
            public DateTime SendDate;

            /// <summary>
            /// Returns a blank Cancel_Header, with Sending false and SendDate at Default.DateValue
            /// along with every other field reset.
            /// </summary>
            public Cancel_Header InitValue()
            {
                Cancel_Header Mrec = new Cancel_Header();
                Mrec.BranchID = "";
                Mrec.Job_No = "";
                Mrec.CE_JobNo = "";
                Mrec.CancelFor = "";
                Mrec.Open_Date = Default.DateValue;
                Mrec.Trx_Type = "";
                Mrec.Cancel_Type = "";
                Mrec.Cancel_Remark = "";
                Mrec.Link_GUID = "";
                Mrec.Journey_No = "";
                Mrec.Journey_Type = "";
                Mrec.SCN_No = "";
                Mrec.uC_MFTNo = "";
                Mrec.Ocean_DocNo = "";
                Mrec.House_DocNo = "";
                Mrec.Doc_Date = Default.DateValue;
                Mrec.SA_Code = "";
                Mrec.SA_Name = "";
                Mrec.SA_uCustomsID = "";
                Mrec.Shipment_Mode = "";
                Mrec.Trx_Date = Default.DateValue;
                Mrec.Trx_Time = "";
                Mrec.Send_Code = "";
                Mrec.Msg_Type = "";
                Mrec.LT_Name = "";
                Mrec.LT_ROCNo = "";
                Mrec.Rec_GUID = "";
                Mrec.By_UserID = "";
                Mrec.By_UserName = "";
                Mrec.Sending = false;
                Mrec.SendDate = Default.DateValue;

                return (Mrec);
            }
        }


        // for Check Replacement is created
        public struct Ocean_Record
        {
            /// <summary>
            /// The struct's fields match Cancel_Header minus Sending and SendDate, so copying from
            /// a Cancel_Header drops those two.
            /// </summary>
            public string BranchID;
            public string Job_No;
            public DateTime Open_Date;
            public string Trx_Type;         // CANCEL / REASSIGN .. refer Catalog(Group_Id = 19)
            public string CE_JobNo;
            public string Cancel_Type;
            public string Cancel_Remark;
            public string Journey_No;
            public string Journey_Type;
            public string SCN_No;
            public string uC_MFTNo;
            public string Ocean_DocNo;
            public string House_DocNo;
            public DateTime Doc_Date;
            public string Link_GUID;
            public string SA_Name;
            public string SA_uCustomsID;
            public string SA_Code;          // Catalog(GroupID=3)   EndPt = End_Customs, OriginPt = Origin_Customs
            public string Shipment_Mode;
            public DateTime Trx_Date;
            public string Trx_Time;
            public string Send_Code;        // EMS, KDA
            public string Msg_Type;         //CX = Cancel/Reassign .. Send to Kastam Hub
                                            //KX = Void .. Send to Kastam Hub
                                            //UV = Replacement .. Send to CAitds
            public string LT_Name;
            public string LT_ROCNo;
            public string Rec_GUID;
            public string By_UserID;
            public string By_UserName;
            public string CancelFor;

            /// <summary>
            /// Resets fields the same way as Cancel_Header.InitValue, without the two send fields
            /// this struct lacks.
            /// </summary>
            public Ocean_Record InitValue()
            {
                Ocean_Record Mrec = new Ocean_Record();
                Mrec.BranchID = "";
                Mrec.Job_No = "";
                Mrec.CE_JobNo = "";
                Mrec.CancelFor = "";
                Mrec.Open_Date = Default.DateValue;
                Mrec.Trx_Type = "";
                Mrec.Cancel_Type = "";
                Mrec.Cancel_Remark = "";
                Mrec.Link_GUID = "";
                Mrec.Journey_No = "";
                Mrec.Journey_Type = "";
                Mrec.SCN_No = "";
                Mrec.uC_MFTNo = "";
                Mrec.Ocean_DocNo = "";
                Mrec.House_DocNo = "";
                Mrec.Doc_Date = Default.DateValue;
                Mrec.SA_Code = "";
                Mrec.SA_Name = "";
                Mrec.SA_uCustomsID = "";
                Mrec.Shipment_Mode = "";
                Mrec.Trx_Date = Default.DateValue;
                Mrec.Trx_Time = "";
                Mrec.Send_Code = "";
                Mrec.Msg_Type = "";
                Mrec.LT_Name = "";
                Mrec.LT_ROCNo = "";
                Mrec.Rec_GUID = "";
                Mrec.By_UserID = "";
                Mrec.By_UserName = "";

                return (Mrec);
            }
        }
    }
}
