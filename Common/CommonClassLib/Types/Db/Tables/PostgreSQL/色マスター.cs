/*
 * Holds one color master row with column descriptors; 区分 and 区分コード are two names for one stored
 * value.
 */
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 色マスターの1行（区分 "0": 日報の工程色、"1": 部品の色）
    /// </summary>
    public class 色マスターTableDataSetType
    {
        public string 色ID { get; set; }
        public string 区分 { get; set; }
        public string 色名 { get; set; }

        /// <summary>
        /// 区分の別名（作業指示書の部品の色は "1"）
        /// </summary>
        public string 区分コード { get { return 区分; } set { 区分 = value; } }
        public int? 最終更新者 { get; set; }
        public System.DateTime? 最終更新日時 { get; set; }
    }

    /// <summary>
    /// 区分コード gets no descriptor, since it reads and writes 区分; all three descriptors report STRING.
    /// </summary>
    public static class 色マスターTableFieldsType
    {
        public static readonly FieldType 色ID = new FieldType("色ID");
        public static readonly FieldType 区分 = new FieldType("区分");
        public static readonly FieldType 色名 = new FieldType("色名");
    }
}
