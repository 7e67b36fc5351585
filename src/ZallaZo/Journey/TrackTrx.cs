/*
 * Defines two tracking record structs, SCN_eTrack and Control_SCN, nested in a class with no
 * state. Each InitValue declares its result without new, so every field must be assigned before it
 * is returned; strings start empty and dates at Default.DateValue. Control_SCN is the only struct
 * here whose InitValue sets a string to something other than empty text.
 */
using System;

using SolvoRio.RA_Define;

namespace SolvoRio.ZallaZo.Journey
{
    /// <summary>
    /// Summary description for TradeTrx.
    /// </summary>
    public class TrackTrx
    {
		public TrackTrx()
		{
		}

        #region "Database Structure"

        public struct SCN_eTrack
        {
            public string BranchID;
            public string Job_No;
            public DateTime Open_Date;
            public string Module_ID;
            public string SCN_No;
            public string Vessel_ID;
            public string Vessel_Name;
            public string Journey_No;
            public string Journey_Type;
            public DateTime Trx_Date;
            public string Trx_Time;
            public string Rec_GUID;
            public string UserID;
            public string UserName;
            public string Send_Code;

            public SCN_eTrack InitValue()
            {
                // Declared without new, so all 15 fields must be assigned below for this method to
                // compile.
                SCN_eTrack ret;
                ret.BranchID = "";
                ret.Job_No = "";
                ret.Open_Date = Default.DateValue;
                ret.Module_ID = "";
                ret.SCN_No = "";
                ret.Journey_Type = "";
                ret.Journey_No = "";
                ret.Vessel_ID = "";
                ret.Vessel_Name = "";
                ret.Trx_Date = Default.DateValue;
                ret.Trx_Time = "";
                ret.Send_Code = "";
                ret.Rec_GUID = "";
                ret.UserID = "";
                ret.UserName = "";
                return ret;
            }
        }
       
        /// <summary>
        /// Holds two journey numbers, JourneyNo_Import and JourneyNo_Export, for one SCN_No; both
        /// start empty.
        /// </summary>
        public struct Control_SCN
        {
            public string BranchID;
            public string Job_No;
            public string SCN_No;
            public string Multi_Call;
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
            public string SA_uCustomsID;
            public string SA_Name;

            public Control_SCN InitValue()
            {
                // Declared without new; all 21 fields must be assigned below for this method to
                // compile.
                Control_SCN ret;
                ret.BranchID = "";
                ret.Job_No = "";
                ret.SCN_No = "";
                // Multi_Call starts as "S", not empty, so a blank Control_SCN is not all-empty,
                // and any check for an untouched record must allow for that.
                ret.Multi_Call = "S";
                ret.Call_Sign   = "";
                ret.Vessel_ID   = "";
                ret.Vessel_Name = "";
                ret.Vsl_Nationality = "";
                ret.SMK_TerminalYard = "";
                ret.Voy_No      = "";
                ret.At_Port     = "";
                ret.Port_Opr    = "";
                ret.JourneyNo_Export = "";
                ret.JourneyNo_Import = "";
                ret.ETA_Date    = Default.DateValue;
                ret.ETA_Time    = "";
                ret.ETD_Date    = Default.DateValue;
                ret.ETD_Time    = "";
                ret.Rec_GUID    = "";
                ret.SA_uCustomsID = "";
                ret.SA_Name = "";
                return ret;
            }
        }
        #endregion
		
    }
}
