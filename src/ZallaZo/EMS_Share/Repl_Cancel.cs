/*
 * Defines a standalone cancellation or replacement record. It is a value type with the same fields
 * as RectifyTrx.Ocean_Record, but it is declared directly in the namespace rather than nested in a
 * class. InitValue returns a new record with every string empty and the three dates at
 * Default.DateValue, leaving the instance it is called on untouched.
 */
using System;

using SolvoRio.RA_Define;

namespace SolvoRio.ZallaZo.EMS_Share
{
    public struct Repl_Cancel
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
            public string SA_Code;          // Catalog(GroupID=3)   KastamHub = End_Customs, CAIdx = Origin_Customs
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
            /// <summary>
            /// CancelFor and Trx_Type are separate strings, and nothing here ties one value to the
            /// other.
            /// </summary>
            public string CancelFor;

            /// <summary>
            /// Because this struct method ignores its receiver, even
            /// default(Repl_Cancel).InitValue() gives a full blank record. That record has no null
            /// strings, unlike new Repl_Cancel(), whose strings stay null.
            /// </summary>
            public Repl_Cancel InitValue()
            {
                Repl_Cancel Mrec = new Repl_Cancel();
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
