/*
 * Plain data holders for a cargo item line and for its dangerous-goods details, each with an
 * InitValue that returns a fully populated starting value. InitValue ignores the instance it is
 * called on. It builds a new struct in which every string is empty, every number zero and every
 * flag false. Its result must be assigned to take effect.
 */
namespace SolvoRio.ZallaZo.EMS_House
{
    /// <summary>
    /// This type only holds the nested structs.
    /// </summary>
    public class CargoItemTrx
    {
        public CargoItemTrx()
        {
        }
        /// <summary>
        /// Mutable struct: assignment and parameter passing copy every field, so a change made to a
        /// copy does not reach the original.
        /// </summary>
        public struct ItemCargo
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
            /// <summary>
            /// Quantity, weight and volume are decimals, so the scale set in InitValue is kept with
            /// the value.
            /// </summary>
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
            /// <summary>
            /// With_DG and With_STA start false, and IMO_Class, UNDG_No and Flash_Point start empty
            /// or zero.
            /// </summary>
            public bool With_DG;
            public bool With_STA;
            public string IMO_Class;
            public string UNDG_No;
            public decimal Flash_Point;
            public string STA_HS;
            public string STA_Code;
            /// <summary>
            /// Starts from default, where every string is null, and assigns each of the 32 fields
            /// so that no string is left null.
            /// </summary>
            public CargoItemTrx.ItemCargo InitValue()
            {
                CargoItemTrx.ItemCargo ItemCargo2 = default(CargoItemTrx.ItemCargo);
                ItemCargo2.BranchID = "";
                ItemCargo2.Job_No = "";
                ItemCargo2.House_DocNo = "";
                ItemCargo2.Ocean_DocNo = "";
                ItemCargo2.SCN_No = "";
                ItemCargo2.Journey_No = "";
                ItemCargo2.Decl_Type = "";
                ItemCargo2.Link_GUID = "";
                ItemCargo2.Trade_GUID = "";
                ItemCargo2.Line_No = "";
                ItemCargo2.HS_Code = "";
                ItemCargo2.Origin = "";
                ItemCargo2.Cargo_Class = "";
                ItemCargo2.EMS_CargoClass = "";
                ItemCargo2.Cargo_Type = "";
                ItemCargo2.Qty_No = 0m;
                ItemCargo2.Qty_Unit = "";
                // Zero with a scale of two: it equals 0m but formats as "0.00", while Qty_No's
                // plain 0m formats as "0". Volume_Value below starts the same way.
                ItemCargo2.Weight_Value = new decimal(0, 0, 0, false, 2);
                ItemCargo2.Weight_Unit = "";
                ItemCargo2.Volume_Value = new decimal(0, 0, 0, false, 2);
                ItemCargo2.Volume_Unit = "";
                ItemCargo2.Good_Desc = "";
                ItemCargo2.Cargo_Marking = "";
                ItemCargo2.ItemLine_GUID = "";
                ItemCargo2.Rec_GUID = "";
                ItemCargo2.With_DG = false;
                ItemCargo2.With_STA = false;
                ItemCargo2.IMO_Class = "";
                ItemCargo2.UNDG_No = "";
                ItemCargo2.Flash_Point = 0m;
                ItemCargo2.STA_HS = "";
                ItemCargo2.STA_Code = "";
                return ItemCargo2;
            }
        }
        /// <summary>
        /// Dangerous-goods detail: Flash_Point holds the number and FlashPoint_Unit holds its unit
        /// as text.
        /// </summary>
        public struct Item_DG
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
            public decimal Flash_Point;
            public string FlashPoint_Unit;
            public string Proper_ShippingName;
            public string MyPA_Class;
            /// <summary>
            /// Assigns all 13 fields. Flash_Point is 0m with no scale, so it formats as "0".
            /// </summary>
            public CargoItemTrx.Item_DG InitValue()
            {
                CargoItemTrx.Item_DG Item_DG2 = default(CargoItemTrx.Item_DG);
                Item_DG2.BranchID = "";
                Item_DG2.Job_No = "";
                Item_DG2.House_DocNo = "";
                Item_DG2.Ocean_DocNo = "";
                Item_DG2.Link_GUID = "";
                Item_DG2.ItemLine_GUID = "";
                Item_DG2.IMOClass_Code = "";
                Item_DG2.IMOClass_Desc = "";
                Item_DG2.UNDG_No = "";
                Item_DG2.FlashPoint_Unit = "";
                Item_DG2.Flash_Point = 0m;
                Item_DG2.Proper_ShippingName = "";
                Item_DG2.MyPA_Class = "";
                return Item_DG2;
            }
        }
    }
}
