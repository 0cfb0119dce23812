using System;
using System.Collections.Generic;

namespace SalesInput
{
    /// <summary>
    /// 伝票インプット情報
    /// </summary>
    public class InstructionsNumberData
    {
        /// <summary>
        /// 顧客ID
        /// </summary>
        public string CustomerID;

        /// <summary>
        /// 請求先
        /// </summary>
        public string BillingID;

        /// <summary>
        /// 発行日
        /// </summary>
        public DateTime? DocumentDate;

        /// <summary>
        /// 請求日
        /// </summary>
        public DateTime? BillingDate;

        /// <summary>
        /// 入金日
        /// </summary>
        public DateTime? DatePayment;
     
        /// <summary>
        /// 課税方式
        /// </summary>
        public string TaxationMethod;

        /// <summary>
        /// 課税区分
        /// </summary>
        public string TaxCategory;

        /// <summary>
        /// 担当者
        /// </summary>
        public string SalesRepresentative;

        /// <summary>
        /// 値引
        /// </summary>
        public string Discount;

        /// <summary>
        /// 摘要欄補足
        /// </summary>
        public string Memo;

        /// <summary>
        /// 直接指示伝票NO
        /// </summary>
        public string InstructionsNumber;

        public List<SalesInputData> salesListDatas;


        /// <summary>
        /// インスタンスの初期化
        /// </summary>
        public InstructionsNumberData()
        { 
            // After Clear every string is empty, every date is null and salesListDatas is a new
            // empty list, so the list is never null after construction.
            Clear();
        }

        /// <summary>
        /// インスタンスのプロパティを初期化
        /// </summary>
        public void Clear()
        {
            CustomerID = string.Empty;
            BillingID = string.Empty;
            DocumentDate = null;
            BillingDate = null;
            DatePayment = null;
            TaxationMethod = string.Empty;
            TaxCategory = string.Empty;
            SalesRepresentative = string.Empty;
            // Discount, TaxationMethod and TaxCategory are strings here, while SalesListDatas
            // holds them as int, so they must be parsed before they are used in any total.
            Discount = string.Empty;
            Memo = string.Empty;
            InstructionsNumber = string.Empty;
            salesListDatas = new List<SalesInputData>();
        }
    }
}
