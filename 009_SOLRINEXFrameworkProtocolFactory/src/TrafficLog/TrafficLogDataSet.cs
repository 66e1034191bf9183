/*
 * Defines a typed DataSet by hand: one table of logged traffic rows with typed accessors for each
 * column. LoggedMessagesDataTable declares the columns and overrides GetRowType and
 * NewRowFromBuilder, so NewRow builds LoggedMessagesRow objects, which NewLoggedMessagesRow then
 * casts. Each row property reads and writes its column by name and casts to that column's type.
 */
using System;
using System.Data;

namespace SOLRINEX.Framework.Protocol.Factory.TrafficLog
{
    /// <summary>
    /// Typed DataSet of the traffic log: the LoggedMessages table that TrafficLog bulk copies to
    /// SQL Server. SqlBulkCopy maps the columns by ordinal, so their order is the server table's.
    /// </summary>
    public class TrafficLogDataSet : DataSet
    {
        public class LoggedMessagesDataTable : DataTable
        {
            public LoggedMessagesDataTable()
                : base("LoggedMessages")
            {
                // Every column except MessageTimeUTC and UnitID rejects DBNull, so those eight
                // must be set before the row is added to the table, or the add throws.
                Columns.Add("ServerTimeUTC", typeof(DateTime)).AllowDBNull = false;
                Columns.Add("ServerID", typeof(Int32)).AllowDBNull = false;
                Columns.Add("DeviceIP", typeof(Int32)).AllowDBNull = false;
                Columns.Add("DevicePort", typeof(Int32)).AllowDBNull = false;
                // Int16 column, so the stored payload size can be at most 32767.
                Columns.Add("OriginalPayloadSize", typeof(Int16)).AllowDBNull = false;
                Columns.Add("Outbound", typeof(Boolean)).AllowDBNull = false;
                Columns.Add("MessageType", typeof(Int32)).AllowDBNull = false;
                Columns.Add("MessageTimeUTC", typeof(DateTime));
                Columns.Add("UnitID", typeof(Int32));
                Columns.Add("Payload", typeof(Byte[])).AllowDBNull = false;
            }

            public LoggedMessagesRow NewLoggedMessagesRow()
            {
                // NewRow goes through NewRowFromBuilder below, so this cast always succeeds.
                return (LoggedMessagesRow)NewRow();
            }

            /// <summary>
            /// Must name the same type that NewRowFromBuilder creates.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(LoggedMessagesRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new LoggedMessagesRow(builder);
            }
        }

        public class LoggedMessagesRow : DataRow
        {
            /// <summary>
            /// Rows are built only through the table, which supplies the builder.
            /// </summary>
            internal LoggedMessagesRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public DateTime ServerTimeUTC
            {
                // Getters unbox the stored value directly, so reading a column that is still
                // DBNull throws InvalidCastException.
                get { return (DateTime)this["ServerTimeUTC"]; }
                set { this["ServerTimeUTC"] = value; }
            }

            public Int32 ServerID
            {
                get { return (Int32)this["ServerID"]; }
                set { this["ServerID"] = value; }
            }

            public Int32 DeviceIP
            {
                get { return (Int32)this["DeviceIP"]; }
                set { this["DeviceIP"] = value; }
            }

            public Int32 DevicePort
            {
                get { return (Int32)this["DevicePort"]; }
                set { this["DevicePort"] = value; }
            }

            public Int16 OriginalPayloadSize
            {
                get { return (Int16)this["OriginalPayloadSize"]; }
                set { this["OriginalPayloadSize"] = value; }
            }

            public Boolean Outbound
            {
                get { return (Boolean)this["Outbound"]; }
                set { this["Outbound"] = value; }
            }

            public Int32 MessageType
            {
                get { return (Int32)this["MessageType"]; }
                set { this["MessageType"] = value; }
            }

            public DateTime MessageTimeUTC
            {
                // This column allows DBNull, and reading it while it is DBNull throws
                // InvalidCastException rather than returning a default. The same holds for UnitID.
                get { return (DateTime)this["MessageTimeUTC"]; }
                set { this["MessageTimeUTC"] = value; }
            }

            public Int32 UnitID
            {
                get { return (Int32)this["UnitID"]; }
                set { this["UnitID"] = value; }
            }

            public Byte[] Payload
            {
                get { return (Byte[])this["Payload"]; }
                set { this["Payload"] = value; }
            }
        }
    }
}
