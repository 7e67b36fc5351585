using System.Data;

namespace SolvoRio.Library.DBLayer
{
    /// <summary>
    /// What an adapter saves through: the DataSet that holds the loaded tables, the table being
    /// written and the connection it is written on.
    /// </summary>
    public struct DBLayer_Value
    {
        public string SQL_Table;
        public DataSet DBDataset;
        public DBLayer_Connection DBConnect;
    }
}
