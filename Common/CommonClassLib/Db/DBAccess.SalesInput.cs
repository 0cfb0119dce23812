/*
 * Holds the queries and writes used by the sales entry and customer screens. Each is a single SQL
 * statement run on this DBAccess's connection and, after Transaction() has been called, inside its
 * transaction. Reads return DataRowCollection rows, and writes discard the affected row count. A
 * slip consists of a 売上管理テーブル header with 売上明細テーブル lines, plus 売上マスター and 売上詳細マスター rows that carry
 * the same 伝票番号. New numbers come from the 伝票番号_seq sequence or from the MAX helpers, which return
 * the current largest value or 0.
 */
using System;
using System.Data;

namespace CommonClassLib.Db
{
    /// <summary>
    /// 売上入力画面と顧客マスター画面が使うメソッド
    /// </summary>
    public partial class DBAccess
    {
        #region 選択肢

        public DataRowCollection Select顧客マスター()
        {
            // Returns only id and company name, in id order, for the choice lists.
            return Rows("SELECT 顧客id, 会社名 FROM 顧客マスター ORDER BY 顧客id");
        }

        public DataRowCollection Select区分マスターFor区分コード(int 区分コード)
        {
            // Returns the id and name pairs of one 区分コード in id order; an unknown code gives an
            // empty collection.
            return Rows("SELECT 区分id, 名称 FROM 区分マスター WHERE 区分コード = @p0 ORDER BY 区分id", 区分コード);
        }

        public DataRowCollection Select区分マスターFor区分idAnd区分コード(int 区分コード, int 区分id)
        {
            // Returns only 名称; an unmatched pair of code and id gives an empty collection.
            return Rows("SELECT 名称 FROM 区分マスター WHERE 区分コード = @p0 AND 区分id = @p1", 区分コード, 区分id);
        }

        public DataRowCollection Select売上項目マスター()
        {
            return Rows("SELECT * FROM 売上項目マスター ORDER BY 売上項目id");
        }

        public DataRowCollection Select売上項目マスターFor売上項目id(int 売上項目id)
        {
            // An unknown id gives an empty collection rather than an error.
            return Rows("SELECT * FROM 売上項目マスター WHERE 売上項目id = @p0", 売上項目id);
        }

        #endregion

        #region 請求先・消費税

        public DataRowCollection Select請求先マスターFor顧客ID(int 顧客ID)
        {
            // Returns the billing addresses of one customer ordered by 請求先no.
            return Rows("SELECT * FROM 請求先マスター WHERE 顧客id = @p0 ORDER BY 請求先no", 顧客ID);
        }

        public DataRowCollection Select請求先マスターFor請求先no(int 請求先no)
        {
            return Rows("SELECT * FROM 請求先マスター WHERE 請求先no = @p0", 請求先no);
        }

        /// <summary>
        /// Delegates to Select請求先マスターFor請求先no, so it returns the row of exactly the 請求先no passed
        /// in.
        /// </summary>
        public DataRowCollection Select請求先マスターForMAX請求先no(int 請求先no)
        {
            return Select請求先マスターFor請求先no(請求先no);
        }

        /// <summary>
        /// 伝票日付に適用される消費税（適用開始日がその日以前で最も新しい行）
        /// </summary>
        public DataRowCollection Select消費税テーブル(DateTime 伝票日付)
        {
            // Picks the latest rate in effect: with rows starting on dates A before B, a 伝票日付 on
            // or after B returns B's row, one between A and B returns A's, and one before A
            // returns no row.
            return Rows("SELECT 消費税, 税率, 税 FROM 消費税テーブル WHERE 適用開始日 <= @p0 ORDER BY 適用開始日 DESC LIMIT 1", 伝票日付);
        }

        #endregion

        #region 指示書・見積

        public DataRowCollection Select業務マスターFor指示書番号(string 指示書番号)
        {
            // Returns only 業務id, and one 指示書no can match several rows.
            return Rows("SELECT 業務id FROM 業務マスター WHERE 指示書no = @p0 ORDER BY 業務id", 指示書番号);
        }

        public bool is業務マスターFor指示書番号(string 指示書番号)
        {
            // Runs the full select and checks the count, so the result is true when at least one
            // 業務マスター row has that 指示書no.
            return Select業務マスターFor指示書番号(指示書番号).Count != 0;
        }

        public DataRowCollection Select見積データ関係For指示書番号(string 指示書番号)
        {
            // Lines come ordered by quote, then group, then sequence within the group.
            return Rows("SELECT * FROM 見積データ関係 WHERE 指示書no = @p0 ORDER BY 見積番号, グループ番号, シーケンス番号", 指示書番号);
        }

        #endregion

        #region 売上伝票

        public int Select売上管理テーブルFor伝票番NextVal()
        {
            // Each call advances the sequence, so a number taken but not used leaves a gap;
            // Convert.ToInt32 narrows the bigint that nextval returns and throws past
            // int.MaxValue.
            return Convert.ToInt32(db.Scalar("SELECT nextval('伝票番号_seq')"));
        }

        public int Select売上マスターMAX売上id()
        {
            // COALESCE turns an empty table's NULL maximum into 0, so the result is never null.
            return Convert.ToInt32(db.Scalar("SELECT COALESCE(MAX(売上id), 0) FROM 売上マスター"));
        }

        public int Select売上詳細マスターMAX売上詳細id()
        {
            // Same rule as the 売上id maximum: an empty table gives 0.
            return Convert.ToInt32(db.Scalar("SELECT COALESCE(MAX(売上詳細id), 0) FROM 売上詳細マスター"));
        }

        public int Selectt売上明細テーブルMAX詳細番号(int 伝票番号)
        {
            // Looks only at lines of the given 伝票番号, so a slip with no lines gives 0.
            return Convert.ToInt32(db.Scalar("SELECT COALESCE(MAX(詳細番号), 0) FROM 売上明細テーブル WHERE 伝票番号 = @p0", 伝票番号));
        }

        public void Insert売上管理テーブル(int 伝票番号, string 指示書番号, int 顧客id, int 営業担当id, DateTime 伝票日付, DateTime 請求日, DateTime 入金予定日,
            string 税区分, int 請求flag, int 入金flag, int 入力社員id, int 請求先no, string メモ, string 見積番号, int 課税方法, int 値引, int 通貨flag, double? 為替レート)
        {
            // The eighteen values map in order to @p0…@p17; a null 為替レート is stored as SQL NULL.
            Execute("INSERT INTO 売上管理テーブル (伝票番号, 指示書番号, 顧客id, 営業担当id, 伝票日付, 請求日, 入金予定日, 税区分, 請求flag, 入金flag," +
                " 入力社員id, 請求先no, メモ, 見積番号, 課税方法, 値引, 通貨flag, 為替レート)" +
                " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17)",
                伝票番号, 指示書番号, 顧客id, 営業担当id, 伝票日付, 請求日, 入金予定日, 税区分, 請求flag, 入金flag,
                入力社員id, 請求先no, メモ, 見積番号, 課税方法, 値引, 通貨flag, 為替レート);
        }

        public void Update売上管理テーブル(int 伝票番号, string 指示書番号, int 顧客id, int 営業担当id, DateTime 伝票日付, DateTime 請求日, DateTime 入金予定日,
            string 税区分, int 請求flag, int 入金flag, int 入力社員id, int 請求先no, string メモ, string 見積番号, int 課税方法, int 値引, int 通貨flag, double? 為替レート)
        {
            // Reuses the insert's argument order: @p0 is the key in WHERE and @p1…@p17 are the new
            // values, so every column is overwritten; an unknown 伝票番号 changes nothing and raises
            // no error.
            Execute("UPDATE 売上管理テーブル SET 指示書番号 = @p1, 顧客id = @p2, 営業担当id = @p3, 伝票日付 = @p4, 請求日 = @p5, 入金予定日 = @p6," +
                " 税区分 = @p7, 請求flag = @p8, 入金flag = @p9, 入力社員id = @p10, 請求先no = @p11, メモ = @p12, 見積番号 = @p13, 課税方法 = @p14," +
                " 値引 = @p15, 通貨flag = @p16, 為替レート = @p17 WHERE 伝票番号 = @p0",
                伝票番号, 指示書番号, 顧客id, 営業担当id, 伝票日付, 請求日, 入金予定日, 税区分, 請求flag, 入金flag,
                入力社員id, 請求先no, メモ, 見積番号, 課税方法, 値引, 通貨flag, 為替レート);
        }

        public void Insert売上明細テーブル(int 伝票番号, int 詳細番号, string 品名, string 明細内容, int 数量, int 単位, double 単価, string 備考,
            string 指示書no, int 売上詳細id, double 単価消費税, double? 単価ドル)
        {
            // Lines are keyed by 伝票番号 and 詳細番号; a null 単価ドル is written as NULL.
            Execute("INSERT INTO 売上明細テーブル (伝票番号, 詳細番号, 品名, 明細内容, 数量, 単位, 単価, 備考, 指示書no, 売上詳細id, 単価消費税, 単価ドル)" +
                " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)",
                伝票番号, 詳細番号, 品名, 明細内容, 数量, 単位, 単価, 備考, 指示書no, 売上詳細id, 単価消費税, 単価ドル);
        }

        public void Update売上明細テーブル(int 伝票番号, int 詳細番号, string 品名, string 明細内容, int 数量, int 単位, double 単価, string 備考,
            string 指示書no, int 売上詳細id, double 単価消費税, double? 単価ドル)
        {
            // Matches on 伝票番号 plus 詳細番号 (@p0, @p1) and rewrites every other column.
            Execute("UPDATE 売上明細テーブル SET 品名 = @p2, 明細内容 = @p3, 数量 = @p4, 単位 = @p5, 単価 = @p6, 備考 = @p7, 指示書no = @p8," +
                " 売上詳細id = @p9, 単価消費税 = @p10, 単価ドル = @p11 WHERE 伝票番号 = @p0 AND 詳細番号 = @p1",
                伝票番号, 詳細番号, 品名, 明細内容, 数量, 単位, 単価, 備考, 指示書no, 売上詳細id, 単価消費税, 単価ドル);
        }

        public void Delete売上明細テーブル(int 伝票番号, int 詳細番号)
        {
            Execute("DELETE FROM 売上明細テーブル WHERE 伝票番号 = @p0 AND 詳細番号 = @p1", 伝票番号, 詳細番号);
        }

        public void Insert売上マスター(int 売上id, int 業務id, int 業務詳細id, int 入力社員id, string その他, int 作成者id, int 確認者id, bool 伝票, bool 入金, int 伝票番号)
        {
            // The bool 伝票 and 入金 values are sent as booleans; the ten values fill @p0…@p9.
            Execute("INSERT INTO 売上マスター (売上id, 業務id, 業務詳細id, 入力社員id, その他, 作成者id, 確認者id, 伝票, 入金, 伝票番号)" +
                " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                売上id, 業務id, 業務詳細id, 入力社員id, その他, 作成者id, 確認者id, 伝票, 入金, 伝票番号);
        }

        public void Delete売上マスターFor売上id(int 売上id)
        {
            // Removes only the 売上マスター row; Delete売上詳細マスターFor売上id removes the detail rows of the
            // same 売上id.
            Execute("DELETE FROM 売上マスター WHERE 売上id = @p0", 売上id);
        }

        public void Insert売上詳細マスター(int 売上詳細id, int 売上id, int 工程no, string 工程, int 工程詳細no, string 工程詳細, int 数量, double アットマーク,
            int マイナス調整金額, int プラス調整金額, string 備考)
        {
            // The eleven values fill @p0…@p10 in column order.
            Execute("INSERT INTO 売上詳細マスター (売上詳細id, 売上id, 工程no, 工程, 工程詳細no, 工程詳細, 数量, アットマーク, マイナス調整金額, プラス調整金額, 備考)" +
                " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                売上詳細id, 売上id, 工程no, 工程, 工程詳細no, 工程詳細, 数量, アットマーク, マイナス調整金額, プラス調整金額, 備考);
        }

        public void Delete売上詳細マスターFor売上id(int 売上id)
        {
            // Deletes every detail row of the 売上id at once.
            Execute("DELETE FROM 売上詳細マスター WHERE 売上id = @p0", 売上id);
        }

        #endregion
    }
}
