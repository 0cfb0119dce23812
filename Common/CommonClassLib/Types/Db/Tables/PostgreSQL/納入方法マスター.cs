/*
 * Holds one delivery method master row with a string ID and nullable last-update fields.
 */
using System;
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 納入方法マスターの1行
    /// </summary>
    public class 納入方法マスターTableDataSetType
    {
        public string 納入方法ID { get; set; }
        public string 納入方法名 { get; set; }
        public int? 最終更新者 { get; set; }
        public DateTime? 最終更新日時 { get; set; }
    }
}
