/*
 * Defines two record structs, a document header and a shipment-cargo record, nested in a class
 * with an empty constructor and no state. Each InitValue creates its value with new and fills
 * strings with empty text, decimals with zero, flags with false and dates with Default.DateValue
 * before returning it. Callers start from that result, set the fields they need and pass the
 * struct on; as value types, the copies are independent. The two structs share most of their
 * fields but are separate types, and nothing here converts one into the other.
 */
using System;

using SolvoRio.RA_Define;

namespace SolvoRio.ZallaZo.EMS_Ocean
{
	/// <summary>
	/// Summary description for OceanDoc_Trx.
	/// </summary>
	public class OceanDoc_Trx
    {
        public OceanDoc_Trx()
		{
		}


        #region "Database Stuctures"

        /// <summary>
        /// Nearly the same fields as OceanDoc.HeaderTrx, minus Disc_Port and Remarks. The two are
        /// distinct types, so moving data between them means copying field by field.
        /// </summary>
        public struct HeaderInfo
        {
            public string BranchID;
            public string Job_No;
            public string Decl_Type;
            public string Ocean_DocNo;
            public string House_DocNo;
            /// <summary>
            /// TradeDoc_Date and Open_Date are whole DateTime values, with no separate time string
            /// as in the MFT records.
            /// </summary>
            public DateTime TradeDoc_Date;
            public DateTime Open_Date;
            public string House_MFTNo;
            public string Trade_Type;
            public string Consignment_Type;
            public string Shipment_Mode;
            public string Load_Port;
            public string Final_Dest;
            public string LoadPort_Station;
            public string FinalDest_Station;
            public string Via_Port;
            public string ViaPort_Station;
            public string Cargo_Type;
            public string Good_Desc;
            /// <summary>
            /// MFT_PackNo and Landed_PackNo each have their own pack type, so the record can hold
            /// two different counts. ShortOver_landed is a separate flag that this code never
            /// derives from them.
            /// </summary>
            public decimal MFT_PackNo;
            public string MFT_PackType;
            public decimal Landed_PackNo;
            public string Landed_PackType;
            public decimal Grs_WT;
            public string GrsWt_Unit;
            public decimal Volumn;
            public string Vol_Unit;
            public string LT_Code;
            public string OT_Code;
            public string NP_Code;
            public string Customs_Station;
            public bool Split_BL;
            public bool BL_Consolidated;
            public string Language;
            public string Msg_Type;
            public string Rec_GUID;
            public string Link_GUID;
            public string eDoc_GUID;
            public string uCustoms_MFTNo;
            public string Journey_No;
            public string SCN_No;
            public string SMK_CargoClass;
            public string SMK_CountryOrigin;
            public bool ShortOver_landed;
            public bool Coloaded;
            public bool TransitVia;
            /// <summary>
            /// RecExist starts false and Msg_State starts empty; the code that loads or saves the
            /// record must set them.
            /// </summary>
            public bool RecExist;
            public string Msg_State;

            /// <summary>
            /// Does not read this value's fields. A call written as x.InitValue(); on its own
            /// changes nothing, so the result must be assigned.
            /// </summary>
            public HeaderInfo InitValue()
            {
                // Built with new, so a field left out below keeps its default.
                HeaderInfo ret = new HeaderInfo();
                ret.BranchID = "";
                ret.House_MFTNo = "";
                ret.Job_No = "";
                ret.Decl_Type = "";
                ret.Ocean_DocNo = "";
                ret.House_DocNo = "";
                ret.TradeDoc_Date = Default.DateValue;
                ret.Open_Date = Default.DateValue;
                ret.Trade_Type = "";
                ret.Consignment_Type = "";
                ret.Msg_State = "";
                ret.Shipment_Mode = "";
                ret.Load_Port = "";
                ret.Final_Dest = "";
                ret.Via_Port = "";
                ret.FinalDest_Station = "";
                ret.LoadPort_Station = "";
                ret.ViaPort_Station = "";
                ret.Cargo_Type = "";
                ret.Good_Desc = "";
                ret.MFT_PackNo = 0;
                ret.MFT_PackType = "";
                ret.Landed_PackNo = 0;
                ret.Landed_PackType = "";
                ret.Grs_WT = 0;
                ret.GrsWt_Unit = "";
                ret.Volumn = 0;
                ret.Vol_Unit = "";
                ret.LT_Code = "";
                ret.OT_Code = "";
                ret.NP_Code = "";
                ret.Customs_Station = "";
                ret.Split_BL = false;
                ret.BL_Consolidated = false;
                ret.Language = "";
                ret.Msg_Type = "";
                ret.Rec_GUID = "";
                ret.Link_GUID = "";
                ret.eDoc_GUID = "";
                ret.uCustoms_MFTNo = "";
                ret.Journey_No = "";
                ret.SCN_No = "";
                ret.SMK_CargoClass = "";
                ret.SMK_CountryOrigin = "";
                ret.Coloaded = false;
                ret.TransitVia = false;
                ret.RecExist = false;
                ret.ShortOver_landed = false;
                return ret;
            }
        }

        /// <summary>
        /// Adds Discharge_Port, DiscPort_Station and Ship_Mark to the header's shape, but has no
        /// Open_Date, RecExist, ShortOver_landed or Msg_State.
        /// </summary>
        public struct ShipmentCargo
        {
            public string BranchID;
            public string Job_No;
            public string Decl_Type;
            public string Ocean_DocNo;
            public string House_DocNo;
            public DateTime TradeDoc_Date;
            public string House_MFTNo;
            public string Trade_Type;
            public string Consignment_Type;
            public string Shipment_Mode;
            public string Load_Port;
            public string Final_Dest;
            public string Discharge_Port;
            public string Via_Port;
            public string LoadPort_Station;
            public string FinalDest_Station;
            public string ViaPort_Station;
            public string DiscPort_Station;
            public string Ship_Mark;
            public string Cargo_Type;
            public string Good_Desc;
            public decimal MFT_PackNo;
            public string MFT_PackType;
            public decimal Landed_PackNo;
            public string Landed_PackType;
            public decimal Grs_WT;
            public string GrsWt_Unit;
            /// <summary>
            /// Volumn keeps this spelling across the ocean structs, so code that matches fields by
            /// name must use it as written.
            /// </summary>
            public decimal Volumn;
            public string Vol_Unit;
            public string LT_Code;
            public string OT_Code;
            public string NP_Code;
            public string Customs_Station;
            public bool Split_BL;
            public bool BL_Consolidated;
            public string Language;
            public string Msg_Type;
            public string Rec_GUID;
            public string Link_GUID;
            public string eDoc_GUID;
            public string uCustoms_MFTNo;
            public string Journey_No;
            public string SCN_No;
            public string SMK_CargoClass;
            public string SMK_CountryOrigin;
            public bool Coloaded;
            public bool TransitVia;
            

            public ShipmentCargo InitValue()
            {
                // Built with new, so a field left out below keeps its default.
                ShipmentCargo ret = new ShipmentCargo();
                ret.BranchID = "";
                ret.House_MFTNo = "";
                ret.Job_No = "";
                ret.Decl_Type = "";
                ret.Ocean_DocNo = "";
                ret.House_DocNo = "";
                // TradeDoc_Date is the only DateTime in this struct, so it is the only field set
                // to Default.DateValue.
                ret.TradeDoc_Date = Default.DateValue;
                ret.Trade_Type = "";
                ret.Consignment_Type = "";
                ret.Shipment_Mode = "";
                ret.Load_Port = "";
                ret.Final_Dest = "";
                ret.Via_Port = "";
                ret.Discharge_Port = "";
                ret.FinalDest_Station = "";
                ret.LoadPort_Station = "";
                ret.ViaPort_Station = "";
                ret.DiscPort_Station = "";
                ret.Ship_Mark = "";
                ret.Cargo_Type = "";
                ret.Good_Desc = "";
                ret.MFT_PackNo = 0;
                ret.MFT_PackType = "";
                ret.Landed_PackNo = 0;
                ret.Landed_PackType = "";
                ret.Grs_WT = 0;
                ret.GrsWt_Unit = "";
                ret.Volumn = 0;
                ret.Vol_Unit = "";
                ret.LT_Code = "";
                ret.OT_Code = "";
                ret.NP_Code = "";
                ret.Customs_Station = "";
                ret.Split_BL = false;
                ret.BL_Consolidated = false;
                ret.Language = "";
                ret.Msg_Type = "";
                ret.Rec_GUID = "";
                ret.Link_GUID = "";
                ret.eDoc_GUID = "";
                ret.uCustoms_MFTNo = "";
                ret.Journey_No = "";
                ret.SCN_No = "";
                ret.SMK_CargoClass = "";
                ret.SMK_CountryOrigin = "";
                ret.Coloaded = false;
                ret.TransitVia = false;

                return ret;
            }
            
        }
        #endregion
    }
}
