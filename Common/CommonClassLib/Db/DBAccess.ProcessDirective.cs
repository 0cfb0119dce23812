/*
 * Reads quote (見積) data for importing into work instructions. Every method returns the rows of one
 * parameterised query run on this DBAccess's own connection.
 */
using System.Data;

namespace CommonClassLib.Db
{
    /// <summary>
    /// 作業指示書（見積からの取り込み）で使う読み込み
    /// </summary>
    public partial class DBAccess
    {
        /// <summary>
        /// 見積管理テーブルの全見積（新しい順）と得意先名
        /// </summary>
        public DataRowCollection Select見積管理テーブル()
        {
            // The LEFT JOIN keeps quotes whose customer row is missing, with 会社名 null; quotes on
            // the same issue date list the higher 見積番号 first.
            return Rows("SELECT 見積管理テーブル.見積番号, 見積管理テーブル.見積発行日, 顧客マスター.会社名, 見積管理テーブル.見積内容, 見積管理テーブル.状態フラグ "
                + "FROM 見積管理テーブル LEFT JOIN 顧客マスター ON 顧客マスター.顧客id = 見積管理テーブル.顧客id "
                + "ORDER BY 見積管理テーブル.見積発行日 DESC, 見積管理テーブル.見積番号 DESC");
        }

        public DataRowCollection Select見積管理テーブルFor見積番号(string 見積番号)
        {
            return Rows("SELECT * FROM 見積管理テーブル WHERE 見積番号 = @p0", 見積番号);
        }

        public DataRowCollection Select見積明細テーブルFor見積番号(string 見積番号)
        {
            // Lines come grouped by グループ番号, then in シーケンス番号 order within each group.
            return Rows("SELECT * FROM 見積明細テーブル WHERE 見積番号 = @p0 ORDER BY グループ番号, シーケンス番号", 見積番号);
        }

        public DataRowCollection Select顧客マスターFor顧客id(string 顧客id)
        {
            // The id arrives as text and is parsed first, so a non-numeric string throws
            // FormatException before any query runs.
            return Rows("SELECT * FROM 顧客マスター WHERE 顧客id = @p0", int.Parse(顧客id));
        }
    }
}
