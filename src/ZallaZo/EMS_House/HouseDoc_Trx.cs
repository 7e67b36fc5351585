/*
 * Value types that describe a house document: its header, its shipment and cargo summary, and a
 * per-item cargo line marked obsolete. Each struct has an initialiser method that ignores the
 * current instance. It returns a new value with every string empty, every number zero, every flag
 * false and any date set from Default.DateValue. Calling the method without assigning its result
 * changes nothing. The RA_Define import supplies Default; System supplies DateTime and the
 * Obsolete attribute.
 */
using SolvoRio.RA_Define;
using System;
namespace SolvoRio.ZallaZo.EMS_House
{
    /// <summary>
    /// This type only holds the nested structs.
    /// </summary>
    public class HouseDoc_Trx
    {
        public HouseDoc_Trx()
        {
        }
        /// <summary>
        /// Header of a house document. It is a mutable struct, so a field change made on a copy is
        /// lost unless the copy is assigned back.
        /// </summary>
        public struct HeaderInfo
        {
            public string BranchID;
            public string Job_No;
            public string Decl_Type;
            public string Ocean_DocNo;
            public string House_DocNo;
            /// <summary>
            /// DateTime cannot be null, so InitValue sets this explicitly from Default.DateValue
            /// instead of leaving default(DateTime).
            /// </summary>
            public DateTime TradeDoc_Date;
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
            /// The manifested and the landed pack counts are kept as separate count and type pairs;
            /// both start at 0 with an empty type.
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
            /// <summary>
            /// Split_BL and BL_Consolidated start false, as do ShortOver_landed, Coloaded and
            /// TransitVia.
            /// </summary>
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
            /// Declared last but assigned early in InitValue; the order of assignments does not
            /// matter, because each one sets a distinct field.
            /// </summary>
            public string Msg_State;
            /// <summary>
            /// Starts from default and assigns all 46 fields, so no string is null. HeaderInfo2 is
            /// a fresh local, not this instance.
            /// </summary>
            public HouseDoc_Trx.HeaderInfo InitValue()
            {
                HouseDoc_Trx.HeaderInfo HeaderInfo2 = default(HouseDoc_Trx.HeaderInfo);
                HeaderInfo2.BranchID = "";
                HeaderInfo2.Job_No = "";
                HeaderInfo2.Decl_Type = "";
                HeaderInfo2.Ocean_DocNo = "";
                HeaderInfo2.House_DocNo = "";
                // The only date field in the struct; its starting value is whatever
                // Default.DateValue holds.
                HeaderInfo2.TradeDoc_Date = Default.DateValue;
                HeaderInfo2.House_MFTNo = "";
                HeaderInfo2.Trade_Type = "";
                HeaderInfo2.Consignment_Type = "";
                HeaderInfo2.Msg_State = "";
                HeaderInfo2.Shipment_Mode = "";
                HeaderInfo2.Load_Port = "";
                HeaderInfo2.Final_Dest = "";
                HeaderInfo2.Via_Port = "";
                HeaderInfo2.FinalDest_Station = "";
                HeaderInfo2.LoadPort_Station = "";
                HeaderInfo2.ViaPort_Station = "";
                HeaderInfo2.Cargo_Type = "";
                HeaderInfo2.Good_Desc = "";
                // Counts, weight and volume start at 0m with scale zero, so they format as "0".
                HeaderInfo2.MFT_PackNo = 0m;
                HeaderInfo2.MFT_PackType = "";
                HeaderInfo2.Landed_PackNo = 0m;
                HeaderInfo2.Landed_PackType = "";
                HeaderInfo2.Grs_WT = 0m;
                HeaderInfo2.GrsWt_Unit = "";
                HeaderInfo2.Volumn = 0m;
                HeaderInfo2.Vol_Unit = "";
                HeaderInfo2.LT_Code = "";
                HeaderInfo2.OT_Code = "";
                HeaderInfo2.NP_Code = "";
                HeaderInfo2.Customs_Station = "";
                HeaderInfo2.Split_BL = false;
                HeaderInfo2.BL_Consolidated = false;
                HeaderInfo2.Language = "";
                HeaderInfo2.Msg_Type = "";
                HeaderInfo2.Rec_GUID = "";
                HeaderInfo2.Link_GUID = "";
                HeaderInfo2.eDoc_GUID = "";
                HeaderInfo2.uCustoms_MFTNo = "";
                HeaderInfo2.Journey_No = "";
                HeaderInfo2.SCN_No = "";
                HeaderInfo2.SMK_CargoClass = "";
                HeaderInfo2.SMK_CountryOrigin = "";
                HeaderInfo2.Coloaded = false;
                HeaderInfo2.TransitVia = false;
                HeaderInfo2.ShortOver_landed = false;
                return HeaderInfo2;
            }
        }
        /// <summary>
        /// Shipment and cargo summary of a house document. It shares most fields with HeaderInfo
        /// and adds Discharge_Port, DiscPort_Station, Ship_Mark and Remark_Other, but it has no
        /// date field.
        /// </summary>
        public struct ShipCargo
        {
            public string BranchID;
            public string Job_No;
            public string Decl_Type;
            public string Ocean_DocNo;
            public string House_DocNo;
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
            public decimal Volumn;
            public string Vol_Unit;
            public string Remark_Other;
            public string Rec_GUID;
            public string Link_GUID;
            public string eDoc_GUID;
            public string Journey_No;
            public string SCN_No;
            public string SMK_CargoClass;
            public string SMK_CountryOrigin;
            public bool Coloaded;
            public bool TransitVia;
            /// <summary>
            /// Assigns all 35 fields; with no date field, it needs nothing from Default.
            /// </summary>
            public HouseDoc_Trx.ShipCargo InitValue()
            {
                HouseDoc_Trx.ShipCargo ShipCargo2 = default(HouseDoc_Trx.ShipCargo);
                ShipCargo2.BranchID = "";
                ShipCargo2.Job_No = "";
                ShipCargo2.Decl_Type = "";
                ShipCargo2.Ocean_DocNo = "";
                ShipCargo2.House_DocNo = "";
                ShipCargo2.Shipment_Mode = "";
                ShipCargo2.Load_Port = "";
                ShipCargo2.Final_Dest = "";
                ShipCargo2.Via_Port = "";
                ShipCargo2.Discharge_Port = "";
                ShipCargo2.FinalDest_Station = "";
                ShipCargo2.LoadPort_Station = "";
                ShipCargo2.ViaPort_Station = "";
                ShipCargo2.DiscPort_Station = "";
                ShipCargo2.Ship_Mark = "";
                ShipCargo2.Remark_Other = "";
                ShipCargo2.Cargo_Type = "";
                ShipCargo2.Good_Desc = "";
                // Counts, weight and volume start at 0m with scale zero, unlike the 0.00 weight
                // and volume in Cargo_Item.
                ShipCargo2.MFT_PackNo = 0m;
                ShipCargo2.MFT_PackType = "";
                ShipCargo2.Landed_PackNo = 0m;
                ShipCargo2.Landed_PackType = "";
                ShipCargo2.Grs_WT = 0m;
                ShipCargo2.GrsWt_Unit = "";
                ShipCargo2.Volumn = 0m;
                ShipCargo2.Vol_Unit = "";
                ShipCargo2.Rec_GUID = "";
                ShipCargo2.Link_GUID = "";
                ShipCargo2.eDoc_GUID = "";
                ShipCargo2.Journey_No = "";
                ShipCargo2.SCN_No = "";
                ShipCargo2.SMK_CargoClass = "";
                ShipCargo2.SMK_CountryOrigin = "";
                ShipCargo2.Coloaded = false;
                ShipCargo2.TransitVia = false;
                return ShipCargo2;
            }
        }
        /// <summary>
        /// Any use of this struct draws a warning carrying the text "Use CargoItem", but the struct
        /// still builds and works.
        /// </summary>
        [Obsolete("Use CargoItem")]
        public struct Cargo_Item
        {
            public string BranchID;
            public string Job_No;
            public string House_DocNo;
            public string Ocean_DocNo;
            public string SCN_No;
            public string Journey_No;
            public string Decl_Type;
            public string Line_No;
            public string HS_Code;
            public string Origin;
            public string Cargo_Class;
            public string Cargo_Type;
            public string EMS_CargoClass;
            public decimal Qty_No;
            public string Qty_Unit;
            public decimal Weight_Value;
            public string Weight_Unit;
            public decimal Volume_Value;
            public string Volume_Unit;
            public string Good_Desc;
            public string Cargo_Marking;
            public string ItemLine_GUID;
            public string Link_GUID;
            public string Rec_GUID;
            public string Trade_GUID;
            public bool With_DG;
            public bool With_STA;
            public string IMO_Class;
            public string UNDG_No;
            public decimal Flash_Point;
            public string STA_HS;
            public string STA_Code;
            /// <summary>
            /// Named Init_FieldName rather than InitValue, unlike the other structs. It still
            /// ignores this instance and returns a new value with all 32 fields set.
            /// </summary>
            public HouseDoc_Trx.Cargo_Item Init_FieldName()
            {
                HouseDoc_Trx.Cargo_Item Cargo_Item2 = default(HouseDoc_Trx.Cargo_Item);
                Cargo_Item2.BranchID = "";
                Cargo_Item2.Job_No = "";
                Cargo_Item2.House_DocNo = "";
                Cargo_Item2.Ocean_DocNo = "";
                Cargo_Item2.SCN_No = "";
                Cargo_Item2.Journey_No = "";
                Cargo_Item2.Decl_Type = "";
                Cargo_Item2.Link_GUID = "";
                Cargo_Item2.Trade_GUID = "";
                Cargo_Item2.Line_No = "";
                Cargo_Item2.HS_Code = "";
                Cargo_Item2.Origin = "";
                Cargo_Item2.Cargo_Class = "";
                Cargo_Item2.EMS_CargoClass = "";
                Cargo_Item2.Cargo_Type = "";
                Cargo_Item2.Qty_No = 0m;
                Cargo_Item2.Qty_Unit = "";
                // Zero with two decimal places, which formats as "0.00"; Volume_Value two lines
                // down starts the same way.
                Cargo_Item2.Weight_Value = new decimal(0, 0, 0, false, 2);
                Cargo_Item2.Weight_Unit = "";
                Cargo_Item2.Volume_Value = new decimal(0, 0, 0, false, 2);
                Cargo_Item2.Volume_Unit = "";
                Cargo_Item2.Good_Desc = "";
                Cargo_Item2.Cargo_Marking = "";
                Cargo_Item2.ItemLine_GUID = "";
                Cargo_Item2.Rec_GUID = "";
                Cargo_Item2.With_DG = false;
                Cargo_Item2.With_STA = false;
                Cargo_Item2.IMO_Class = "";
                Cargo_Item2.UNDG_No = "";
                // Flash_Point is 0m with no scale, so it formats as "0".
                Cargo_Item2.Flash_Point = 0m;
                Cargo_Item2.STA_HS = "";
                Cargo_Item2.STA_Code = "";
                return Cargo_Item2;
            }
        }
    }
}
