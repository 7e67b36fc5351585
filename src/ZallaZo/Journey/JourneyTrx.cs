/*
 * Defines the value records of a vessel journey job: header, last port of call, arrival and
 * departure, remarks, extra vessel and code data, and repeatable port-operator lines, plus a
 * foreign-officer-on-transit record with its attached files. Each struct's InitValue returns a new
 * record with strings empty, dates at Default.DateValue, numbers zero and flags false; HeaderInfo
 * alone presets two codes. Most records share BranchID and Job_No, while the transit records use
 * Trx_JobNo instead, and MultiPO adds Journey_GUID.
 */
using System;

using SolvoRio.RA_Define;

namespace SolvoRio.ZallaZo.Journey
{
    public class JourneyTrx
    {
        public struct HeaderInfo
        {
            public string BranchID;
            public string Job_No;
            public DateTime Open_Date;
            /// <summary>
            /// Shipment_Type starts empty in a blank header, which is not one of the listed values.
            /// </summary>
            public string Shipment_Type;    // 1,2,3
            public string Msg_Type;         // 9,3,2,5
            public string Trpt_Mode;        // Type = 1
            public string Entry_Station;    // Catalog(GrpID=30)
            public string Exit_Station;     // Catalog(GrpID=30)
            public string Principal_SA;     // BOB/Catalog(GrpID=3)
            public string PSA_uCustomsID;
            public string PSA_Name;
            public string Port_Opr;         // Catalog(GrpID=6)
            public string Vessel_ID;
            public string Vessel_Name;
            public string Entry_Point;      // Catalog(GrpID=7)
            public string By_User;
            public bool With_Remark;
            public string SMK_VslNationality;
            public bool Create_ExportJourney;
            public bool Rec_Exist;

            /// <summary>
            /// Unlike every other blank record in this file, this one presets Trpt_Mode to "1" and
            /// Msg_Type to "9", the first listed code of each. All other strings are empty and the
            /// three flags are false.
            /// </summary>
            public HeaderInfo InitValue()
            {
                HeaderInfo Mrec = new HeaderInfo();

                Mrec.BranchID = "";
                Mrec.Job_No = "";
                Mrec.Open_Date = Default.DateValue;
                Mrec.Shipment_Type = "";
                Mrec.Entry_Station = "";
                Mrec.Exit_Station = "";
                Mrec.Principal_SA = "";
                Mrec.PSA_uCustomsID = "";
                Mrec.PSA_Name = "";
                Mrec.Port_Opr = "";
                Mrec.Vessel_ID = "";
                Mrec.Vessel_Name = "";
                // Preset, so a header taken from InitValue already carries this transport mode
                // unless the caller overwrites it.
                Mrec.Trpt_Mode = "1";
                Mrec.Entry_Point = "";
                Mrec.By_User = "";
                // Preset to "9", so a blank header already has a message type and is not empty
                // here.
                Mrec.Msg_Type = "9";
                Mrec.With_Remark = false;
                Mrec.SMK_VslNationality = "";
                Mrec.Rec_Exist = false;
                Mrec.Create_ExportJourney = false;

                return (Mrec);
            }
        }


        /// <summary>
        /// Actual arrival and departure at the last port each come as a DateTime plus a separate
        /// time string (ATA_Date with ATA_Time, ATD_Date with ATD_Time), so a full moment needs
        /// both.
        /// </summary>
        public struct LastCall
        {
            public string BranchID;
            public string Job_No;
            public DateTime Shipment_Date;
            public string Shipment_Time;
            public string LastCall_Port;
            public string LastCallPort_Station;
            public string LastCallPort_StationDesc;
            public string Purpose_Call;     // Comm
            public string ISPS_Level;       // Comm
            public DateTime ATA_Date;
            public string ATA_Time;
            public DateTime ATD_Date;
            public string ATD_Time;
            public string Voyage_No;
            public bool Rec_Exist;

            /// <summary>
            /// Blanks all three dates to Default.DateValue and empties their time strings and the
            /// port fields.
            /// </summary>
            public LastCall InitValue()
            {
                LastCall Mrec = new LastCall();

                Mrec.BranchID = "";
                Mrec.Job_No = "";
                Mrec.Shipment_Date = Default.DateValue;
                Mrec.Shipment_Time = "";
                Mrec.LastCall_Port = "";
                Mrec.LastCallPort_Station = "";
                Mrec.LastCallPort_StationDesc = "";
                Mrec.Purpose_Call = "";
                Mrec.ISPS_Level = "";
                Mrec.ATA_Date = Default.DateValue;
                Mrec.ATA_Time = "";
                Mrec.ATD_Date = Default.DateValue;
                Mrec.ATD_Time = "";
                Mrec.Voyage_No = "";
                Mrec.Rec_Exist = false;

                return (Mrec);
            }
        }


        /// <summary>
        /// Each of the origin, arrival and next ports comes as three strings: a port code, a
        /// station and a station description. Nothing here keeps them consistent with one another.
        /// </summary>
        public struct Arrival
        {
            public string BranchID;
            public string Job_No;
            public string Call_Sign;
            public string Voyage_No;
            public string Depart_VoyNo;
            public DateTime ETA_Date;
            public string ETA_Time;
            public DateTime ETD_Date;
            public string ETD_Time;
            public string Origin_Port;
            public string Arrival_Port;
            public string Next_Port;
            public string ArrvPort_Station;
            public string ArrvPort_StationDesc;
            public string OriginPort_Station;
            public string OriginPort_StationDesc;
            public string NextPort_Station;
            public string NextPort_StationDesc;
            public string Port_Opr;
            public string TugBoat;
            public string Entry_Point;
            public string EntryPoint_Desc;
            public string Terminal_Yard;
            /// <summary>
            /// Multi_PortCall is a plain flag, independent of whether any MultiPO lines exist.
            /// </summary>
            public bool Multi_PortCall;
            public bool Rec_Exist;

            /// <summary>
            /// Returns an Arrival with both ETA and ETD dates at Default.DateValue, every string
            /// empty, and Multi_PortCall and Rec_Exist false.
            /// </summary>
            public Arrival InitValue()
            {
                Arrival Mrec = new Arrival();

                Mrec.BranchID = "";
                Mrec.Job_No = "";
                Mrec.Call_Sign = "";
                Mrec.Voyage_No = "";
                Mrec.Depart_VoyNo = "";
                Mrec.ETA_Date = Default.DateValue;
                Mrec.ETA_Time = "";
                Mrec.ETD_Date = Default.DateValue;
                Mrec.ETD_Time = "";
                Mrec.Origin_Port = "";
                Mrec.OriginPort_Station = "";
                Mrec.OriginPort_StationDesc = "";
                Mrec.Arrival_Port = "";
                Mrec.ArrvPort_Station = "";
                Mrec.ArrvPort_StationDesc = "";
                Mrec.Next_Port = "";
                Mrec.NextPort_Station = "";
                Mrec.NextPort_StationDesc = "";
                Mrec.Port_Opr = "";
                Mrec.TugBoat = "";
                Mrec.Terminal_Yard = "";
                Mrec.Entry_Point = "";
                Mrec.EntryPoint_Desc = "";
                Mrec.Multi_PortCall = false;
                Mrec.Rec_Exist = false;

                return (Mrec);
            }
        }


        /// <summary>
        /// Port_Opr2, TugBoat2 and EntryStation2 hold a second port operator's details alongside
        /// the With_2PO flag. The flag and those strings are independent fields.
        /// </summary>
        public struct Remark
        {
            public string BranchID;
            public string Job_No;
            public string Change_Remark;
            public string Loading_Remark;
            public string Discharge_Remark;
            public string Port_Opr2;
            public string TugBoat2;
            public bool With_2PO;
            public bool Rec_Exist;
            public string EntryStation2;

            /// <summary>
            /// Leaves both flags false and all five text fields empty.
            /// </summary>
            public Remark InitValue()
            {
                Remark Mrec = new Remark();

                Mrec.BranchID = "";
                Mrec.Job_No = "";
                Mrec.Change_Remark = "";
                Mrec.Loading_Remark = "";
                Mrec.Discharge_Remark = "";
                Mrec.Port_Opr2 = "";
                Mrec.TugBoat2 = "";
                Mrec.EntryStation2 = "";
                Mrec.With_2PO = false;
                Mrec.Rec_Exist = false;

                return (Mrec);
            }
        }


        /// <summary>
        /// Holds second-port-operator data again, as With_PortOpr2, Port_Opr2 and Tug_Boat2, apart
        /// from the like data in Remark. The four numbered SA_Code and SA_AgentCode pairs give
        /// fixed room for four code pairs.
        /// </summary>
        public struct ExtraInfo
        {
            public string BranchID;
            public string Job_No;
            public bool With_PortOpr2;
            public string Port_Opr2;
            public string Tug_Boat2;

            public DateTime ETA_Date;
            public string ETA_Time;
            public DateTime ETD_Date;
            public string ETD_Time;
            public string Customs_Station;
            public string SMK_VslType;
            public string SMK_Nationality;
            public string SMK_PlaceRegister;
            public string SMK_VslGrsWTUnit;
            /// <summary>
            /// Gross and net weights are decimal, with their units in separate strings that start
            /// empty.
            /// </summary>
            public decimal SMK_VslGrsWT;
            public string SMK_ShipFlag;
            public decimal SMK_VslNetWT;
            public string SMK_VslNetWTUnit;
            public string SMK_TerminalYard;
            public string SA_Code1;
            public string SA_AgentCode1;
            public string SA_Code2;
            public string SA_AgentCode2;
            public string SA_Code3;
            public string SA_AgentCode3;
            public string SA_Code4;
            public string SA_AgentCode4;

            /// <summary>
            /// Returns a new value. SMK_VslNetWT stays 0 by struct default.
            /// </summary>
            public ExtraInfo InitValue()
            {
                ExtraInfo Mrec = new ExtraInfo();

                Mrec.BranchID = "";
                Mrec.Job_No = "";
                Mrec.With_PortOpr2 = false;
                Mrec.Port_Opr2 = "";
                Mrec.Tug_Boat2 = "";

                Mrec.ETA_Date = Default.DateValue;
                Mrec.ETA_Time = "";
                Mrec.ETD_Date = Default.DateValue;
                Mrec.ETD_Time = "";
                Mrec.Customs_Station = "";
                Mrec.SMK_VslType = "";
                Mrec.SMK_Nationality = "";
                Mrec.SMK_PlaceRegister = "";
                Mrec.SMK_VslGrsWTUnit = "";
                Mrec.SMK_ShipFlag = "";
                Mrec.SMK_VslNetWTUnit = "";
                Mrec.SMK_VslGrsWT = 0;
                Mrec.SMK_TerminalYard = "";
                Mrec.SA_Code1 = "";
                Mrec.SA_AgentCode1 = "";
                Mrec.SA_Code2 = "";
                Mrec.SA_AgentCode2 = "";
                Mrec.SA_Code3 = "";
                Mrec.SA_AgentCode3 = "";
                Mrec.SA_Code4 = "";
                Mrec.SA_AgentCode4 = "";

                return (Mrec);
            }
        }


        /// <summary>
        /// One port-operator line per record, tied together by Journey_GUID. Line_No is text, so
        /// "10" sorts before "2" unless it is converted to a number first.
        /// </summary>
        public struct MultiPO
        {
            public string BranchID;
            public string Job_No;
            public string Journey_GUID;
            public string Port_Opr;
            public string Customs_Station;
            public string Pilotage_TugBoat;
            public string Port_Yard;
            public DateTime ETA_Date;
            public string ETA_Time;
            public DateTime ETD_Date;
            public string ETD_Time;
            public string Line_No;
            public string Rec_GUID;
            public string Port_Route;

            /// <summary>
            /// Empties Journey_GUID and Port_Route too, so a blank line belongs to no journey.
            /// </summary>
            public MultiPO InitValue()
            {
                MultiPO Mrec = new MultiPO();

                Mrec.BranchID = "";
                Mrec.Job_No = "";
                Mrec.Port_Opr = "";
                Mrec.Customs_Station = "";
                Mrec.Pilotage_TugBoat = "";
                Mrec.Port_Yard = "";
                Mrec.ETA_Date = Default.DateValue;
                Mrec.ETA_Time = "";
                Mrec.ETD_Date = Default.DateValue;
                Mrec.ETD_Time = "";
                Mrec.Line_No = "";
                Mrec.Rec_GUID = "";
                Mrec.Journey_GUID = "";
                Mrec.Port_Route = "";
                return(Mrec);
            }
        }
    }

    public class JourneyFOT      // Foreign Officer On Transit
    {
        /// <summary>
        /// FOT_RegNo, Vsl_ID and Vsl_Name are plain strings; a blank record links to no vessel or
        /// journey until they are set.
        /// </summary>
        public struct FOT_SOC
        {
            public string BranchID;
            public string Trx_JobNo;
            public DateTime Open_Date;
            public string SCN_No;
            public string JourneyNo;
            public string FOT_RegNo;    // business reg no
            public string Remark;
            public string Vsl_ID;
            public string Vsl_Name;
            public string By_UserID;
            public string By_UserName;
            public string Trx_GUID;

            public FOT_SOC InitValue()
            {
                FOT_SOC Mrec = new FOT_SOC();

                Mrec.BranchID = "";
                Mrec.Trx_JobNo = "";
                Mrec.Open_Date = Default.DateValue;
                Mrec.SCN_No = "";
                Mrec.JourneyNo = "";
                Mrec.FOT_RegNo = "";
                Mrec.By_UserID = "";
                Mrec.By_UserName = "";
                Mrec.Vsl_Name = "";
                Mrec.Vsl_ID = "";
                Mrec.Trx_GUID = "";
                Mrec.Remark = "";

                return (Mrec);
            }
        }

        /// <summary>
        /// Doc_Image is an array, a reference type, so copying this struct shares the same bytes;
        /// changing a byte through one copy shows in every copy.
        /// </summary>
        public struct Attach_File
        {
            public string BranchID;
            public string Trx_JobNo;
            public string FOT_GUID;
            public string FS_GUID;
            public string LineNo;
            public string FileName;
            public string FileExt;
            public string Doc_Type;
            public string Doc_RefNo;
            public DateTime Doc_ExpireDate;
            public string Remark;
            public byte[] Doc_Image;

            /// <summary>
            /// Sets Doc_ExpireDate to Default.DateValue and every string to empty.
            /// </summary>
            public Attach_File InitValue()
            {
                Attach_File Mrec = new Attach_File();
                
                Mrec.BranchID = "";
                Mrec.Trx_JobNo = "";
                Mrec.FOT_GUID = "";
                Mrec.FS_GUID = "";
                Mrec.LineNo = "";
                Mrec.FileName = "";
                Mrec.FileExt = "";
                Mrec.Doc_Type = "";
                Mrec.Doc_RefNo = "";
                Mrec.Doc_ExpireDate = Default.DateValue;
                Mrec.Remark = "";
                // The only field left null in a blank record, so code reading Doc_Image must
                // handle null before taking its Length.
                Mrec.Doc_Image = null;

                return (Mrec);
            }
        }
    }
}
