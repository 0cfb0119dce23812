/*
 * Holds one task detail row, which carries 工程ID and 作業ID next to its own 作業詳細ID.
 */
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 作業詳細マスターの1行
    /// </summary>
    public class 作業詳細マスターTableDataSetType
    {
        public int 工程ID { get; set; }
        public int 作業ID { get; set; }
        public int 作業詳細ID { get; set; }
        public string 作業詳細名 { get; set; }
        public string 送信区分 { get; set; }
    }

    /// <summary>
    /// Descriptors exist for every property except 送信区分, and all of them report STRING as their
    /// Type.
    /// </summary>
    public static class 作業詳細マスターTableFieldsType
    {
        public static readonly FieldType 工程ID = new FieldType("工程ID");
        public static readonly FieldType 作業ID = new FieldType("作業ID");
        public static readonly FieldType 作業詳細ID = new FieldType("作業詳細ID");
        public static readonly FieldType 作業詳細名 = new FieldType("作業詳細名");
    }
}
