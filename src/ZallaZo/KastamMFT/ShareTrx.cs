/*
 * Keeps an older vessel-call record marked obsolete with error, so any reference to
 * ShareTrx.JourneySCN fails to compile. It lacks the SA_Name and SA_uCustomsID fields of the
 * JourneySCN types in the EMS_Share namespace. Its blank-value method is spelled Init_Value rather
 * than InitValue.
 */
using System;

using SolvoRio.RA_Define;
using SolvoRio.ZallaZo.Journey;

namespace SolvoRio.ZallaZo.KastamMFT
{
    public class ShareTrx
    {
        /// <summary>
        /// The true argument turns every use into a compile error rather than a warning.
        /// </summary>
        [Obsolete("Use TrxClass", true)]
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

            /// <summary>
            /// Returns a blank record with strings empty and both dates at Default.DateValue. The
            /// JourneySCN types in EMS_Share expose the same reset as InitValue.
            /// </summary>
            public JourneySCN Init_Value()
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
                return(MyRec);
            }
        }
    }
}
