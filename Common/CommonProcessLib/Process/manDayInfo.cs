/*
 * Looks up one employee's 工数マスター row for a day on the accessor directly, returning null when there
 * is none.
 */
using System;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 工数マスターの読み込み（呼び出し元の接続・トランザクション上で読む）
    /// </summary>
    public static partial class manDayInfo
    {
        /// <summary>
        /// 社員の業務日の工数（無ければ null）
        /// </summary>
        public static 工数マスターTableDataSetType GetData2(int 社員ID, DateTime 日付)
        {
            // 日付.Date drops the time part, so a call at 14:30 matches the same row as one at 00:00
            // of that day; the lowest 工数id wins if several match.
            var rows = Globals.Accessor.Db.PostgreSQL.Query<工数マスターTableDataSetType>(
                "SELECT * FROM 工数マスター WHERE 社員id = @p0 AND 日付 = @p1 ORDER BY 工数id", 社員ID, 日付.Date);
            return rows.Count == 0 ? null : rows[0];
        }
    }
}
