/*
 * Holds one planned-task row per employee and SEQ, plus one static FieldType per property, each
 * named exactly as its property. Every descriptor reports STRING, so a FieldValueType built on SEQ
 * with "2" returns the string "2" from TypedValue, not the int 2.
 */
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 作業予定設定テーブル（社員ごとの作業予定、SEQ は表示順）の1行
    /// </summary>
    public class 作業予定設定テーブルTableDataSetType
    {
        public int 社員ID { get; set; }
        public int SEQ { get; set; }
        public int 工程ID { get; set; }
        public int 作業ID { get; set; }
        /// <summary>
        /// Among the IDs only 作業詳細ID is nullable, so a row can name a task without a detail.
        /// </summary>
        public int? 作業詳細ID { get; set; }
        public string 作業指示書No { get; set; }
        public string 訪問ランクID { get; set; }
    }

    public static class 作業予定設定テーブルTableFieldsType
    {
        public static readonly FieldType 社員ID = new FieldType("社員ID");
        public static readonly FieldType SEQ = new FieldType("SEQ");
        public static readonly FieldType 工程ID = new FieldType("工程ID");
        public static readonly FieldType 作業ID = new FieldType("作業ID");
        public static readonly FieldType 作業詳細ID = new FieldType("作業詳細ID");
        public static readonly FieldType 作業指示書No = new FieldType("作業指示書No");
        public static readonly FieldType 訪問ランクID = new FieldType("訪問ランクID");
    }
}
