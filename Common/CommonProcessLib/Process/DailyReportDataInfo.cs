/*
 * Reads the finished 日報データテーブル entries of one employee whose start time lies in a window, oldest
 * first.
 */
using System;
using System.Collections.Generic;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 日報データテーブルの読み込み
    /// </summary>
    public static partial class DailyReportDataInfo
    {
        /// <summary>
        /// 社員の日報のうち、開始時刻が from～to に入り、開始・終了時刻のどちらも入っているもの
        /// </summary>
        public static List<日報データテーブルTableDataSetType> GetDatasBy(int 社員ID, DateTime from, DateTime to)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // Unlike GetDatasByForNULL, this leaves out entries whose end time is still empty,
                // and it has no 工数id tiebreak.
                return db.Query<日報データテーブルTableDataSetType>(
                    "SELECT * FROM 日報データテーブル WHERE 社員id = @p0 AND 開始時刻 BETWEEN @p1 AND @p2" +
                    " AND 開始時刻 IS NOT NULL AND 終了時刻 IS NOT NULL ORDER BY 開始時刻",
                    社員ID, from, to);
            }
        }
    }
}
