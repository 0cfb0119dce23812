/*
 * Holds one aggregation period as a nullable start date and end date.
 */
using System;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 集計日マスター（集計日一覧に出す集計期間）の1行
    /// </summary>
    public class 集計日マスターTableDataSetType
    {
        public DateTime? 集計開始日 { get; set; }
        public DateTime? 集計終了日 { get; set; }
    }
}
