/*
 * Reads, inserts and deletes メーカーマスター rows. Every read that opens its own connection goes through
 * Query, which puts an optional WHERE clause between a fixed SELECT and a fixed ORDER BY and
 * passes the values as @p0, @p1 and so on. Results are grouped by customer and then sorted by the
 * numeric maker id.
 */
using System.Collections.Generic;
using System.Linq;
using CommonClassLib;
using CommonClassLib.Accessor.Db;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// メーカーマスターの読み書き（_ で始まるものと書き込みは呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public static class Manufacturer
    {
        /// <summary>
        /// Ends with a space so that a where clause, or nothing, can follow.
        /// </summary>
        private const string SELECT = "SELECT * FROM メーカーマスター ";
        /// <summary>
        /// Starts with a space so that it joins cleanly to SELECT or to a where clause.
        /// </summary>
        private const string ORDER = " ORDER BY 顧客id, CAST(メーカーid AS integer)";

        /// <summary>
        /// The connection is opened for this one query and disposed before the list is returned.
        /// </summary>
        private static List<メーカーマスターTableDataSetType> Query(string where, params object[] values)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Query<メーカーマスターTableDataSetType>(SELECT + where + ORDER, values);
            }
        }

        public static List<メーカーマスターTableDataSetType> GetDatas()
        {
            // An empty where string gives every row.
            return Query("");
        }

        /// <summary>
        /// 部署のあるメーカー
        /// </summary>
        public static List<メーカーマスターTableDataSetType> GetBushoData()
        {
            // <> '' drops both empty and NULL departments, since a comparison with NULL is never
            // true.
            return Query("WHERE メーカー部署 <> ''");
        }

        /// <summary>
        /// 得意先のメーカー名の部署
        /// </summary>
        public static List<メーカーマスターTableDataSetType> GetNameData(int 顧客ID, string メーカー名)
        {
            // Only rows of that customer and maker name that have a department, so the list gives
            // that maker's departments.
            return Query("WHERE 顧客id = @p0 AND メーカー名 = @p1 AND メーカー部署 <> ''", 顧客ID, メーカー名);
        }

        /// <summary>
        /// 得意先のメーカー
        /// </summary>
        public static List<メーカーマスターTableDataSetType> GetData(int 顧客ID)
        {
            return Query("WHERE 顧客id = @p0", 顧客ID);
        }

        public static List<メーカーマスターTableDataSetType> _GetDatas()
        {
            // SELECT and ORDER with no where returns every row, on the shared accessor.
            return Globals.Accessor.Db.PostgreSQL.Query<メーカーマスターTableDataSetType>(SELECT + ORDER);
        }

        /// <summary>
        /// 得意先のメーカーIDの行（無ければ null）
        /// </summary>
        public static メーカーマスターTableDataSetType _GetData(int 顧客ID, string メーカーID)
        {
            // メーカーid is compared as text here, although it is sorted as an integer. FirstOrDefault
            // gives null when nothing matches.
            return Globals.Accessor.Db.PostgreSQL.Query<メーカーマスターTableDataSetType>(
                SELECT + "WHERE 顧客id = @p0 AND メーカーid = @p1", 顧客ID, メーカーID).FirstOrDefault();
        }

        public static int DeleteData(int 顧客ID, string メーカーID)
        {
            // Removes only the row with this customer id and maker id, on the shared accessor.
            return Globals.Accessor.Db.PostgreSQL.Execute("DELETE FROM メーカーマスター WHERE 顧客id = @p0 AND メーカーid = @p1", 顧客ID, メーカーID);
        }

        public static int InsertData(メーカーマスターTableDataSetType data)
        {
            return TableRow.Insert(Globals.Accessor.Db.PostgreSQL, "メーカーマスター", data);
        }
    }
}
