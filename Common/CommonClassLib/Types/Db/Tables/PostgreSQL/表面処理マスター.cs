/*
 * Holds one surface treatment master row with a string ID and nullable last-update fields.
 */
using System;
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 表面処理マスターの1行
    /// </summary>
    public class 表面処理マスターTableDataSetType
    {
        public string 表面処理ID { get; set; }
        public string 表面処理名 { get; set; }
        public int? 最終更新者 { get; set; }
        public DateTime? 最終更新日時 { get; set; }
    }

    /// <summary>
    /// Only the ID and name columns get descriptors; the update columns have none.
    /// </summary>
    public static class 表面処理マスターTableFieldsType
    {
        public static readonly FieldType 表面処理ID = new FieldType("表面処理ID");
        public static readonly FieldType 表面処理名 = new FieldType("表面処理名");
    }
}
