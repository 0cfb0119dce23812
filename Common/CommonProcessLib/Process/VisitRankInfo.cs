/*
 * Reads 訪問ランクマスター, either the whole table sorted by 訪問ランクid on its own connection or one rank by
 * id through the accessor directly.
 */
using System.Collections.Generic;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 訪問ランクマスターの読み込み（名前が 2 で終わるものは呼び出し元の接続・トランザクション上で読む）
    /// </summary>
    public static partial class VisitRankInfo
    {
        public static List<訪問ランクマスターTableDataSetType> GetDatas()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Query<訪問ランクマスターTableDataSetType>("SELECT * FROM 訪問ランクマスター ORDER BY 訪問ランクid");
            }
        }

        /// <summary>
        /// 訪問ランクIDの訪問ランク（無ければ null）
        /// </summary>
        public static 訪問ランクマスターTableDataSetType GetData2(string 訪問ランクID)
        {
            // The id arrives as text but is parsed before the query, so empty or non-numeric text
            // throws FormatException and null throws ArgumentNullException.
            var rows = Globals.Accessor.Db.PostgreSQL.Query<訪問ランクマスターTableDataSetType>(
                "SELECT * FROM 訪問ランクマスター WHERE 訪問ランクid = @p0", int.Parse(訪問ランクID));
            // No match gives null.
            return rows.Count == 0 ? null : rows[0];
        }
    }
}
