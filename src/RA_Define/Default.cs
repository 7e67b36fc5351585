using System;

namespace SolvoRio.RA_Define
{
    /// <summary>
    /// Shared default values of the record layouts.
    /// </summary>
    public static class Default
    {
        /// <summary>
        /// The "no date" value of every layout: SQL Server's datetime day zero, 1900-01-01, which
        /// the database stores where DateTime.MinValue would be refused.
        /// </summary>
        public static readonly DateTime DateValue = new DateTime(1900, 1, 1);
    }
}
