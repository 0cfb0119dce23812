/*
 * Looks up single 工数詳細マスター rows on Globals.Accessor.Db.PostgreSQL without opening a connection,
 * either by 工数詳細id or by 工数id, no3, no4 and exact start time. Both lookups return null when
 * nothing matches.
 */
using System;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 工数詳細マスターの読み込み（呼び出し元の接続・トランザクション上で読む）
    /// </summary>
    public static partial class manDayDetailed
    {
        /// <summary>
        /// 工数詳細IDの詳細（無ければ null）
        /// </summary>
        public static 工数詳細マスターTableDataSetType GetDatasByWorkDetailID2(int 工数詳細ID)
        {
            // No match gives null; with several matches only the first is used.
            var rows = Globals.Accessor.Db.PostgreSQL.Query<工数詳細マスターTableDataSetType>(
                "SELECT * FROM 工数詳細マスター WHERE 工数詳細id = @p0", 工数詳細ID);
            return rows.Count == 0 ? null : rows[0];
        }

        /// <summary>
        /// 日跨ぎの後半（工数ID・工程・作業・開始時間で引く。無ければ null）
        /// </summary>
        public static 工数詳細マスターTableDataSetType GetDatasBy2(int 工数ID, int NO3, int NO4, DateTime 開始時間)
        {
            // 開始時間 has to be equal to the exact stored value, seconds included; ORDER BY makes the
            // row with the lowest 工数詳細id win when several match.
            var rows = Globals.Accessor.Db.PostgreSQL.Query<工数詳細マスターTableDataSetType>(
                "SELECT * FROM 工数詳細マスター WHERE 工数id = @p0 AND no3 = @p1 AND no4 = @p2 AND 開始時間 = @p3 ORDER BY 工数詳細id",
                工数ID, NO3, NO4, 開始時間);
            return rows.Count == 0 ? null : rows[0];
        }
    }
}
