namespace SolvoRio.Library_Resources
{
    /// <summary>
    /// The key of one record: its key values, and the table name, DataTable filter and SQL that
    /// an adapter's Set_TableKey builds from them.
    /// </summary>
    public struct Appl_TableKey
    {
        public string TableName;
        /// <summary>
        /// DataTable.Select filter of the record, also used as the WHERE clause of the SQL below.
        /// </summary>
        public string SeekKey;
        /// <summary>
        /// Query that counts the records of the key.
        /// </summary>
        public string SeekSQL;
        /// <summary>
        /// Query that selects the records of the key.
        /// </summary>
        public string Select_Records;
        public string SCN_No;

        /// <summary>
        /// Returns a new blank key. Callers must assign the result.
        /// </summary>
        public Appl_TableKey Init_Value()
        {
            Appl_TableKey MyKey = new Appl_TableKey();

            MyKey.TableName = "";
            MyKey.SeekKey = "";
            MyKey.SeekSQL = "";
            MyKey.Select_Records = "";
            MyKey.SCN_No = "";

            return (MyKey);
        }

        /// <summary>
        /// Returns a new key holding the key values of _Value only; the table name, filter and
        /// SQL start blank, to be built again from those values.
        /// </summary>
        public Appl_TableKey Set_KeyValue(Appl_TableKey _Value)
        {
            Appl_TableKey MyKey = Init_Value();

            MyKey.SCN_No = _Value.SCN_No;

            return (MyKey);
        }
    }
}
