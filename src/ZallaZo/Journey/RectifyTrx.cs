/*
 * Defines two record structs in the Journey namespace, Correction and Amend_SCN, nested in a class
 * that holds no state. Each has public fields and an InitValue method that returns a blank value:
 * empty strings and Default.DateValue for every DateTime. Correction is declared without new, so
 * each of its fields must be assigned before return. Amend_SCN is created with new, so a missed
 * assignment still compiles and that field keeps its default. Times are kept as strings beside
 * their DateTime fields, and nothing here checks their format or keeps a date and its time in
 * step.
 */
using System;

using SolvoRio.RA_Define;

namespace SolvoRio.ZallaZo.Journey
{
	/// <summary>
	/// Summary description for RectifyTrx.
	/// </summary>
	public class RectifyTrx
    {
        public RectifyTrx()
        {

        }

        #region "Database Structures"

        /// <summary>
        /// Holds an old and a new moment side by side, Org_Date/Org_Time and New_Date/New_Time.
        /// InitValue sets both dates to Default.DateValue, so a blank record shows no difference
        /// between them.
        /// </summary>
        public struct Correction
        {
            public string BranchID;
            public string Job_No;
            public string Journey_No;
            public string Journey_Type;
            public string SCN_No;
            public string Trip_No;
            public string Shipment_Mode;
            public string Trx_Type;
            public DateTime Trx_Date;
            public string Trx_Time;
            public string Port_Opr;
            public string Trpt_ID;
            public string Trpt_Name;
            public string Send_Code;
            public string Msg_Type;
            public DateTime Org_Date;
            public string Org_Time;
            public DateTime New_Date;
            public string New_Time;
            public string Remark;
            public string Rec_GUID;
            public string By_UserID;
            public string By_UserName;

            public Correction InitValue()
            {
                // Declared without new: all 23 fields must be set below, or the method fails to
                // compile.
                Correction ret;
                ret.BranchID = "";
                ret.Job_No = "";
                ret.Journey_No = "";
                ret.Journey_Type = "";
                ret.SCN_No = "";
                ret.Trip_No = "";
                ret.Shipment_Mode = "";
                ret.Trpt_ID = "";
                ret.Trpt_Name = "";
                ret.Port_Opr = "";
                ret.Trx_Type = "";
                ret.Trx_Date = Default.DateValue;
                ret.Trx_Time = "";
                ret.Send_Code = "";
                ret.Msg_Type = "";
                ret.Org_Date = Default.DateValue;
                ret.Org_Time = "";
                ret.New_Date = Default.DateValue;
                ret.New_Time = "";
                ret.Remark = "";
                ret.Rec_GUID = "";
                ret.By_UserID = "";
                ret.By_UserName = "";

                return ret;
            }
        }
        /// <summary>
        /// Several ports are paired with a station string: Origin_Port with OriginPort_Station,
        /// NextCall_Port with NextPort_Station, LastCall_Port with LastCallPort_Station, and
        /// Arrival_Port with ArrvPort_Station. The struct does not keep the members of a pair in
        /// step.
        /// </summary>
        public struct Amend_SCN
        {
            public string BranchID;
            public string Job_No;
            public string eDoc_Type;
            public DateTime Open_Date;
            public string SCN_No; 
            public string Trpt_Mode;
            public string Journey_Type;
            public string Journey_No;
            public string Entry_Station;
            public string Exit_Station;
            /// <summary>
            /// Voy_No and Depart_VoyNo are separate strings, and nothing here requires them to
            /// match.
            /// </summary>
            public string Voy_No;
            public string Depart_VoyNo;
            public string Vessel_ID;
            public string Vessel_Name;
            public string PSA_uCustomsID;
            public string PSA_Name;
            public DateTime ETA_Date;
            public string ETA_Time;
            public DateTime ETD_Date;
            public string ETD_Time;
            public string Origin_Port;
            public string NextCall_Port;
            public string LastCall_Port;
            public string OriginPort_Station;
            public string NextPort_Station;
            public string LastCallPort_Station;
            public string JB_BerthSide;
            public string Remark;
            public string LastCall_VoyNo;
            public string LastCall_PurposeCall;
            public string LastCall_ISPSLevel;
            /// <summary>
            /// Three last-call moments, ATA, ATD and ship, are each split into a DateTime and a
            /// time string; all six fields start blank.
            /// </summary>
            public DateTime LastCall_ATADate;
            public string LastCall_ATATime;
            public DateTime LastCall_ATDDate;
            public string LastCall_ATDTime;
            public DateTime LastCall_ShipDate;
            public string LastCall_ShipTime;
            public string Rec_GUID;
            /// <summary>
            /// The user fields here are UserID and UserName, not By_UserID and By_UserName as in
            /// Correction.
            /// </summary>
            public string UserID;
            public string UserName;
            public string Arrival_Port;
            public string ArrvPort_Station;

            public Amend_SCN InitValue()
            {
                // Built with new, so any field not assigned below keeps the language default
                // rather than causing a compile error.
                Amend_SCN ret = new Amend_SCN();
                ret.BranchID = "";
                ret.Job_No = "";
                // All six DateTime fields, starting with this one, get Default.DateValue; a date
                // left off would hold default(DateTime) instead.
                ret.Open_Date = Default.DateValue;
                ret.Trpt_Mode = "";
                ret.eDoc_Type = "";
                ret.SCN_No = "";
                ret.Journey_Type = "";
                ret.Journey_No = "";
                ret.Entry_Station = "";
                ret.Exit_Station = "";
                ret.Voy_No = "";
                ret.Depart_VoyNo = "";
                ret.Vessel_ID = "";
                ret.Vessel_Name = "";
                ret.PSA_uCustomsID = "";
                ret.PSA_Name = "";
                ret.ETA_Date = Default.DateValue;
                ret.ETA_Time = "";
                ret.ETD_Date = Default.DateValue;
                ret.ETD_Time = "";
                ret.Origin_Port = "";
                ret.NextCall_Port = "";
                ret.OriginPort_Station = "";
                ret.NextPort_Station = "";
                ret.LastCallPort_Station = "";
                ret.JB_BerthSide = "";
                ret.Remark = "";
                ret.LastCall_Port = "";
                ret.LastCall_VoyNo = "";
                ret.LastCall_PurposeCall = "";
                ret.LastCall_ISPSLevel = "";
                ret.LastCall_ATADate = Default.DateValue;
                ret.LastCall_ATATime = "";
                ret.LastCall_ATDDate = Default.DateValue;
                ret.LastCall_ATDTime = "";
                ret.LastCall_ShipDate = Default.DateValue;
                ret.LastCall_ShipTime = "";
                ret.Rec_GUID = "";
                ret.UserID = "";
                ret.UserName = "";
                ret.Arrival_Port = "";
                ret.ArrvPort_Station = "";

                return ret;
            }
        }
        #endregion


    }
}
