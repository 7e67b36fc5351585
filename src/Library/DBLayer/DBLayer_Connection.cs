using System.Data.SqlClient;

namespace SolvoRio.Library.DBLayer
{
    /// <summary>
    /// The Microsoft SQL Server connection the adapters read and write on.
    /// </summary>
    public class DBLayer_Connection
    {
        public SqlConnection MSSQLConnection;

        public DBLayer_Connection(string ConnectionString)
        {
            MSSQLConnection = new SqlConnection(ConnectionString);
        }
    }
}
