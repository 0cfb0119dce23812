/*
 * Holds one man-hour header row; both dates are nullable, while the two employee IDs read as 0
 * when unset.
 */
using System;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 工数マスター（社員と業務日ごとの1行）
    /// </summary>
    public class 工数マスターTableDataSetType
    {
        public int 工数ID { get; set; }
        public int 社員ID { get; set; }
        public DateTime? 日付 { get; set; }
        public int 入力社員ID { get; set; }
        public DateTime? 入力日 { get; set; }
    }
}
