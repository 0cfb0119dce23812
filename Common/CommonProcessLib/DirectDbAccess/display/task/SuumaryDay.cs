/*
 * Reads the summary period from 集計日マスター over the PostgreSQL connection and returns its first row.
 */
using System.Linq;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.DirectDbAccess.display.task
{
    /// <summary>
    /// 集計日一覧の集計期間（集計日マスター）
    /// </summary>
    public static class SuumaryDay
    {
        /// <summary>
        /// 集計期間（未設定なら開始日・終了日とも null）
        /// </summary>
        public static 集計日マスターTableDataSetType GetData()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // FirstOrDefault runs inside the using, so the row is read before the connection
                // is disposed; an empty table yields a new default instance.
                return db.Query<集計日マスターTableDataSetType>("SELECT 集計開始日, 集計終了日 FROM 集計日マスター")
                    .FirstOrDefault() ?? new 集計日マスターTableDataSetType();
            }
        }
    }
}
