/*
 * Holds one row built on the split screen as values for the daily-report grid columns; every field
 * is a nullable int or a string, so an unset column stays null.
 */
namespace DailyReportRegister.Types
{
    /// <summary>
    /// 分割画面で作った1行（日報データグリッドの列の値）
    /// </summary>
    public class SelectSpritBuffer
    {
        public int? Production { get; set; }
        public int? Work { get; set; }
        public int? WorkDetail { get; set; }
        public int? Rank { get; set; }
        /// <summary>作業指示書No（"no(job)"）</summary>
        public string WorkIndicationNo { get; set; }
        /// <summary>開始時刻 "yyyy/MM/dd HH:mm"</summary>
        public string StartDate { get; set; }
        /// <summary>終了時刻 "yyyy/MM/dd HH:mm"</summary>
        public string EndDate { get; set; }
    }
}
