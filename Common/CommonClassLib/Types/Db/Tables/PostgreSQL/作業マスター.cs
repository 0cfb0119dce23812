/*
 * Holds one task master row and a static set of column descriptors for it. Each descriptor is
 * built with the name-only FieldType constructor, so it reports STRING even for 工程ID and 作業ID.
 */
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 作業マスターの1行
    /// </summary>
    public class 作業マスターTableDataSetType
    {
        public int 工程ID { get; set; }
        public int 作業ID { get; set; }
        public string 作業名 { get; set; }
        /// <summary>
        /// "0": 作業詳細のみ、"1": 作業指示書No が必須、"2": 訪問ランクが必須
        /// </summary>
        public string 判定区分 { get; set; }
        public string 送信区分 { get; set; }
    }

    /// <summary>
    /// 送信区分 has no descriptor, so it cannot be named through this class.
    /// </summary>
    public static class 作業マスターTableFieldsType
    {
        public static readonly FieldType 工程ID = new FieldType("工程ID");
        public static readonly FieldType 作業ID = new FieldType("作業ID");
        public static readonly FieldType 作業名 = new FieldType("作業名");
        public static readonly FieldType 判定区分 = new FieldType("判定区分");
    }
}
