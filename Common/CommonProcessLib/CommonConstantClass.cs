/*
 * Holds screen-wide constants and small stateless helpers for fiscal-year labels, company-name
 * expansion, comma removal, Shift_JIS byte-length truncation and integer rounding of amounts. Each
 * helper takes one value and returns a new one, so the helpers can be called in any order.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace CommonProcessLib
{
    /// <summary>
    /// 画面共通の定数と変換
    /// </summary>
    public static class CommonConstantClass
    {
        /// <summary>
        /// 初期設定ファイルの Mode.AppMode がこの値のとき、アイコンと背景色を替える
        /// </summary>
        public const string APP_MODE_CM = "CM";
        public static readonly Color CM_FORM_COLOR = Color.MistyRose;

        /// <summary>
        /// コンボボックスの「(空白)」の項目
        /// </summary>
        public const string _BlankCode = "-1";
        public const string _BlankName = "(空白)";

        /// <summary>
        /// 請求先マスター.専用伝票 がこの値なら専用伝票
        /// </summary>
        public const string _PrivateVoucherCode = "1";

        /// <summary>
        /// 区分マスターの区分コード
        /// </summary>
        public const int 区分コード_敬称 = 1;
        public const int 区分コード_課税方法 = 2;
        public const int 区分コード_税率 = 3;
        public const int 区分コード_単位 = 4;

        /// <summary>
        /// 円・外貨（ドル）の表示
        /// </summary>
        public static readonly CultureInfo EnCultureInfo = new CultureInfo("ja-JP");
        public static readonly CultureInfo DolCultureInfo = new CultureInfo("en-US");

        /// <summary>
        /// 総務部フォルダが無いときの、作業フォルダの中の伝票の出力先
        /// </summary>
        public const string LOCAL_DIRECTORY_SLIP_PATH = @"\Slip\";

        /// <summary>
        /// 日付の年度（4月始まり）。例: 2027/03/31 → "2026年度"
        /// </summary>
        public static string getTargetDateYear(DateTime date)
        {
            // Months 1 to 3 get the previous year's label, so month 3 of year Y gives Y−1 and
            // month 4 gives Y.
            return string.Format("{0}年度", date.Month < 4 ? date.Year - 1 : date.Year);
        }

        /// <summary>
        /// 会社名の略称を正式な表記にする。例: "(株)ABC" → "株式会社ABC"
        /// </summary>
        public static string changeCompanyAcronym(string name)
        {
            // Half-width, full-width and single-character forms of each abbreviation are all
            // listed, and Replace swaps every occurrence, not just the first.
            string[][] acronyms =
            {
                new[] { "(株)", "株式会社" }, new[] { "（株）", "株式会社" }, new[] { "㈱", "株式会社" },
                new[] { "(有)", "有限会社" }, new[] { "（有）", "有限会社" }, new[] { "㈲", "有限会社" },
            };
            foreach (string[] acronym in acronyms)
            {
                name = name.Replace(acronym[0], acronym[1]);
            }
            return name;
        }

        /// <summary>
        /// 金額の文字列から桁区切りのカンマを除く
        /// </summary>
        public static string ReplaceComma(string value)
        {
            // Removes every comma, e.g. "1,234,567" → "1234567"; all other characters are kept.
            return value.Replace(",", "");
        }

        /// <summary>
        /// 先頭から、Shift_JIS で byteLength バイトに収まるだけの文字
        /// </summary>
        public static string LeftB(string value, int byteLength)
        {
            Encoding sjis = Encoding.GetEncoding("Shift_JIS");
            int length = value.Length;
            // Drops one character at a time from the end until the Shift_JIS byte count fits, e.g.
            // three 2-byte characters with byteLength 5 shrink to two (4 bytes). If even the first
            // character is too long, the result is empty.
            while (length > 0 && sjis.GetByteCount(value.Substring(0, length)) > byteLength)
            {
                length--;
            }
            return value.Substring(0, length);
        }

        /// <summary>
        /// 端数処理（0:切り捨て 1:切り上げ 2:四捨五入）
        /// </summary>
        public static int getFraction(double value, int fractionKind)
        {
            // The conversion to decimal keeps at most 15 significant digits. NaN, infinity and
            // out-of-range values throw OverflowException here, and results beyond int range throw
            // at the cast.
            decimal amount = (decimal)value;
            // Kind 1 rounds away from zero (2.1 → 3, −2.1 → −3), kind 2 rounds halves away from
            // zero (2.5 → 3, −2.5 → −3), and 0 or any other kind truncates toward zero (2.9 → 2).
            switch (fractionKind)
            {
                case 1:
                    return (int)(amount < 0 ? Math.Floor(amount) : Math.Ceiling(amount));
                case 2:
                    return (int)Math.Round(amount, MidpointRounding.AwayFromZero);
                default:
                    return (int)Math.Truncate(amount);
            }
        }
    }
}
