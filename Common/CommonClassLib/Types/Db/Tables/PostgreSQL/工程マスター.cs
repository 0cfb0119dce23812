/*
 * Holds one process master row and a descriptor for each of its four columns, including 色ID and
 * 送信区分.
 */
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 工程マスターの1行
    /// </summary>
    public class 工程マスターTableDataSetType
    {
        public int 工程ID { get; set; }
        public string 工程名 { get; set; }
        public string 色ID { get; set; }
        public string 送信区分 { get; set; }
    }

    /// <summary>
    /// All four descriptors report STRING, so 工程ID values pass through FieldValueType as text.
    /// </summary>
    public static class 工程マスターTableFieldsType
    {
        public static readonly FieldType 工程ID = new FieldType("工程ID");
        public static readonly FieldType 工程名 = new FieldType("工程名");
        public static readonly FieldType 色ID = new FieldType("色ID");
        public static readonly FieldType 送信区分 = new FieldType("送信区分");
    }
}
