/*
 * Holds one material hardness master row with a string ID and nullable last-update fields.
 */
using System;
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 材質硬度マスターの1行
    /// </summary>
    public class 材質硬度マスターTableDataSetType
    {
        public string 材質硬度ID { get; set; }
        public string 材質硬度名 { get; set; }
        public int? 最終更新者 { get; set; }
        public DateTime? 最終更新日時 { get; set; }
    }

    /// <summary>
    /// Only the ID and name columns get descriptors; the two update columns have none.
    /// </summary>
    public static class 材質硬度マスターTableFieldsType
    {
        public static readonly FieldType 材質硬度ID = new FieldType("材質硬度ID");
        public static readonly FieldType 材質硬度名 = new FieldType("材質硬度名");
    }
}
