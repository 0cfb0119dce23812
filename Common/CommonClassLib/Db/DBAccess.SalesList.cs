/*
 * Holds the read-only queries for the sales list and receivables output, run on this DBAccess's
 * connection. The list query joins each slip header to its lines and to the customer, billing and
 * staff names, with optional filters. The receivables queries total the billed amounts up to and
 * including a date, split by currency, and total the payments the same way.
 */
using System;
using System.Data;

namespace CommonClassLib.Db
{
    /// <summary>
    /// 売上一覧画面・売掛残出力が使うメソッド
    /// </summary>
    public partial class DBAccess
    {
        #region 売上一覧

        /// <summary>
        /// 条件（null は条件なし）に合う伝票の明細を、伝票番号・詳細番号の順に取得する
        /// </summary>
        public DataRowCollection Select売上一覧(int? 伝票番号, int? 顧客id, DateTime? 伝票日付開始, DateTime? 伝票日付終了)
        {
            // Each filter is skipped when its parameter is NULL, and the casts fix each
            // parameter's type for both uses. The time of day is dropped on both dates and the end
            // becomes the next midnight, exclusive, so a range from day D to day D covers all of
            // D. Slips without lines are left out by the inner JOIN.
            return Rows(
                "SELECT k.伝票番号, k.伝票日付, k.請求日, k.顧客id, c.会社名 AS 顧客名, k.営業担当id, s.氏名 AS 営業担当名," +
                " k.請求先no, b.請求先名, b.端数処理, k.税区分, k.課税方法, k.値引, k.通貨flag, k.為替レート," +
                " m.詳細番号, m.品名, m.明細内容, m.数量, m.単位, m.単価, m.単価消費税, m.単価ドル, m.備考" +
                " FROM 売上管理テーブル k" +
                " JOIN 売上明細テーブル m ON m.伝票番号 = k.伝票番号" +
                " LEFT JOIN 顧客マスター c ON c.顧客id = k.顧客id" +
                " LEFT JOIN 請求先マスター b ON b.請求先no = k.請求先no" +
                " LEFT JOIN 社員マスター s ON s.社員id = k.営業担当id" +
                " WHERE (@p0::integer IS NULL OR k.伝票番号 = @p0)" +
                " AND (@p1::integer IS NULL OR k.顧客id = @p1)" +
                " AND (@p2::timestamp IS NULL OR k.伝票日付 >= @p2)" +
                " AND (@p3::timestamp IS NULL OR k.伝票日付 < @p3)" +
                " ORDER BY k.伝票番号, m.詳細番号",
                伝票番号, 顧客id, 伝票日付開始.HasValue ? (object)伝票日付開始.Value.Date : null,
                伝票日付終了.HasValue ? (object)伝票日付終了.Value.Date.AddDays(1) : null);
        }

        /// <summary>
        /// 修正する伝票の見出し
        /// </summary>
        public DataRowCollection Select売上管理テーブルFor伝票番号(int 伝票番号)
        {
            return Rows("SELECT * FROM 売上管理テーブル WHERE 伝票番号 = @p0", 伝票番号);
        }

        /// <summary>
        /// 修正する伝票の明細（指示書のある明細は、この伝票の売上マスターに属する売上詳細マスターの売上id・工程も）
        /// </summary>
        public DataRowCollection Select売上明細テーブルFor伝票番号(int 伝票番号)
        {
            // The extra IN condition attaches a 売上詳細マスター row only when its 売上id belongs to a
            // 売上マスター of this slip; otherwise the line still appears with those columns NULL.
            return Rows(
                "SELECT m.*, d.売上id, d.工程, d.工程詳細no, d.工程詳細 FROM 売上明細テーブル m" +
                " LEFT JOIN 売上詳細マスター d ON d.売上詳細id = m.売上詳細id" +
                " AND d.売上id IN (SELECT 売上id FROM 売上マスター WHERE 伝票番号 = m.伝票番号)" +
                " WHERE m.伝票番号 = @p0 ORDER BY m.詳細番号", 伝票番号);
        }

        #endregion

        #region 売掛残

        public DataRowCollection Select請求先マスター()
        {
            return Rows("SELECT 請求先no, 請求先名 FROM 請求先マスター ORDER BY 請求先no");
        }

        /// <summary>
        /// 円の伝票の請求日がその日までの請求金額（税込・値引後）の合計。伝票が無ければ 0
        /// </summary>
        public DataRowCollection Select請求金額合計(DateTime 請求日, int 請求先no)
        {
            return Rows(
                "SELECT COALESCE(SUM(t.金額), 0)::numeric AS 金額 FROM (" +
                " SELECT SUM(m.数量 * m.単価消費税) - MAX(k.値引) AS 金額" +
                " FROM 売上管理テーブル k JOIN 売上明細テーブル m ON m.伝票番号 = k.伝票番号" +
                " WHERE k.請求先no = @p1 AND k.請求日 < @p0 AND k.通貨flag = 0" +
                " GROUP BY k.伝票番号) t",
                請求日.Date.AddDays(1), 請求先no);
        }

        /// <summary>
        /// 外貨の伝票の、外貨単価のある明細の合計。該当が無ければ行を返さない
        /// </summary>
        public DataRowCollection Select請求金額合計Forドル通貨(DateTime 請求日, int 請求先no)
        {
            // Grouping by 請求先no means no row at all when nothing matches, so callers must check
            // Count before reading 金額; 値引 is not subtracted here.
            return Rows(
                "SELECT SUM(m.数量 * m.単価ドル)::numeric AS 金額" +
                " FROM 売上管理テーブル k JOIN 売上明細テーブル m ON m.伝票番号 = k.伝票番号" +
                " WHERE k.請求先no = @p1 AND k.請求日 < @p0 AND k.通貨flag <> 0 AND m.単価ドル IS NOT NULL" +
                " GROUP BY k.請求先no",
                請求日.Date.AddDays(1), 請求先no);
        }

        /// <summary>
        /// 外貨の伝票の、外貨単価の無い（単価が外貨の）明細の合計。該当が無ければ 0
        /// </summary>
        public DataRowCollection Select請求金額合計Forドル通貨2nd(DateTime 請求日, int 請求先no)
        {
            // Lines with no 単価ドル are summed by 単価 instead; without GROUP BY the aggregate always
            // returns exactly one row, 0 when nothing matches.
            return Rows(
                "SELECT COALESCE(SUM(m.数量 * m.単価), 0)::numeric AS 金額" +
                " FROM 売上管理テーブル k JOIN 売上明細テーブル m ON m.伝票番号 = k.伝票番号" +
                " WHERE k.請求先no = @p1 AND k.請求日 < @p0 AND k.通貨flag <> 0 AND m.単価ドル IS NULL",
                請求日.Date.AddDays(1), 請求先no);
        }

        /// <summary>
        /// 入金日がその日までの入金金額の合計。入金が無ければ 0
        /// </summary>
        public DataRowCollection Select入金金額合計(DateTime 入金日, int 請求先no)
        {
            // Uses the same next-midnight bound as the billing sums, so payments made on 入金日
            // itself are counted.
            return Rows(
                "SELECT COALESCE(SUM(入金金額), 0)::numeric AS 金額 FROM 入金テーブル" +
                " WHERE 請求先no = @p1 AND 入金日 < @p0",
                入金日.Date.AddDays(1), 請求先no);
        }

        #endregion
    }
}
