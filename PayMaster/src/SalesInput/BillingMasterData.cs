namespace SalesInput
{
    /// <summary>
    /// One billing master row. Every field is a string, including the postal code and both closing
    /// values. Clear sets them to empty rather than null, so they can be read without a null check.
    /// </summary>
    public class BillingMasterData
    {
        /// <summary>
        /// 請求先名
        /// </summary>
        public string BillingName;

        /// <summary>
        /// 郵便番号
        /// </summary>
        public string PostCode;

        /// <summary>
        /// 住所1
        /// </summary>
        public string Address1;

        /// <summary>
        /// 住所2
        /// </summary>
        public string Address2;

        /// <summary>
        /// 締1
        /// </summary>
        public string CutoffDate1;

        /// <summary>
        /// 締2
        /// </summary>
        public string CutoffDate2;

        /// <summary>
        /// 顧客コード
        /// </summary>
        public string CustomersCode;

        /// <summary>
        /// 敬称
        /// </summary>
        public string Title;


        public BillingMasterData()
        {
            Clear();
        }

        /// <summary>
        /// インスタンスのプロパティを初期化
        /// </summary>
        public void Clear()
        {
            BillingName = string.Empty;
            PostCode = string.Empty;
            Address1 = string.Empty;
            Address2 = string.Empty;
            CutoffDate1 = string.Empty;
            CutoffDate2 = string.Empty;
            CustomersCode = string.Empty;
            Title = string.Empty;
        }
    }
}
