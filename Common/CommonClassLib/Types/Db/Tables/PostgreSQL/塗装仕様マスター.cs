/*
 * Holds one paint spec master row with a string ID and nullable last-update fields.
 */
using System;
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 塗装仕様マスターの1行
    /// </summary>
    public class 塗装仕様マスターTableDataSetType
    {
        public string 塗装仕様ID { get; set; }
        public string 塗装仕様名 { get; set; }
        public int? 最終更新者 { get; set; }
        public DateTime? 最終更新日時 { get; set; }
    }

    /// <summary>
    /// Only the ID and name columns get descriptors; the two update columns have none.
    /// </summary>
    public static class 塗装仕様マスターTableFieldsType
    {
        public static readonly FieldType 塗装仕様ID = new FieldType("塗装仕様ID");
        public static readonly FieldType 塗装仕様名 = new FieldType("塗装仕様名");
    }
}
