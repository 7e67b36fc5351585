/*
 * Defines the Field_Name record used by the Vehicle adapter, and an initialiser that returns it
 * with every string empty and Mft_Year zero. The abstract modifier on the other partial
 * declaration of Vehicle applies to the combined class.
 */
namespace SolvoRio.PellaRa.KastamHse
{
    public partial class Hse_TrxRecord
    {
        public partial class Vehicle
        {
            /// <summary>
            /// A value type, so copies are made on assignment and when passed to Save_TableRow.
            /// </summary>
            public struct Field_Name
            {
                public string BranchID;
                public string Job_No;
                public string Ocean_DocNo;
                public string House_DocNo;
                public string SCN_No;
                public string MFT_GUID;
                public string Link_GUID;
                public string ItemLine_GUID;
                public string Line_No;
                public string Chasis_No;
                public string Engine_No;
                public string Condition;
                public string Brand;
                public int Mft_Year;
                public string Model;
                public string Car_CC;
                public string Rec_GUID;
                /// <summary>
                /// Builds a fresh value with an object initialiser and ignores the current
                /// instance. For example, new Field_Name().Init_FieldName().Chasis_No is "",
                /// whereas the plain constructor leaves it null.
                /// </summary>
                public Field_Name Init_FieldName()
                {
                    return new Field_Name
                    {
                        BranchID = "",
                        Job_No = "",
                        Ocean_DocNo = "",
                        House_DocNo = "",
                        SCN_No = "",
                        MFT_GUID = "",
                        Link_GUID = "",
                        ItemLine_GUID = "",
                        Line_No = "",
                        Chasis_No = "",
                        Engine_No = "",
                        Condition = "",
                        Brand = "",
                        Mft_Year = 0,
                        Model = "",
                        Car_CC = "",
                        Rec_GUID = ""
                    };
                }
            }
        }
    }
}
