/*
 * Wraps one Npgsql connection and at most one open transaction, and runs SQL on them. Connect
 * opens the connection, and Transaction().Begin, Commit and Rollback set and clear
 * CurrentTransaction. CreateCommand binds every command to both, so Execute, Scalar, Fill and
 * Query all run inside whatever transaction is current. Values are passed by position as @p0, @p1
 * …, and Query maps each result row onto a type's writable properties by column name. Open gives a
 * separate connection to the same database, which the caller disposes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Npgsql;

namespace CommonClassLib.Accessor.Db
{
    /// <summary>
    /// PostgreSQL への1本の接続と、その上のトランザクション
    /// </summary>
    public class PostgreSQLAccessor : IDisposable
    {
        /// <summary>
        /// トランザクション操作
        /// </summary>
        public class TransactionAccessor
        {
            /// <summary>
            /// Keeps no state of its own; every TransactionAccessor from the same owner reads and
            /// writes the owner's CurrentTransaction.
            /// </summary>
            private readonly PostgreSQLAccessor owner;

            internal TransactionAccessor(PostgreSQLAccessor owner)
            {
                this.owner = owner;
            }

            public void Begin(IsolationLevel level = IsolationLevel.ReadCommitted)
            {
                // Needs Connect to have run first, since Connection is null before that; the new
                // transaction replaces whatever CurrentTransaction held.
                owner.CurrentTransaction = owner.Connection.BeginTransaction(level);
            }

            public void Commit()
            {
                // Committing with no open transaction does nothing; clearing the field afterwards
                // lets later commands run without a transaction and lets Begin be called again.
                if (owner.CurrentTransaction == null) return;
                owner.CurrentTransaction.Commit();
                owner.CurrentTransaction = null;
            }

            public void Rollback()
            {
                // Same no-op rule as Commit; after a rollback, commands run outside any
                // transaction until Begin is called again.
                if (owner.CurrentTransaction == null) return;
                owner.CurrentTransaction.Rollback();
                owner.CurrentTransaction = null;
            }
        }

        private readonly string connectionString;

        public NpgsqlConnection Connection { get; private set; }
        public NpgsqlTransaction CurrentTransaction { get; private set; }

        public PostgreSQLAccessor(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public bool IsConnected
        {
            // True only when a connection object exists and reports Open, so a closed or broken
            // connection reads as not connected and Connect replaces it.
            get { return Connection != null && Connection.State == ConnectionState.Open; }
        }

        public void Connect()
        {
            // A second Connect returns here without opening another connection.
            if (IsConnected) return;
            Connection = new NpgsqlConnection(connectionString);
            Connection.Open();
        }

        public void Disconnect()
        {
            if (Connection == null) return;
            if (CurrentTransaction != null)
            {
                // A transaction still open is rolled back before the connection is disposed, so
                // uncommitted work is discarded rather than left pending.
                CurrentTransaction.Rollback();
                CurrentTransaction = null;
            }
            Connection.Dispose();
            Connection = null;
        }

        /// <summary>
        /// 同じ接続先への、別の接続を開く（using で閉じる）
        /// </summary>
        public PostgreSQLAccessor Open()
        {
            // The new accessor has its own connection and transaction state, so its work is
            // independent of this accessor's transaction.
            var db = new PostgreSQLAccessor(connectionString);
            db.Connect();
            return db;
        }

        public void Dispose()
        {
            Disconnect();
        }

        public TransactionAccessor Transaction()
        {
            return new TransactionAccessor(this);
        }

        /// <summary>
        /// 値を @p0, @p1 … として渡すコマンドを作る
        /// </summary>
        public NpgsqlCommand CreateCommand(string sql, params object[] values)
        {
            // Passing CurrentTransaction here is what makes every helper below join a transaction
            // begun through Transaction().Begin(); when none is open the value is null and each
            // statement stands alone.
            var command = new NpgsqlCommand(sql, Connection, CurrentTransaction);
            for (int i = 0; i < values.Length; i++)
            {
                // Names are p0, p1 … in argument order, so the SQL must use @p0 for the first
                // value; a null value is sent as DBNull so it becomes SQL NULL.
                command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        public int Execute(string sql, params object[] values)
        {
            using (var command = CreateCommand(sql, values))
            {
                // Returns the affected row count reported for the statement.
                return command.ExecuteNonQuery();
            }
        }

        public object Scalar(string sql, params object[] values)
        {
            using (var command = CreateCommand(sql, values))
            {
                object result = command.ExecuteScalar();
                // A SQL NULL comes back as null instead of DBNull; ExecuteScalar also yields null
                // when no row is returned.
                return result == DBNull.Value ? null : result;
            }
        }

        public DataTable Fill(string sql, params object[] values)
        {
            using (var command = CreateCommand(sql, values))
            using (var adapter = new NpgsqlDataAdapter(command))
            {
                var table = new DataTable();
                // The whole result set is read into memory before the method returns.
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// 結果の各行を、列名と同じ名前（大文字小文字を問わない）のプロパティへ写した型の一覧にする
        /// </summary>
        public List<T> Query<T>(string sql, params object[] values) where T : new()
        {
            var list = new List<T>();
            // Each row is mapped on its own, so columns with no matching property are simply
            // ignored.
            foreach (DataRow row in Fill(sql, values).Rows)
            {
                list.Add(ToType<T>(row));
            }
            return list;
        }

        public static T ToType<T>(DataRow row) where T : new()
        {
            T item = new T();
            foreach (DataColumn column in row.Table.Columns)
            {
                // The lookup ignores case, so a lowercase column such as 工数id fills a property
                // named 工数ID.
                PropertyInfo property = typeof(T).GetProperty(column.ColumnName,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                // Missing, read-only and NULL-valued columns are skipped, leaving the property at
                // the default from new T().
                if (property == null || !property.CanWrite || row.IsNull(column)) continue;
                // For a Nullable<int> property the target is int, giving Convert.ChangeType a
                // non-nullable type it can convert to.
                Type target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object value = row[column];
                // Values already of the target type are set as is; others are converted, e.g. a
                // long 5 for an int property becomes int 5, and an unconvertible value throws.
                property.SetValue(item, target.IsInstanceOfType(value) ? value : Convert.ChangeType(value, target), null);
            }
            return item;
        }
    }
}
