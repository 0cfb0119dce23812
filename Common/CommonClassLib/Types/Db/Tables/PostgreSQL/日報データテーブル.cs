/*
 * Holds one daily-report row plus a descriptor for each reported column; 工数ID is nullable, so a
 * row need not carry a man-hour ID.
 */
using System;
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 日報データテーブルの1行
    /// </summary>
    public class 日報データテーブルTableDataSetType
    {
        public int? 工数ID { get; set; }
        public int 社員ID { get; set; }
        public int 工程ID { get; set; }
        public int 作業ID { get; set; }
        public int? 作業詳細ID { get; set; }
        public string 作業指示書No { get; set; }
        public string 訪問ランクID { get; set; }
        public DateTime? 開始時刻 { get; set; }
        public DateTime? 終了時刻 { get; set; }
        /// <summary>
        /// Unlike the other last-updater columns here, 最終更新者 is a plain int, so an unset value
        /// reads as 0 rather than null.
        /// </summary>
        public int 最終更新者 { get; set; }
        public DateTime? 最終更新日時 { get; set; }
    }

    /// <summary>
    /// The two last-update columns have no descriptors, and all nine listed report STRING.
    /// </summary>
    public static class 日報データテーブルTableFieldsType
    {
        public static readonly FieldType 工数ID = new FieldType("工数ID");
        public static readonly FieldType 社員ID = new FieldType("社員ID");
        public static readonly FieldType 工程ID = new FieldType("工程ID");
        public static readonly FieldType 作業ID = new FieldType("作業ID");
        public static readonly FieldType 作業詳細ID = new FieldType("作業詳細ID");
        public static readonly FieldType 作業指示書No = new FieldType("作業指示書No");
        public static readonly FieldType 訪問ランクID = new FieldType("訪問ランクID");
        public static readonly FieldType 開始時刻 = new FieldType("開始時刻");
        public static readonly FieldType 終了時刻 = new FieldType("終了時刻");
    }
}
