/*
 * Reads 作業詳細マスター, whose rows are keyed by 工程id, 作業id and 作業詳細id together. The list reads open and
 * dispose their own connection, while GetData2 runs on the accessor directly and returns null when
 * nothing matches.
 */
using System.Collections.Generic;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 作業詳細マスターの読み込み（名前が 2 で終わるものは呼び出し元の接続・トランザクション上で読む）
    /// </summary>
    public static partial class WorkDetailInfo
    {
        private const string SELECT = "SELECT * FROM 作業詳細マスター ";

        public static List<作業詳細マスターTableDataSetType> GetDatas()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // Sorting by all three keys groups the details under each 作業 within each 工程.
                return db.Query<作業詳細マスターTableDataSetType>(SELECT + "ORDER BY 工程id, 作業id, 作業詳細id");
            }
        }

        /// <summary>
        /// 工程・作業の作業詳細
        /// </summary>
        public static List<作業詳細マスターTableDataSetType> GetDatasBy(int 工程ID, int 作業ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // Both ids must match; the details of one 作業 come back in 作業詳細id order.
                return db.Query<作業詳細マスターTableDataSetType>(SELECT + "WHERE 工程id = @p0 AND 作業id = @p1 ORDER BY 作業詳細id", 工程ID, 作業ID);
            }
        }

        /// <summary>
        /// 工程・作業・作業詳細IDの作業詳細（無ければ null）
        /// </summary>
        public static 作業詳細マスターTableDataSetType GetData2(int 工程ID, int 作業ID, int 作業詳細ID)
        {
            var rows = Globals.Accessor.Db.PostgreSQL.Query<作業詳細マスターTableDataSetType>(
                SELECT + "WHERE 工程id = @p0 AND 作業id = @p1 AND 作業詳細id = @p2", 工程ID, 作業ID, 作業詳細ID);
            // Only the first row is used, since the three ids together are expected to pick one.
            return rows.Count == 0 ? null : rows[0];
        }
    }
}
