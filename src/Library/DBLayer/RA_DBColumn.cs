using System;

namespace SolvoRio.Library.DBLayer
{
    /// <summary>
    /// Reads a DataRow cell as a value of type T.
    /// </summary>
    public static class RA_DBColumn<T>
    {
        /// <summary>
        /// The cell's value as T, or _Default when the cell is DBNull.
        /// </summary>
        public static T FormatValue(object _Cell, T _Default)
        {
            if (_Cell == null || _Cell == DBNull.Value) { return _Default; }
            return (T)Convert.ChangeType(_Cell, typeof(T));
        }
    }
}
