using System;

namespace SolvoRio.ZallaZo.Journey
{
    /// <summary>
    /// Record layouts for the agents of one vessel trip.
    /// </summary>
    public class VesselTrip
    {
        /// <summary>
        /// One slot agent of a journey, keyed by SCN_No and Rec_GUID.
        /// </summary>
        public struct Slot_Agent
        {
            public string BranchID;
            public string Job_No;
            public string SCN_No;
            public string SA_Code;
            public string SA_Name;
            public string SA_uCustomsID;
            public string Rec_GUID;

            /// <summary>
            /// Returns a new blank agent. Callers must assign the result.
            /// </summary>
            public Slot_Agent InitValue()
            {
                Slot_Agent Mrec = new Slot_Agent();

                Mrec.BranchID = "";
                Mrec.Job_No = "";
                Mrec.SCN_No = "";
                Mrec.SA_Code = "";
                Mrec.SA_Name = "";
                Mrec.SA_uCustomsID = "";
                Mrec.Rec_GUID = "";

                return (Mrec);
            }
        }
    }
}
