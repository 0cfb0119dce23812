/*
 * Holds one billing-destination record as public fields: customer and billing numbers, names,
 * address and contact strings, and codes for sales rep, rounding, honorific, taxation and
 * collection schedule. The constructor calls Clear, and Clear resets every field to an unset
 * value: null for nullable ints, an empty string for strings, and -1 for plain ints.
 */
using System;

namespace MasutaMentenansu.MasterCustomerReg
{
    /// <summary>
    /// 請求先登録テーブル
    /// </summary>
    public class InvoiceData
    {
        /// <summary>
        /// Nullable so that a record not yet tied to a customer can be told apart from a real ID.
        /// </summary>
        public int? CustomerID;//顧客ID
        public Nullable<int> NOBilling;//請求先№
        public string BillingName;//請求先名
        public string BillingName_Kana;//名前ふりがな//001
        public string PostalCode;//郵便番号
        public string Address1;//住所（１行目）
        public string Address2;//住所（２行目）
        public string Department;//所属部署//001
        public string PersonName;//担当者名//001
        public string PhoneNumber;//電話番号    
        public string FAXNumber;//FAX番号
        public string EmailAddress;//メールアドレス
        /// <summary>
        /// A plain int cannot be null, so Clear uses -1 to mean that nothing has been chosen.
        /// </summary>
        public int SalesRepresentative;//営業担当者№
        public Nullable<int> TaxRate;//税率確定日
        public int Rounding;//端数処理
        public int Title;//敬称区分
        public string CutoffDate1;//締日１
        public string CutoffDate2;//締日２
        public int TaxationMethod;//課税方式
        public string Recovery;//売掛金残高回収案内表示
        public int Months;//回収予定日（月）
        public int Days;//回収予定日（日）
        public string OnlySlip;//請求1件のみﾃﾞｰﾀ印字
        public string Remarks;//備考


        //---------------------------------
        //コンストラクタ
        //---------------------------------
        public InvoiceData()
        {
            // A new instance starts in exactly the state Clear leaves, so the defaults live in one
            // place.
            Clear();
        }

        //---------------------------------
        //初期化メソッド
        //呼出し元:コンストラクタ、インスタンス生成時
        //---------------------------------
        public void Clear()
        {
            CustomerID = null;
            NOBilling = null;
            BillingName = string.Empty;
            BillingName_Kana = string.Empty;
            PostalCode = string.Empty;
            Address1 = string.Empty;
            Address2 = string.Empty;
            PhoneNumber = string.Empty;
            FAXNumber = string.Empty;
            EmailAddress = string.Empty;
            // Code that checks whether these int fields are set should compare against -1, not 0.
            SalesRepresentative = -1;
            TaxRate = null;
            Rounding = -1;
            Title = -1;
            CutoffDate1 = string.Empty;
            CutoffDate2 = string.Empty;
            TaxationMethod = -1;
            Recovery = string.Empty;
            Months = -1;
            Days = -1;
            OnlySlip = string.Empty;
            Remarks = string.Empty;
            // A field added to the class needs its own line here, or Clear will leave its old
            // value in place.
            Department = string.Empty;//001
            PersonName = string.Empty;//001
        }
    }
}
