namespace SolvoRio.RA_TableName.EMS_Ocean
{
    /// <summary>
    /// Database table names of the ocean manifest control records.
    /// </summary>
    public static class ControlTrx
    {
        /// <summary>
        /// The journey (vessel call) table, keyed by SCN_No.
        /// </summary>
        public const string MFT_JourneySCN = "MFT_JourneySCN";
    }
}
