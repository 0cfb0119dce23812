/*
 * Holds one visit rank row, with a descriptor for each of its two columns.
 */
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 訪問ランクマスターの1行
    /// </summary>
    public class 訪問ランクマスターTableDataSetType
    {
        /// <summary>
        /// 訪問ランクID is an int here but a string in the 作業予定設定テーブル and 日報データテーブル rows, so values need
        /// converting between them.
        /// </summary>
        public int 訪問ランクID { get; set; }
        public string 訪問ランク名 { get; set; }
    }

    public static class 訪問ランクマスターTableFieldsType
    {
        public static readonly FieldType 訪問ランクID = new FieldType("訪問ランクID");
        public static readonly FieldType 訪問ランク名 = new FieldType("訪問ランク名");
    }
}
