/*
 * Defines two record structs, Trade_Doc.Field_Name and DG_Class.Field_Name, that carry the values
 * of a trade document and of a DG_Class item line as public fields. Each struct has an init method
 * that returns a fresh value with every string set to "", every number to 0, every flag to false
 * and every date to Default.DateValue. Callers therefore start from those values rather than from
 * the language default, where strings are null. The outer classes hold no state and only scope the
 * nested structs, which is why both structs can share the name Field_Name.
 */
using System;

namespace SolvoRio.ZallaZo.Kastam
{
    /// <summary>
    /// The outer class has no fields and an empty constructor, so an instance carries no data; it
    /// exists to hold Field_Name, which is reached as Trade_Doc.Field_Name.
    /// </summary>
    public class Trade_Doc
    {
        public Trade_Doc() { }
        
        /// <summary>
        /// Because this is a struct, assigning or passing a Field_Name copies every field. A method
        /// that edits its parameter changes only its own copy unless the value is passed by ref or
        /// returned.
        /// </summary>
        public struct Field_Name
        {
            public string BranchID;
            public string Job_No;
            public string Decl_Type;
            public string Ocean_DocNo;
            public string House_DocNo;
            /// <summary>
            /// The only date in the header block; new() alone would leave it at DateTime.MinValue,
            /// and Init_FieldName sets it to Default.DateValue instead.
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
            public string Cargo_Type;
            public string Good_Desc;

            /// <summary>
            /// Pack counts, weight and volume are decimal, so fractional values are held as given;
            /// Init_FieldName sets all four to 0, which looks the same as a real zero.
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

            public bool Coloaded;
            public bool TransitVia;

            /// <summary>
            /// The method never reads the instance it is called on, so even
            /// default(Field_Name).Init_FieldName() returns the same fully set value. The result
            /// must be assigned, as in x = x.Init_FieldName(); calling it on x alone leaves x
            /// unchanged.
            /// </summary>
            public Field_Name Init_FieldName()
            {
                Field_Name get_Value;

                get_Value = new Field_Name();

                get_Value.BranchID = "";
                get_Value.Job_No = "";
                get_Value.Decl_Type = "";
                get_Value.Ocean_DocNo = "";
                get_Value.House_DocNo = "";
                get_Value.TradeDoc_Date = SolvoRio.RA_Define.Default.DateValue;
                get_Value.House_MFTNo = "";
                get_Value.Trade_Type = "";
                get_Value.Consignment_Type = "";
                get_Value.Shipment_Mode = "";
                get_Value.Load_Port = "";
                get_Value.Final_Dest = "";
                // FinalDest_Station is set before LoadPort_Station, unlike the declaration order;
                // this has no effect because each assignment is independent.
                get_Value.FinalDest_Station = "";
                get_Value.LoadPort_Station = "";
                get_Value.Cargo_Type = "";
                get_Value.Good_Desc = "";

                get_Value.MFT_PackNo = 0;
                get_Value.MFT_PackType = "";
                get_Value.Landed_PackNo = 0;
                get_Value.Landed_PackType = "";

                get_Value.Grs_WT = 0;
                get_Value.GrsWt_Unit = "";
                get_Value.Volumn = 0;
                get_Value.Vol_Unit = "";

                get_Value.LT_Code = "";
                get_Value.OT_Code = "";
                get_Value.NP_Code = "";
                get_Value.Customs_Station = "";
                get_Value.Split_BL = false;
                get_Value.BL_Consolidated = false;

                get_Value.Language = "";
                get_Value.Msg_Type = "";
                get_Value.Rec_GUID = "";
                get_Value.Link_GUID = "";
                get_Value.eDoc_GUID = "";

                get_Value.uCustoms_MFTNo = "";
                get_Value.Journey_No = "";
                get_Value.SCN_No = "";
                get_Value.SMK_CargoClass = "";
                get_Value.SMK_CountryOrigin = "";

                get_Value.Coloaded = false;
                get_Value.TransitVia = false;

                return get_Value;
            }
        }
    }

    public class DG_Class
    {
        public DG_Class() { }
        
        /// <summary>
        /// Item-line record for DG_Class. ItemLine_GUID and Link_GUID are plain strings, so no
        /// format is checked here, and after Init_Value an unset one is "" rather than null.
        /// </summary>
        public struct Field_Name
        {
            public string BranchID;
            public string Job_No;

            public string House_DocNo;
            public string Ocean_DocNo;

            public string ItemLine_GUID;
            public string Link_GUID;

            public string IMOClass_Code;
            public string IMOClass_Desc;
            public string UNDG_No;
            /// <summary>
            /// Init_Value sets this to 0, so a flash point that was never filled in and a real 0
            /// look the same.
            /// </summary>
            public decimal Flash_Point;
            public string FlashPoint_Unit;
            public string Proper_ShippingName;
            public string MyPA_Class;

            /// <summary>
            /// Follows the same pattern as Trade_Doc.Field_Name.Init_FieldName but is named
            /// Init_Value. It ignores the receiver and returns a new value with all 13 fields set.
            /// </summary>
            public Field_Name Init_Value()
            {
                Field_Name get_Value;

                get_Value = new Field_Name();

                get_Value.BranchID = "";
                get_Value.Job_No = "";
                get_Value.House_DocNo = "";
                get_Value.Ocean_DocNo = "";
                get_Value.Link_GUID = "";
                get_Value.ItemLine_GUID = "";

                get_Value.IMOClass_Code = "";
                get_Value.IMOClass_Desc = "";
                get_Value.UNDG_No = "";
                get_Value.FlashPoint_Unit = "";
                get_Value.Flash_Point = 0;
                get_Value.Proper_ShippingName = "";
                get_Value.MyPA_Class = "";

                return get_Value;
            }
        }
    }
}
