namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// システム情報マスターの1行
    /// </summary>
    public class システム情報マスターTableDataSetType
    {
        /// <summary>
        /// 業務日の区切り "HHMM"
        /// </summary>
        public string 日付変更時刻 { get; set; }
    }
}
