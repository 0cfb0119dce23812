/*
 * Holds one customer row with a descriptor for each of its three columns.
 */
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 顧客マスターの1行
    /// </summary>
    public class 顧客マスターTableDataSetType
    {
        public int 顧客ID { get; set; }
        public string 会社名 { get; set; }
        /// <summary>
        /// 取引区分 is nullable, so an unset value reads as null, not 0.
        /// </summary>
        public int? 取引区分 { get; set; }
    }

    public static class 顧客マスターTableFieldsType
    {
        public static readonly FieldType 顧客ID = new FieldType("顧客ID");
        public static readonly FieldType 会社名 = new FieldType("会社名");
        public static readonly FieldType 取引区分 = new FieldType("取引区分");
    }
}
