/*
 * Reads 色マスター rows within one 区分 and inserts new colors. Each statement runs on its own connection
 * or on the shared accessor.
 */
using System.Collections.Generic;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 色マスターの読み込み
    /// </summary>
    public static partial class Color
    {
        public static List<色マスターTableDataSetType> GetDataBySection(string section)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // The result is empty, not null, for a 区分 with no colors.
                return db.Query<色マスターTableDataSetType>("SELECT * FROM 色マスター WHERE 区分 = @p0 ORDER BY 色id", section);
            }
        }

        /// <summary>
        /// 区分の中の色ID の色（無ければ null）
        /// </summary>
        public static 色マスターTableDataSetType GetData(string 色ID, string section)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                var rows = db.Query<色マスターTableDataSetType>("SELECT * FROM 色マスター WHERE 色id = @p0 AND 区分 = @p1", 色ID, section);
                // A color id is matched together with its 区分, so the same id in another 区分 is not
                // returned. If several rows match, the first is used.
                return rows.Count == 0 ? null : rows[0];
            }
        }

        /// <summary>
        /// GetDataBySection と同じ（呼び出し元の接続・トランザクション上で読む）
        /// </summary>
        public static List<色マスターTableDataSetType> _GetDataBySection(string section)
        {
            return Globals.Accessor.Db.PostgreSQL.Query<色マスターTableDataSetType>("SELECT * FROM 色マスター WHERE 区分 = @p0 ORDER BY 色id", section);
        }

        /// <summary>
        /// 色を追加する（呼び出し元の接続・トランザクション上で動く）
        /// </summary>
        public static int InsertData(色マスターTableDataSetType data)
        {
            // The three columns are listed explicitly rather than passed through TableRow.Insert,
            // so only 色id, 区分 and 色名 are written and the other columns take their defaults.
            return Globals.Accessor.Db.PostgreSQL.Execute("INSERT INTO 色マスター (色id, 区分, 色名) VALUES (@p0, @p1, @p2)", data.色ID, data.区分, data.色名);
        }
    }
}
