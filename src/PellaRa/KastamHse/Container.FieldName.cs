/*
 * Declares the Field_Name record carried by the abstract methods of the Container adapter. It also
 * provides Init_FieldName, which yields one with text fields set to empty strings, numbers set to
 * zero and Is_ISOType false.
 */
namespace SolvoRio.PellaRa.KastamHse
{
    public partial class Hse_TrxRecord
    {
        public partial class Container
        {
            /// <summary>
            /// Being a struct, each assignment or argument passing copies all of the fields below.
            /// </summary>
            public struct Field_Name
            {
                public string BranchID;
                public string Job_No;
                public string House_DocNo;
                public string Ocean_DocNo;
                public string SCN_No;
                public string ItemLine_GUID;
                public string Link_GUID;
                public string MFT_GUID;
                public string eDoc_GUID;
                public string Line_No;
                public string CT_Kind;
                public bool Is_ISOType;
                public string CT_No;
                public string CT_Size;
                public string Size_Type;
                public string Load_Type;
                public string Good_Type;
                public decimal Qty_No;
                public string Qty_Type;
                public decimal GrsWT_Value;
                public string GrsWT_Unit;
                public string Good_Desc;
                public string Rec_GUID;
                public string SMK_CTStatus;

                /// <summary>
                /// Returns a new value and leaves the instance it is called on untouched. For
                /// example, default(Field_Name).CT_No is null, but new
                /// Field_Name().Init_FieldName().CT_No is "", with Qty_No and GrsWT_Value both 0.
                /// </summary>
                public Field_Name Init_FieldName()
                {
                    Field_Name _Info = new Field_Name();
                    _Info.BranchID = "";
                    _Info.Job_No = "";
                    _Info.House_DocNo = "";
                    _Info.Ocean_DocNo = "";
                    _Info.SCN_No = "";
                    _Info.ItemLine_GUID = "";
                    _Info.Link_GUID = "";
                    _Info.MFT_GUID = "";
                    _Info.eDoc_GUID = "";
                    _Info.Line_No = "";
                    _Info.CT_Kind = "";
                    _Info.Is_ISOType = false;
                    _Info.CT_No = "";
                    _Info.CT_Size = "";
                    _Info.Size_Type = "";
                    _Info.Load_Type = "";
                    _Info.Good_Type = "";
                    _Info.Qty_No = 0;
                    _Info.Qty_Type = "";
                    _Info.GrsWT_Value = 0;
                    _Info.GrsWT_Unit = "";
                    _Info.Good_Desc = "";
                    _Info.Rec_GUID = "";
                    _Info.SMK_CTStatus = "";
                    return _Info;
                }
            }
        }
    }
}
