/*
 * Holds one process outline master row with a string ID and nullable last-update fields.
 */
using System;
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 工程概要マスターの1行
    /// </summary>
    public class 工程概要マスターTableDataSetType
    {
        public string 工程概要ID { get; set; }
        public string 工程概要名 { get; set; }
        public int? 最終更新者 { get; set; }
        public DateTime? 最終更新日時 { get; set; }
    }
}
