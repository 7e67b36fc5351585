/*
 * Defines the Field_Name record that the abstract methods of Cargo_DG read and write, plus a way
 * to get one with every text field empty. Cargo_DG is abstract through its other partial
 * declaration, and that applies to the combined class.
 */
namespace SolvoRio.PellaRa.KastamHse
{
    public partial class Hse_TrxRecord
    {
        public  partial class Cargo_DG
        {
            /// <summary>
            /// A struct, so assigning or passing it copies every field.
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
                public decimal Flash_Point;
                public string FlashPoint_Unit;
                public string Proper_ShippingName;
                public string MyPA_Class;
                /// <summary>
                /// Ignores the instance it is called on and returns a fresh value. For example, new
                /// Field_Name() alone leaves all strings null, whereas Init_Value().Job_No is ""
                /// and Flash_Point is 0.
                /// </summary>
                public Field_Name Init_Value()
                {
                    Field_Name _Info = new Field_Name();
                    _Info.BranchID = "";
                    _Info.Job_No = "";
                    _Info.House_DocNo = "";
                    _Info.Ocean_DocNo ="";
                    _Info.Link_GUID = "";
                    _Info.ItemLine_GUID = "";
                    _Info.IMOClass_Code = "";
                    _Info.IMOClass_Desc = "";
                    _Info.UNDG_No = "";
                    _Info.FlashPoint_Unit = "";
                    _Info.Flash_Point = 0;
                    _Info.Proper_ShippingName = "";
                    _Info.MyPA_Class = "";
                    return _Info;
                }
            }
        }
    }
}
