/*
 * Reads 工程マスター, either the full list sorted by 工程id on its own connection or one row by id through
 * the accessor directly.
 */
using System.Collections.Generic;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 工程マスターの読み込み（名前が 2 で終わるものは呼び出し元の接続・トランザクション上で読む）
    /// </summary>
    public static partial class ProductionInfo
    {
        public static List<工程マスターTableDataSetType> GetDatas()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Query<工程マスターTableDataSetType>("SELECT * FROM 工程マスター ORDER BY 工程id");
            }
        }

        /// <summary>
        /// 工程IDの工程（無ければ null）
        /// </summary>
        public static 工程マスターTableDataSetType GetData2(int 工程ID)
        {
            var rows = Globals.Accessor.Db.PostgreSQL.Query<工程マスターTableDataSetType>("SELECT * FROM 工程マスター WHERE 工程id = @p0", 工程ID);
            // With several matches only the first is returned; with none the result is null,
            // unlike ProcessOutline.GetData, which gives a blank row.
            return rows.Count == 0 ? null : rows[0];
        }
    }
}
