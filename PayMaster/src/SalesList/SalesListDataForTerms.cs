/*
 * Holds the search conditions for the sales list as public fields. Each field is nullable or a
 * string, and Clear sets every one of them to null, so a new or cleared instance carries no
 * condition values. Dates are kept as start and end pairs for the delivery, cutoff and payment
 * periods.
 */
using System;

namespace SalesList
{
    /// <summary>
    /// 検索条件を含む
    /// </summary>
    public class SalesListDataForTerms
    {
        //管理番号
        public int? SlipNum;

        //見積NO
        public string EstimatedNum;

        //顧客
        public string Customer;

        //納品日
        public DateTime? StartDocumentDate;
        /// <summary>
        /// Start and end are separate nullable values, so either side of a period can be set
        /// without the other.
        /// </summary>
        public DateTime? EndDocumentDate;
        
        //締日
        public DateTime? StartCutoffDate;
        /// <summary>
        /// Same pairing as the delivery dates: either bound of the cutoff period may be left null.
        /// </summary>
        public DateTime? EndCutoffDate;

        //検索パターン
        public int? SearchPattern;

        //入金日
        public DateTime? StartDateRecovery;
        /// <summary>
        /// The payment period follows the same pattern, with independent start and end values.
        /// </summary>
        public DateTime? EndDateRecovery;

        //請求番号
        public int? InvoiceNumber;

        //直接指示伝票NO
        public string InstructionsNo;

        //入力状態
        public int? InputState;

        //請求状態
        public int? InvoicingState;

        //削除を含む
        public int? DeletedIncluding;

        //専用伝票を含む(一覧での初期化は使わない)
        public int? PrivateVoucher;

        //通貨
        public int? Currency;

        public SalesListDataForTerms()
        {
            // Unlike the other data classes here, Clear leaves strings as null rather than
            // string.Empty, so code reading EstimatedNum, Customer or InstructionsNo must allow
            // for null.
            Clear();
        }
        /// <summary>
        /// インスタンスの初期化
        /// </summary>
        public void Clear()
        {
            //管理番号
            this.SlipNum = null;
            //見積NO
            this.EstimatedNum = null;
            //顧客
            this.Customer = null;
            //納品日
            this.StartDocumentDate = null;
            this.EndDocumentDate = null;
            //締日
            this.StartCutoffDate = null;
            this.EndCutoffDate = null;
            //検索パターン
            this.SearchPattern = null;
            //入金日
            this.StartDateRecovery = null;
            this.EndDateRecovery = null;
            //請求番号
            this.InvoiceNumber = null;
            //直接指示伝票NO
            this.InstructionsNo = null;
            //入力状態
            this.InputState = null;
            //請求状態
            this.InvoicingState = null;
            //削除を含む
            this.DeletedIncluding = null;
            //専用伝票を含む
            this.PrivateVoucher = null;
            //通貨
            this.Currency = null;
        }
    }
}
