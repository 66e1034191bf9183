/*
 * Bulk-inserts entities into a SQL Server table through SqlBulkCopy. The constructor takes the
 * destination table name from one table built by the table factory. Each Persist call opens the
 * connection if needed, builds a fresh table, turns every item into a row through the row factory
 * and writes the rows in one batch. Disposal releases the bulk copy, and the connection only when
 * this instance created it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace SOLRINEX.Framework.Utils.BulkStorage
{
    /// <summary>
    /// Bulk saves items to local or remote Sql Server database. 
    /// </summary>
    public class SqlBulkStorage<TEntity> : Disposable, IBulkStorage<TEntity>
    {
        private SqlBulkCopy BulkCopy { get; set; }
        private SqlConnection Connection { get; set; }
        private bool OwnsConnection { get; set; }
        private Func<DataTable> TableCreator { get; set; }
        private Func<DataTable, TEntity, DataRow> RowCreator { get; set; }

        public TimeSpan PersistenceTimeout
        {
            get { return TimeSpan.FromSeconds(BulkCopy.BulkCopyTimeout); }
            // Rounds up to whole seconds, so 1.2 s becomes 2 and the getter then reports 2 s.
            set { BulkCopy.BulkCopyTimeout = (int) Math.Ceiling(value.TotalSeconds); }
        }

        public SqlBulkStorage(string connectionString, Func<DataTable> tableCreator, Func<DataTable, TEntity, DataRow> rowCreator) : this(new SqlConnection(connectionString), tableCreator, rowCreator)
        {
            // Set after the chained constructor runs, so only connections created here are
            // disposed in Dispose.
            OwnsConnection = true;
        }

        public SqlBulkStorage(SqlConnection connection, Func<DataTable> tableCreator, Func<DataTable, TEntity, DataRow> rowCreator)
        {
            SOLRINEXContract.Requires(connection != null);
            SOLRINEXContract.Requires(tableCreator != null);
            SOLRINEXContract.Requires(rowCreator != null);

            Connection = connection;
            BulkCopy = new SqlBulkCopy(connection) {DestinationTableName = tableCreator().TableName};
            TableCreator = tableCreator;
            RowCreator = rowCreator;
        }

        public void Persist(IEnumerable<TEntity> items)
        {
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }
            using (var table = TableCreator())
            {
                // The rows are collected into an array before writing, so every RowCreator call
                // finishes while the table is still alive.
                BulkCopy.WriteToServer(items.Select(item => RowCreator.Invoke(table, item)).ToArray());
            }  
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BulkCopy.TryDispose();
                if (OwnsConnection)
                {
                    Connection.Dispose();
                }
            }
        }
    }
}
