/*
 * Holds one supplier master row with a string ID and nullable last-update fields.
 */
using System;
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 手配先マスターの1行
    /// </summary>
    public class 手配先マスターTableDataSetType
    {
        public string 手配先ID { get; set; }
        public string 手配先名 { get; set; }
        public int? 最終更新者 { get; set; }
        public DateTime? 最終更新日時 { get; set; }
    }

    /// <summary>
    /// Descriptors cover the ID and name only, and both report STRING.
    /// </summary>
    public static class 手配先マスターTableFieldsType
    {
        public static readonly FieldType 手配先ID = new FieldType("手配先ID");
        public static readonly FieldType 手配先名 = new FieldType("手配先名");
    }
}
