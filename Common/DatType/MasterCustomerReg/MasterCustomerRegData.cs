/*
 * Holds one billing customer's settings as public fields.
 */
namespace DatType.MasterCustomerReg
{
    /// <summary>
    /// 請求先マスターの1件（売上入力の締日・回収日・税・端数処理・敬称）
    /// </summary>
    public class MasterCustomerRegData
    {
        /// <summary>
        /// The int? fields are null when unset, while TaxationMethod is a plain int and therefore 0
        /// when unset.
        /// </summary>
        public int? CutoffDate1;//締日1
        public int? CutoffDate2;//締日2
        public int? Fraction;//端数処理
        public int? DateRecoveryMonths;//回収予定月数
        public int? DateRecoveryDay;//回収予定日数
        public int TaxationMethod;//課税方法
        public string TaxCategory;//税率
        public string PrivateVoucher;//専用伝票
        public string Title;//敬称
    }
}
