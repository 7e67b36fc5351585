/*
 * Defines two record structs for an ocean document, a document header and an item line, nested in
 * a class that holds no state and only scopes the names. Both keep data in public fields and have
 * an InitValue method that returns a blank copy: strings empty, decimals zero, flags false and
 * dates set to Default.DateValue. The header is built with new, so a field it skips falls back to
 * its default. The item line is declared without new, so every one of its fields must be set for
 * the method to compile.
 */
using System;

using SolvoRio.RA_Define;

namespace SolvoRio.ZallaZo.EMS_Ocean
{
	/// <summary>
	/// Summary description for OceanDoc.
	/// </summary>
	public class OceanDoc
    {
        public OceanDoc()
		{
		}
        
        #region "Database Structures"
        
        /// <summary>
        /// Largely matches OceanDoc_Trx.HeaderInfo, which lacks Disc_Port and Remarks. They are
        /// separate types, so a field added to one is not added to the other, and data moves
        /// between them only by copying field by field.
        /// </summary>
        public struct HeaderTrx
        {
            public string BranchID;
            public string Job_No;
            public string Decl_Type;
            public string Ocean_DocNo;
            public string House_DocNo;
            public DateTime TradeDoc_Date;
            public DateTime Open_Date;
            public string House_MFTNo;
            public string Trade_Type;
            public string Consignment_Type;
            public string Shipment_Mode;
            public string Load_Port;
            public string Final_Dest;
            public string Disc_Port;
            public string LoadPort_Station;
            public string FinalDest_Station;
            public string Via_Port;
            public string ViaPort_Station;
            public string Cargo_Type;
            public string Good_Desc;
            /// <summary>
            /// Pack counts, weight and volume are decimal, so the 0 from InitValue is exact;
            /// nothing here checks sign or range.
            /// </summary>
            public decimal MFT_PackNo;
            public string MFT_PackType;
            public decimal Landed_PackNo;
            public string Landed_PackType;
            public decimal Grs_WT;
            /// <summary>
            /// Each measure is paired with a unit string, and the struct does not check that a
            /// non-zero value has a unit.
            /// </summary>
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
            public string Remarks;
            public bool ShortOver_landed;
            public bool Coloaded;
            public bool TransitVia;
            /// <summary>
            /// Spelled RecExist here, while the MFT and NOC structs use Rec_Exist, so code that
            /// maps between them must match each spelling.
            /// </summary>
            public bool RecExist;
            public string Msg_State;

            public HeaderTrx InitValue()
            {
                // Built with new, so fields not listed below keep their defaults.
                HeaderTrx ret = new HeaderTrx();
                ret.BranchID = "";
                ret.Job_No = "";
                ret.Decl_Type = "";
                ret.Ocean_DocNo = "";
                ret.House_DocNo = "";
                ret.TradeDoc_Date = Default.DateValue;
                ret.House_MFTNo = "";
                ret.Open_Date = Default.DateValue;
                ret.Trade_Type = "";
                ret.Consignment_Type = "";
                ret.Msg_State = "";
                ret.Shipment_Mode = "";
                ret.Load_Port = "";
                ret.Final_Dest = "";
                ret.Disc_Port = "";
                ret.Via_Port = "";
                ret.FinalDest_Station = "";
                ret.LoadPort_Station = "";
                ret.ViaPort_Station = "";
                ret.Cargo_Type = "";
                ret.Good_Desc = "";
                // The int literal 0 converts implicitly to decimal 0m. A blank record and one
                // holding a real zero look the same.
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
                ret.Remarks = "";
                ret.Coloaded = false;
                ret.TransitVia = false;
                ret.RecExist = false;
                ret.ShortOver_landed = false;
                return ret;
            }
        }

        /// <summary>
        /// Text fields such as Trade_DocNo and Mstr_TradeDocNo, and the GUID strings, are plain
        /// strings; nothing in this struct ties them to a header.
        /// </summary>
        public struct Item_DocHeader
        {
            public string BranchID;
            public string Job_No;
            public string Trade_DocNo;
            public string Mstr_TradeDocNo;
            public string SCN_No;
            public string Journey_No;
            public string Decl_Type;
            /// <summary>
            /// Line_No is text, so an ordinal string sort puts "10" before "2".
            /// </summary>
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
            /// <summary>
            /// Flash_Point starts at 0, so a blank record and a record with a reading of 0 cannot
            /// be told apart from this field alone.
            /// </summary>
            public decimal Flash_Point;
            public string STA_HS;
            public string STA_Code;

            public Item_DocHeader InitValue()
            {
                // Declared without new: C# requires all 32 fields to be assigned below before ret
                // can be returned, so a new field needs a matching line here or the method will
                // not compile.
                Item_DocHeader ret;
                ret.BranchID = "";
                ret.Job_No = "";
                ret.Trade_DocNo = "";
                ret.Mstr_TradeDocNo = "";
                ret.SCN_No = "";
                ret.Journey_No = "";
                ret.Decl_Type = "";
                ret.Link_GUID = "";
                ret.Trade_GUID = "";
                ret.Line_No = "";
                ret.HS_Code = "";
                ret.Origin = "";
                ret.Cargo_Class = "";
                ret.EMS_CargoClass = "";
                ret.Cargo_Type = "";
                ret.Qty_No = 0;
                ret.Qty_Unit = "";
                ret.Weight_Value = 0;
                ret.Weight_Unit = "";
                ret.Volume_Value = 0;
                ret.Volume_Unit = "";
                ret.Good_Desc = "";
                ret.Cargo_Marking = "";
                ret.ItemLine_GUID = "";
                ret.Rec_GUID = "";
                ret.With_DG = false;
                ret.With_STA = false;
                ret.IMO_Class = "";
                ret.UNDG_No = "";
                ret.Flash_Point = 0;
                ret.STA_HS = "";
                ret.STA_Code = "";
                return ret;
            }
        
        }
        #endregion

    }
}
