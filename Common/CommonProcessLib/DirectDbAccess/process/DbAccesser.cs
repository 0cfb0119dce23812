/*
 * Runs caller-supplied SQL against PostgreSQL through one helper, Run, which every public method
 * goes through. Run decides the connection. If the shared accessor already has a transaction open,
 * the statement runs on it. Otherwise a connection is opened and disposed around that single call.
 * Results come back as a DataTable, as rows of column values, or as the first column only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommonClassLib;
using CommonClassLib.Accessor.Db;

namespace CommonProcessLib.DirectDbAccess.process
{
    /// <summary>
    /// 渡された SQL 文をそのまま実行する。Globals.Accessor.Db.PostgreSQL にトランザクションが
    /// 開いていればその上で、無ければ自分の接続で実行する（値は DB のまま。NULL は DBNull）
    /// </summary>
    public partial class DbAccesser
    {
        /// <summary>
        /// 呼び出し元のトランザクション上、または自分の接続で処理する
        /// </summary>
        protected T Run<T>(Func<PostgreSQLAccessor, T> action)
        {
            PostgreSQLAccessor shared = Globals.Accessor.Db.PostgreSQL;
            // A pending transaction must be reused. Opening a separate connection here would run
            // the statement outside it, so its changes would not commit or roll back with the
            // caller's work.
            if (shared.CurrentTransaction != null)
            {
                return action(shared);
            }
            // The connection is disposed as soon as action returns, so the result must be complete
            // by then. Fill and the ToList calls in the lambdas make sure it is.
            using (PostgreSQLAccessor db = shared.Open())
            {
                return action(db);
            }
        }

        /// <summary>
        /// 結果の表
        /// </summary>
        public DataTable Select(string sql)
        {
            return Run(db => db.Fill(sql));
        }

        /// <summary>
        /// 結果の各行の、列の値の一覧
        /// </summary>
        public List<List<object>> SelectData(string sql)
        {
            // Each row becomes a list of its column values in column order, read from ItemArray.
            return Run(db => db.Fill(sql).Rows.Cast<DataRow>().Select(row => row.ItemArray.ToList()).ToList());
        }

        /// <summary>
        /// 更新系の SQL を実行する（値は @p0, @p1 … で渡す）。失敗すれば例外
        /// </summary>
        public int UpdateData(string sql, params object[] values)
        {
            return Run(db => db.Execute(sql, values));
        }

        /// <summary>
        /// 結果の各行の、1列目の値
        /// </summary>
        public List<object> SelectData2(string sql)
        {
            // An empty result gives an empty list, not null.
            return Run(db => db.Fill(sql).Rows.Cast<DataRow>().Select(row => row[0]).ToList());
        }
    }
}
