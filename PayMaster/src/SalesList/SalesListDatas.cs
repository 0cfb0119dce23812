/*
 * Groups the rows of one slip with its header values (slip number, dates, customer, discount, tax
 * settings, currency) and computes totals over those rows. Most totals skip rows whose ValidFlag
 * is "0" and pass each row's quantity times price through getFraction with the row's Fraction
 * setting, then subtract Discount once at the end. Others sum every row unrounded. Overseas
 * currency uses UnitPriceDol when a row has one. getTotalAmountForNewSlipNum stores its result in
 * TotalAmountForNewSlipNum instead of returning it, so it must run before that field is read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SalesInput;

namespace SalesList
{
    public class SalesListDatas
    {
        /// <summary>
        /// Clear replaces this list with a new one, so any reference taken earlier keeps the old
        /// rows.
        /// </summary>
        public List<SalesListData> data;
        //伝票番号
        public int SlipNum;

        //納品日
        public DateTime? DeliveryDate;

        //請求日
        public DateTime? BillingDate;

        //顧客
        public string CustomerID;

        //インスタンスがリストに存在するか判断
        public bool isCheck;

        //値引
        public int Discount;

        //所得税区分
        public int TaxCategory;

        //計算方式
        public int TaxationMethod;

        //消費税テーブルインスタンス(マスタ管理　→　消費税変更でセットする)
        public SalesInput.ConsumptionTaxTableData _consumptionTaxTableData;

        /// <summary>
        /// 別伝票用請求No情報に表示する合計金額
        /// </summary>
        public double TotalAmountForNewSlipNum;

        //通貨フラグ
        public int CurrencyFlag;

        //為替レート
        public double? ExchangeRate;

        public SalesListDatas()
        {
            // Clear runs in the constructor, so data and _consumptionTaxTableData are never null
            // on a new instance.
            Clear();
        }

        /// <summary>
        /// インスタンスの初期化
        /// </summary>
        public void Clear()
        {
            data = new List<SalesListData>();
            SlipNum = 0;
            CustomerID = string.Empty;
            isCheck = false;
            DeliveryDate = null;
            BillingDate = null;
            Discount = 0;
            TaxCategory = 0;
            TaxationMethod = 0;
            // A fresh tax instance is always assigned, which lets DeepCopy call deepCopy on it
            // without a null check.
            _consumptionTaxTableData = new SalesInput.ConsumptionTaxTableData();
            CurrencyFlag = 0;
            ExchangeRate = null;
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public SalesListDatas DeepCopy()
        {
            // Each row is added as its own DeepCopy into the new instance's list, so the two lists
            // are separate objects.
            SalesListDatas temp = new SalesListDatas();
            foreach (SalesListData data in this.data)
            {
                temp.data.Add(data.DeepCopy());
            }

            temp.SlipNum = this.SlipNum;

            temp.isCheck = this.isCheck;

            temp.DeliveryDate = this.DeliveryDate;
            temp.BillingDate = this.BillingDate;
            temp.CustomerID = this.CustomerID;
            temp.Discount = this.Discount;
            temp.TaxCategory = this.TaxCategory;
            temp.TaxationMethod = this.TaxationMethod;
            temp._consumptionTaxTableData = this._consumptionTaxTableData.deepCopy();
            temp.CurrencyFlag = this.CurrencyFlag;
            temp.ExchangeRate = this.ExchangeRate;
            return temp;
        }
        /// <summary>
        /// 合計(取消を除く)
        /// </summary>
        /// <returns></returns>
        public double getTotalUnitPrice()
        {
            double TotalUnitPrice = 0;

            foreach (SalesListData data in this.data)
            {
                // Rows with ValidFlag "0" are cancelled rows and are left out of the total.
                if (!data.ValidFlag.Equals("0"))
                {
                    // getFraction is applied to each row before adding, so rows are adjusted one
                    // by one, not as a sum.
                    TotalUnitPrice += CommonProcessLib.CommonConstantClass.getFraction((data.Quantity * data.UnitPrice),data.Fraction);
                }
            }
            // Discount is subtracted once after summing. Rows of 1000 and 500 with a discount of
            // 200 give 1300, and the result goes negative if the discount exceeds the sum.
            TotalUnitPrice -= Discount;//値引で合計金額を減算する
            return TotalUnitPrice;
        }
        /// <summary>
        /// 通貨が海外の場合の合計金額
        /// </summary>
        /// <returns></returns>
        public double getTotalUnitPriceDol()
        {
            double TotalUnitPrice = 0;
            foreach (SalesListData data in this.data)
            {
                if (!data.ValidFlag.Equals("0"))
                {
                    // Rows without an overseas price fall back to UnitPrice, so one total can mix
                    // both price columns.
                    if (!data.UnitPriceDol.HasValue)
                    {
                        TotalUnitPrice += CommonProcessLib.CommonConstantClass.getFraction((data.Quantity * data.UnitPrice), data.Fraction);
                    }
                    else 
                    {
                        TotalUnitPrice += CommonProcessLib.CommonConstantClass.getFraction((data.Quantity * (double)data.UnitPriceDol), data.Fraction);
                    }
                }
            }
            TotalUnitPrice -= Discount;//値引で合計金額を減算する
            return TotalUnitPrice;
        }
        /// <summary>
        /// 合計(取消を除く)
        /// </summary>
        /// <returns></returns>
        public double getTotalUnitPriceForTax()
        {
            double TotalUnitPrice = 0;
            foreach (SalesListData data in this.data)
            {
                //取消分を除く
                if (!data.ValidFlag.Equals("0"))
                {
                    // Same filtering and per-row adjustment as getTotalUnitPrice, but it uses
                    // UnitPriceForTax.
                    TotalUnitPrice += CommonProcessLib.CommonConstantClass.getFraction((data.Quantity * data.UnitPriceForTax),data.Fraction);
                }
            }
            TotalUnitPrice -= Discount;//値引で合計金額を減算する
            return TotalUnitPrice;
        }
        /// <summary>
        /// 全ての合計
        /// </summary>
        /// <returns></returns>
        public double getAllTotalUnitPriceForTax()
        {
            double TotalUnitPrice = 0;
            foreach (SalesListData data in this.data)
            {
                // Every row is counted, cancelled ones included, and getFraction is not applied.
                TotalUnitPrice += (data.Quantity * data.UnitPriceForTax);
            }
            TotalUnitPrice -= Discount;//値引で合計金額を減算する
            return TotalUnitPrice;
        }
        /// <summary>
        /// 一覧の1番最後の行を基に別伝票用に使う請求No情報に表示する合計金額を取得する
        /// </summary>
        public void getTotalAmountForNewSlipNum()
        {
            // The start value of -100 is below the -1 given to rows without a ClaimNo, so the
            // first row always opens a group.
            int ClaimNoForIndex = -100;
            double Amount = 0;
            int ClaimNoForInt;
            foreach (SalesListData data in this.data)
            {
                ClaimNoForInt = 0;
                if (!string.IsNullOrEmpty(data.ClaimNo))
                {
                    // int.Parse throws FormatException if ClaimNo is not a whole number.
                    ClaimNoForInt = int.Parse(data.ClaimNo);
                }
                else
                {
                    ClaimNoForInt = -1;
                }

                // A higher ClaimNo restarts the sum, an equal one adds to it, and a lower one is
                // ignored. For ClaimNo values 3, 5, empty and 5, the result is the sum of the two
                // rows with 5. Rows with an empty ClaimNo count only when no row has one, and
                // neither ValidFlag nor Discount is applied.
                if (ClaimNoForInt > ClaimNoForIndex)
                {
                    ClaimNoForIndex = ClaimNoForInt;

                    // CurrencyFlag 0 prices by UnitPrice; any other value uses UnitPriceDol when
                    // the row has one.
                    if (CurrencyFlag == 0)
                    {
                        Amount = CommonProcessLib.CommonConstantClass.getFraction((data.Quantity * data.UnitPrice),data.Fraction);
                    }
                    else 
                    {
                        if (!data.UnitPriceDol.HasValue)
                        {
                            Amount = CommonProcessLib.CommonConstantClass.getFraction((data.Quantity * data.UnitPrice),data.Fraction);
                        }
                        else 
                        {
                            Amount = CommonProcessLib.CommonConstantClass.getFraction((data.Quantity * (double)data.UnitPriceDol), data.Fraction);
                        }
                    }
                }
                else if (ClaimNoForInt == ClaimNoForIndex)
                {
                    if (CurrencyFlag == 0)
                    {
                        Amount += CommonProcessLib.CommonConstantClass.getFraction((data.Quantity * data.UnitPrice),data.Fraction);
                    }
                    else
                    {
                        if (!data.UnitPriceDol.HasValue)
                        {
                            Amount += CommonProcessLib.CommonConstantClass.getFraction((data.Quantity * data.UnitPrice),data.Fraction);
                        }
                        else
                        {
                            Amount += CommonProcessLib.CommonConstantClass.getFraction((data.Quantity * (double)data.UnitPriceDol),data.Fraction);
                        }
                    }
                }
            }
            // The result goes to a field rather than being returned.
            TotalAmountForNewSlipNum = Amount;
        }
        /// <summary>
        /// 請求Noでの「数量×単価」の合計
        /// </summary>
        /// <param name="ClaimNo"></param>
        /// <returns></returns>
        public double getTotalAmountForSlipNum(string ClaimNo)
        {
            double Amount = 0;
            foreach (SalesListData data in this.data)
            {   
                // This is an exact string match on ClaimNo. Cancelled rows are included and no
                // getFraction is applied. If no row matches, the result is minus Discount.
                if (data.ClaimNo.Equals(ClaimNo))
                {
                    Amount += data.Quantity * data.UnitPrice;
                }
            }
            Amount -= Discount;//値引で合計金額を減算する
            return Amount;
        }
        /// <summary>
        ///  全ての「数量×単価」の合計
        /// </summary>
        /// <returns></returns>
        public double getAllTotalAmount()
        {
            double Amount = 0;
            foreach (SalesListData data in this.data)
            {
                // Every row is counted, cancelled ones included, with no per-row adjustment.
                Amount += data.Quantity * data.UnitPrice;
            }
            Amount -= Discount;//値引で合計金額を減算する
            return Amount;
        }

        /// <summary>
        /// 取消を除く 「数量×単価」の合計
        /// </summary>
        /// <returns></returns>
        public double getTotalAmount()
        {
            double Amount = 0;
            foreach (SalesListData data in this.data)
            {
                // Cancelled rows are skipped, but unlike getTotalUnitPrice the products are summed
                // unadjusted.
                if (data.ValidFlag != "0")
                {
                    Amount += data.Quantity * data.UnitPrice;
                }
            }
            Amount -= Discount;
            return Amount;
        }

    }
}
