/*
 * Builds a cancellation record as a plain value type holding job, journey, document, agent, sender
 * and audit data for one cancel transaction. Its one method returns a fresh record with every
 * string empty, the Sending flag false and every date set to Default.DateValue, so callers get
 * neither null strings nor the DateTime default.
 */
using System;

using SolvoRio.RA_Define;

namespace SolvoRio.ZallaZo.EMS_Share
{
    public class HeaderTrx
    {
        /// <summary>
        /// As a struct, a Cancellation is copied on assignment and when passed by value. A called
        /// method that changes its copy leaves the caller's variable as it was unless the record is
        /// passed by ref or returned.
        /// </summary>
        public struct Cancellation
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
            public string Msg_Type;         
            public string LT_Name;
            public string LT_ROCNo;
            public string Rec_GUID;
            public string By_UserID;
            public string By_UserName;
            public string CancelFor;
            public bool Sending;
            public DateTime SendDate;

            /// <summary>
            /// Reads nothing from the instance it is called on. It starts from new Cancellation(),
            /// where strings are null and dates are DateTime.MinValue, and then overwrites each
            /// field. Typical calls are rec = rec.InitValue() or
            /// default(HeaderTrx.Cancellation).InitValue().
            /// </summary>
            public Cancellation InitValue()
            {
                Cancellation Mrec = new Cancellation();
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
    }
}
