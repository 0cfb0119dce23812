/*
 * Holds one supplied-document master row with a string ID and nullable last-update fields.
 */
using System;
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 入手資料マスターの1行
    /// </summary>
    public class 入手資料マスターTableDataSetType
    {
        public string 入手資料ID { get; set; }
        public string 入手資料名 { get; set; }
        public int? 最終更新者 { get; set; }
        public DateTime? 最終更新日時 { get; set; }
    }
}
