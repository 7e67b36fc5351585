using System;
using System.Data;
using System.Data.SqlClient;

using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;

namespace SolvoRio.CALVIVIO.BaseClass
{
    /// <summary>
    /// INSERT, UPDATE and DELETE texts of one table, filled by Set_MSSQLString.
    /// </summary>
    public struct MSSQL_CmdString
    {
        public string Insert_SQLString;
        public string Update_SQLString;
        public string Delete_SQLString;
    }

    /// <summary>
    /// Base of every record adapter. The subclass builds the key, the SQL texts and their
    /// parameters; this class checks a record against the database and writes a table's changes.
    /// </summary>
    public abstract class Record_Adapter
    {
        protected MSSQL_CmdString SQLCmd_String;

        /// <summary>
        /// Completes the key: TableName, SeekKey, SeekSQL and Select_Records from its key values.
        /// </summary>
        public abstract Appl_TableKey Set_TableKey(Appl_TableKey _Key);

        /// <summary>
        /// Fills SQLCmd_String with the INSERT, UPDATE and DELETE texts for DBTableName.
        /// </summary>
        public abstract void Set_MSSQLString(string DBTableName);

        /// <summary>
        /// Binds the parameters that the SQLCmd_String texts name, on DBConnect's connection.
        /// </summary>
        public abstract void SetSQLParameter_DBAdapter(ref SqlCommand cmd, DBLayer_Connection DBConnect);

        /// <summary>
        /// True when the database holds a record of the key (its SeekSQL counts a row). When the
        /// DataSet does not hold the key's table yet, the key's records are loaded into it first.
        /// </summary>
        public bool Check_RecordExist(Appl_TableKey _Key, ref DBLayer_Value _DBLayer)
        {
            SqlConnection DBConn = _DBLayer.DBConnect.MSSQLConnection;
            bool Is_Open = DBConn.State == ConnectionState.Open;
            if (!Is_Open) { DBConn.Open(); }
            try
            {
                if (!_DBLayer.DBDataset.Tables.Contains(_Key.TableName))
                {
                    SqlDataAdapter da = new SqlDataAdapter(_Key.Select_Records, DBConn);
                    da.Fill(_DBLayer.DBDataset, _Key.TableName);
                }

                SqlCommand cmd = new SqlCommand(_Key.SeekSQL, DBConn);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
            finally
            {
                if (!Is_Open) { DBConn.Close(); }
            }
        }

        /// <summary>
        /// Writes the changes of table SQL_Table in DBDataset to the database. Errors are thrown
        /// to the caller.
        /// </summary>
        public bool Update_DBAdapter(DBLayer_Value _DBLayer)
        {
            Set_MSSQLString(_DBLayer.SQL_Table);

            SqlDataAdapter da = new SqlDataAdapter();
            da.InsertCommand = New_DBCommand(SQLCmd_String.Insert_SQLString, _DBLayer.DBConnect);
            da.UpdateCommand = New_DBCommand(SQLCmd_String.Update_SQLString, _DBLayer.DBConnect);
            da.DeleteCommand = New_DBCommand(SQLCmd_String.Delete_SQLString, _DBLayer.DBConnect);
            da.Update(_DBLayer.DBDataset, _DBLayer.SQL_Table);

            return true;
        }

        private SqlCommand New_DBCommand(string SQLString, DBLayer_Connection DBConnect)
        {
            SqlCommand cmd = new SqlCommand(SQLString);
            SetSQLParameter_DBAdapter(ref cmd, DBConnect);
            return cmd;
        }
    }
}
