/*
 * Queries 日報データテーブル for one employee over a time window in three ways: by start time inside the
 * window, the same with an extra condition built by the caller, or by any entry overlapping the
 * window.
 */
using System;
using System.Collections.Generic;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    public static partial class DailyReportDataInfo
    {
        /// <summary>
        /// 社員の日報のうち、開始時刻が from～to に入るもの（終了時刻が未入力のものも含む）
        /// </summary>
        public static List<日報データテーブルTableDataSetType> GetDatasByForNULL(int 社員ID, DateTime from, DateTime to)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // BETWEEN includes both ends, so an entry starting exactly at to is returned. 工数id
                // orders entries that start at the same time.
                return db.Query<日報データテーブルTableDataSetType>(
                    "SELECT * FROM 日報データテーブル WHERE 社員id = @p0 AND 開始時刻 BETWEEN @p1 AND @p2 ORDER BY 開始時刻, 工数id",
                    社員ID, from, to);
            }
        }

        /// <summary>
        /// GetDatasByForNULL に、呼び出し元が作った条件（" AND 工数ID &lt;&gt; …"）を足したもの
        /// </summary>
        public static List<日報データテーブルTableDataSetType> GetDatasByForRepetition(int 社員ID, DateTime from, DateTime to, string notInDatas)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // notInDatas is pasted into the SQL text between the range and ORDER BY, so it
                // must begin with AND and be a complete condition. An empty string gives the same
                // rows as GetDatasByForNULL.
                return db.Query<日報データテーブルTableDataSetType>(
                    "SELECT * FROM 日報データテーブル WHERE 社員id = @p0 AND 開始時刻 BETWEEN @p1 AND @p2 " + notInDatas + " ORDER BY 開始時刻, 工数id",
                    社員ID, from, to);
            }
        }

        /// <summary>
        /// 社員の日報のうち from～to に掛かるもの（呼び出し元の接続・トランザクション上で読む）
        /// </summary>
        public static List<日報データテーブルTableDataSetType> GetDataForNoConnect(int 社員ID, DateTime from, DateTime to)
        {
            // An entry matches if it starts no later than to and ends no earlier than from, and
            // one with no end counts as still running. For example, the window 9:00-10:00 matches
            // 8:30-9:15 and an open entry started at 9:50, but not one starting at 10:05.
            return Globals.Accessor.Db.PostgreSQL.Query<日報データテーブルTableDataSetType>(
                "SELECT * FROM 日報データテーブル WHERE 社員id = @p0 AND 開始時刻 <= @p2 AND (終了時刻 >= @p1 OR 終了時刻 IS NULL) ORDER BY 開始時刻",
                社員ID, from, to);
        }
    }
}
