namespace SalesList
{
    /// <summary>
    /// One journal row for export. The field names match the accounting software's import columns,
    /// and the summaries give the value each column is meant to hold. Clear applies none of those
    /// fixed values, so whoever fills the row must set them.
    /// </summary>
    public class YAYOIKAIKEIExportData
    {
        /// <summary>
        /// 名前:識別フラグ
        /// 型:文字列
        /// 初期値:50(固定)
        /// </summary>
        public string 識別フラグ;
        /// <summary>
        /// 名前:伝票No
        /// 型:数値
        /// 初期値:空白
        /// </summary>
        public int 伝票No;
        /// <summary>
        /// 名前:決算
        /// 型:文字列
        /// 初期値:空白
        /// </summary>
        public string 決算;
        /// <summary>
        /// 名前:取引日時
        /// 型:日時
        /// 初期値:伝票の日付が入る
        /// </summary>
        public string 取引日時;
        /// <summary>
        /// 名前:借方勘定科目
        /// 型:文字列
        /// 初期値:売掛金(固定)
        /// </summary>
        public string 借方勘定科目;
        /// <summary>
        /// 名前:借方補助科目
        /// 型:文字列
        /// 初期値:請求者情報　名称
        /// </summary>
        public string 借方補助科目;
        /// <summary>
        /// 名前:借方部門
        /// 型:文字列
        /// 初期値:空白
        /// </summary>
        public string 借方部門;
        /// <summary>
        /// 名前:借方税区分
        /// 型:空白
        /// 初期値:空白
        /// </summary>
        public string 借方税区分;
        /// <summary>
        /// 名前:借方金額
        /// 型:数値
        /// 初期値:売上伝票.数量*売上伝票.単価「消費税」の合計額
        /// </summary>
        public long 借方金額;
        /// <summary>
        /// 名前:借方税金額
        /// 型:数値
        /// 初期値:売上伝票.数量*売上伝票.単価「消費税」の合計額
        /// </summary>
        public int 借方税金額;
        /// <summary>
        /// 名前:貸方勘定科目
        /// 型:文字列
        /// 初期値:諸口(固定)
        /// </summary>
        public string 貸方勘定科目;
        /// <summary>
        /// 名前:貸方補助科目
        /// 型:文字列
        /// 初期値:空白
        /// </summary>
        public string 貸方補助科目;
        /// <summary>
        /// 名前:貸方部門
        /// 型:文字列
        /// 初期値:空白
        /// </summary>
        public string 貸方部門;
        /// <summary>
        /// 名前:貸方税区分
        /// 型:文字列
        /// 初期値:対象取引−５％(権限マスタ.課税率が5%の場合/標準設定)
        ///        対象取引−８％(権限マスタ.課税率が8%の場合/標準設定)
        ///        対象取引−１０％(権限マスタ.課税率が10%の場合/標準設定)
        /// </summary>
        public string 貸方税区分;
        /// <summary>
        /// 名前:貸方金額
        /// 型:数値
        /// 初期値:売上伝票.数量*売上伝票.単価「消費税」の合計額
        /// </summary>
        public long 貸方金額;
        /// <summary>
        /// 名前:貸方税金額
        /// 型:数値
        /// 初期値:売上伝票.数量*売上伝票.単価「消費税」の合計額
        /// </summary>
        public int 貸方税金額;
        /// <summary>
        /// 名前:適用
        /// 型:文字列
        /// 初期値:仕訳摘要(固定)
        /// </summary>
        public string 適用;
        /// <summary>
        /// 名前:番号
        /// 型:文字列
        /// 初期値:空白
        /// </summary>
        public string 番号;
        /// <summary>
        /// 名前:期日
        /// 型:日時
        /// 初期値:空白
        /// </summary>
        public string 期日;
        /// <summary>
        /// 名前:タイプ
        /// 型:数値
        /// 初期値:0(固定)
        /// </summary>
        public int タイプ;
        /// <summary>
        /// 名前:生成元
        /// 型:文字列
        /// 初期値:空白
        /// </summary>
        public string 生成元;
        /// <summary>
        /// 名前:仕訳メモ
        /// 型:文字列
        /// 初期値:空白
        /// </summary>
        public string 仕訳メモ;
        /// <summary>
        /// 名前:付箋1
        /// 型:数値
        /// 初期値:0(固定)
        /// </summary>
        public int 付箋1;
        /// <summary>
        /// 名前:付箋2
        /// 型:数値
        /// 初期値:0(固定)
        /// </summary>
        public int 付箋2;
        /// <summary>
        /// 名前:調整
        /// 型:文字列
        /// 初期値:空白
        /// </summary>
        public string 調整;

        /// <summary>
        /// インスタンスの初期化
        /// </summary>
        public YAYOIKAIKEIExportData()
        {
            Clear();
        }

        /// <summary>
        /// インスタンスのプロパティを初期化
        /// </summary>
        public void Clear()
        {
            // Every string starts empty and every number zero. 識別フラグ stays empty, not "50", until
            // it is assigned.
            識別フラグ = string.Empty;
            伝票No = 0;
            決算 = string.Empty;
            取引日時 = string.Empty;
            借方勘定科目 = string.Empty;
            借方補助科目 = string.Empty;
            借方部門 = string.Empty;
            借方税区分 = string.Empty;
            // The amounts are long while the tax amounts are int, so a tax value beyond int range
            // cannot be stored here.
            借方金額 = 0;
            借方税金額 = 0;
            貸方勘定科目 = string.Empty;
            貸方補助科目 = string.Empty;
            貸方部門 = string.Empty;
            貸方税区分 = string.Empty;
            貸方金額 = 0;
            貸方税金額 = 0;
            適用 = string.Empty;
            番号 = string.Empty;
            期日 = string.Empty;
            // The documented fixed value for タイプ and both 付箋 fields is 0, the same as the Clear
            // value, so they need no later assignment.
            タイプ = 0;
            生成元 = string.Empty;
            仕訳メモ = string.Empty;
            付箋1 = 0;
            付箋2 = 0;
            調整 = string.Empty;
        }
    }
}
