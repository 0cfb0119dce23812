/*
 * Reads rows of 業務マスター as lists through one private helper that opens and disposes its own
 * PostgreSQL connection for every call. Each public method only chooses a WHERE condition and its
 * @p0/@p1 values, and the helper always sorts the result by 指示書no, so no read here joins a
 * caller's transaction.
 */
using System;
using System.Collections.Generic;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 業務マスター（作業指示書）の一覧の読み込み
    /// </summary>
    public static partial class OperationMaster
    {
        /// <summary>
        /// The trailing space lets a WHERE clause be appended directly; an empty clause selects the
        /// whole table.
        /// </summary>
        private const string SELECT = "SELECT * FROM 業務マスター ";

        private static List<業務マスターTableDataSetType> Query(string where, params object[] values)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // The connection is disposed as soon as the list is returned, so the rows are
                // already fully read.
                return db.Query<業務マスターTableDataSetType>(SELECT + where + " ORDER BY 指示書no", values);
            }
        }

        /// <summary>
        /// 進行中（作業終了日か納入終了日が未入力）の作業指示書
        /// </summary>
        public static List<業務マスターTableDataSetType> GetProgresDatas()
        {
            return Query("WHERE 作業終了日 IS NULL OR 納入終了日 IS NULL");
        }

        /// <summary>
        /// 集計日が集計期間（開始日から終了日の終わりまで）にある作業指示書。
        /// noPeriodFlag（期間が未設定）のときは全件
        /// </summary>
        public static List<業務マスターTableDataSetType> GetSummaryDatas(DateTime start, DateTime end, bool noPeriodFlag)
        {
            if (noPeriodFlag)
            {
                return Query("");
            }
            // The upper bound is exclusive and moved to midnight after the end day, so every time
            // on that day counts. For example, an end of 15:00 on day 30 becomes 00:00 on day 31,
            // and a 集計日 at 23:59 on day 30 is included.
            return Query("WHERE 集計日 >= @p0 AND 集計日 < @p1", start.Date, end.Date.AddDays(1));
        }

        /// <summary>
        /// 入力日が from から to（"日付 時刻" の文字列）までの作業指示書
        /// </summary>
        public static List<業務マスターTableDataSetType> GetInputDayDatas(string from, string to)
        {
            // DateTime.Parse throws FormatException on text it can't read, before any query runs;
            // BETWEEN includes both ends.
            return Query("WHERE 入力日 BETWEEN @p0 AND @p1", DateTime.Parse(from), DateTime.Parse(to));
        }

        /// <summary>
        /// 指示書NOの作業指示書
        /// </summary>
        public static List<業務マスターTableDataSetType> GetDirectionNoDatas(string 指示書NO)
        {
            return Query("WHERE 指示書no = @p0", 指示書NO);
        }

        /// <summary>
        /// 最新の指示書NOを探すための全作業指示書
        /// </summary>
        public static List<業務マスターTableDataSetType> GetNewDirectionNoDatas()
        {
            return Query("");
        }
    }
}
