/*
 * Holds one row of the sales list as a mutable set of public fields covering delivery, estimate,
 * customer, billing, pricing and payment details. The constructor runs Clear, so a new instance
 * and a cleared one start in the same state: empty strings, zeros, a null dollar price, isDelete
 * false and PaymentDate set to the current time. DeepCopy builds a fresh instance and assigns
 * every field from the source, giving a copy that can be edited without touching the original.
 */
#region using
using System;
#endregion

namespace SalesList {
    /// <summary>
    /// 売上一覧データ
    /// </summary>
    public class SalesListData {
        //請求番号
        public string ClaimNo;
        //納品書番号
        public int DeliveryNo;
        //明細行数
        public int MoreNum;
        //見積書番号
        public string EstimatedNum;
        //顧客名
        public string Customers;
        //顧客コード
        public string CustomersCode;
        //機種名
        public string ModelName;
        //売上年月日
        public string SalesDate;
        //状態
        public string InputState;
        //請求書番号
        public string Invoice;
        //数量
        public int Quantity;
        //単位
        public string Unit;
        //備考（納品書）
        public string Remarks;
        //摘要
        public string MoreContent;
        //単価（税抜）
        public double UnitPrice;
        //単価(税込)
        public double UnitPriceForTax;
        //社員ID
        public int Sales;
        //氏名
        public string SalesName;
        //請求伝票番号
        public int SlipNum;
        //請求先名
        public string BillingName;
        //請求先コード
        public string BillingNameCode;
        //端数
        public int Fraction;
        //回収方法
        public string RecoveryType;
        //入金日
        public DateTime PaymentDate;
        //有効フラグ
        public string ValidFlag;
        //算出単価_ドル
        public double? UnitPriceDol;
        //削除対象
        public bool isDelete;
      
        public string BillingCode;
        #region public メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SalesListData() {
            // Sharing Clear keeps construction and reset in step, so a field added to the class
            // needs a line here and in DeepCopy, or copies will not carry its value.
            Clear();
        }
        /// <summary>
        /// 初期化
        /// </summary>
        public void Clear() {
            ClaimNo = string.Empty;
            DeliveryNo = 0;
            MoreNum = 0;
            EstimatedNum = string.Empty;
            Customers = string.Empty;
            CustomersCode = string.Empty;
            ModelName = string.Empty;
            SalesDate = string.Empty;
            InputState = string.Empty;
            Invoice = string.Empty;
            Quantity = 0;
            Unit = string.Empty;
            Remarks = string.Empty;
            MoreContent = string.Empty;
            UnitPrice = 0;
            UnitPriceForTax = 0;
            Sales = 0;
            SlipNum = 0;
            BillingName = string.Empty;
            BillingNameCode = string.Empty;
            RecoveryType = string.Empty;
            // PaymentDate is a non-nullable DateTime with no empty value, so a cleared row carries
            // the moment Clear ran, and two rows cleared at different times differ here.
            PaymentDate = DateTime.Now;
            SalesName = string.Empty;
            ValidFlag = string.Empty;
            Fraction = 0;
            // Unlike UnitPrice, which resets to 0, the dollar price resets to null, so a cleared
            // row can be told apart from one holding a zero dollar price.
            UnitPriceDol = null;
            isDelete = false;
            BillingCode = string.Empty;
        }
        /// <summary>
        /// ディープコピー
        /// </summary>
        public SalesListData DeepCopy() {
            // The new instance has already run Clear, including its own DateTime.Now, but every
            // field is overwritten below, so nothing from that reset survives.
            SalesListData data = new SalesListData();
            // Each field is a value type or an immutable string, so field-by-field assignment
            // yields a fully independent object, and the order of these assignments does not
            // matter.
            data.ClaimNo = this.ClaimNo;
            data.DeliveryNo = this.DeliveryNo;
            data.MoreNum = this.MoreNum;
            data.EstimatedNum = this.EstimatedNum;
            data.Customers = this.Customers;
            data.ModelName = this.ModelName;
            data.SalesDate = this.SalesDate;
            data.InputState = this.InputState;
            data.Invoice = this.Invoice;
            data.Quantity = this.Quantity;
            data.Unit = this.Unit;
            data.Remarks = this.Remarks;
            data.MoreContent = this.MoreContent;
            data.UnitPrice = this.UnitPrice;
            data.UnitPriceForTax = this.UnitPriceForTax;
            data.Sales = this.Sales;
            data.CustomersCode = this.CustomersCode;
            data.SlipNum = this.SlipNum;
            data.BillingName = this.BillingName;
            data.BillingNameCode = this.BillingNameCode;
            data.RecoveryType = this.RecoveryType;
            data.PaymentDate = this.PaymentDate;
            data.SalesName = this.SalesName;
            data.ValidFlag = this.ValidFlag;
            data.Fraction = this.Fraction;
            data.UnitPriceDol = this.UnitPriceDol;
            data.isDelete = this.isDelete;
            data.BillingCode = this.BillingCode;

            return data;
        }

        #endregion
    }
}
