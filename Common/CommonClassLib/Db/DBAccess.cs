/*
 * Holds the base part of DBAccess. It owns one PostgreSQLAccessor created from the settings and
 * exposes connect, disconnect and transaction calls, plus two private helpers that the per-screen
 * parts use for every statement. Connect must come before any query, and Transaction(), Commit()
 * and Rollback() all act on the same single transaction.
 */
using System.Data;
using CommonClassLib.Accessor.Db;
using CommonClassLib.Initialize;

namespace CommonClassLib.Db
{
    /// <summary>
    /// 自分の接続とトランザクションを持つデータベースアクセス。
    /// 呼び出し元が使う名前ごとに1つのメソッドを持ち、SQL はその中に置く（画面ごとに別ファイル）
    /// </summary>
    public partial class DBAccess
    {
        private readonly PostgreSQLAccessor db;

        public DBAccess(InitializingInfo info)
        {
            db = new PostgreSQLAccessor(info.ConnectionString);
        }

        public void Connect()
        {
            db.Connect();
        }

        public void Disconnect()
        {
            db.Disconnect();
        }

        /// <summary>
        /// トランザクションを開始する
        /// </summary>
        public void Transaction()
        {
            // Each call creates a new TransactionAccessor, but all of them act on db's
            // CurrentTransaction, so Commit below ends the transaction begun here.
            db.Transaction().Begin();
        }

        public void Commit()
        {
            db.Transaction().Commit();
        }

        public void Rollback()
        {
            db.Transaction().Rollback();
        }

        private DataRowCollection Rows(string sql, params object[] values)
        {
            // Each returned row still references its DataTable, so column names stay available
            // through the rows.
            return db.Fill(sql, values).Rows;
        }

        private int Execute(string sql, params object[] values)
        {
            // Returns the affected row count, which most callers in the other parts discard.
            return db.Execute(sql, values);
        }
    }
}
