/*
 * Holds one saved search pattern for the sales list table. Every field is either a nullable int or
 * a string, so null can stand for a condition that is not set. The constructor calls Clear, which
 * sets every field to null.
 */
using System;

namespace SalesList
{
	public class SalesListTableSearchPattern
	{
        #region フィールド定義
        public Nullable<int> パターンid;
        public string パターン名称;
        public Nullable<int> 納品書no;
        public string 見積番号;
        public Nullable<int> 請求先;
        /// <summary>
        /// Each of the three date ranges (納品書発行日, 請求予定日, 入金予定日) is stored as separate nullable
        /// parts for each end: a 加減値, a month and a day. A range end therefore has no single
        /// DateTime, and any of its parts can be null on its own.
        /// </summary>
        public Nullable<int> 納品書発行日開始加減値;
		public Nullable<int> 納品書発行日開始月;
        public Nullable<int> 納品書発行日開始日;
        public Nullable<int> 納品書発行日終了加減値;
		public Nullable<int> 納品書発行日終了月;
        public Nullable<int> 納品書発行日終了日;
        public Nullable<int> 請求予定日開始加減値;
		public Nullable<int> 請求予定日開始月;
        public Nullable<int> 請求予定日開始日;
        public Nullable<int> 請求予定日終了加減値;
		public Nullable<int> 請求予定日終了月;
        public Nullable<int> 請求予定日終了日;
        public Nullable<int> 入金予定日開始加減値;
		public Nullable<int> 入金予定日開始月;
        public Nullable<int> 入金予定日開始日;
        public Nullable<int> 入金予定日終了加減値;
		public Nullable<int> 入金予定日終了月;
        public Nullable<int> 入金予定日終了日;
        public string 指示書番号;
        public Nullable<int> 請求書番号;
        public string 納品書発行状態;
        public string 請求書発行;
        public string 削除済みを含める;
        public string 専用伝票;  
        public string 通貨;    
        #endregion
        #region コンストラクタ
        /// <summary>
        /// 商品一覧テーブル検索パターンクラスのコンストラクタ
        /// </summary>
        public SalesListTableSearchPattern()
        {
            this.Clear();
        }
        #endregion
        #region メソッド

        #region データ削除メソッド
        /// <summary>
        /// Even the string fields are set to null here rather than string.Empty, unlike the other
        /// data classes. Code reading a cleared pattern must therefore handle null strings as well
        /// as null numbers.
        /// </summary>
        public void Clear()
        {
            this.パターンid = null;
            this.パターン名称 = null;
            this.納品書no = null;
            this.見積番号 = null;
            this.請求先 = null;
            this.納品書発行日開始加減値 = null;
			this.納品書発行日開始月 = null;
			this.納品書発行日開始日 = null;
			this.納品書発行日終了加減値 = null;
			this.納品書発行日終了月 = null;
			this.納品書発行日終了日 = null;
			this.請求予定日開始加減値 = null;
			this.請求予定日開始月 = null;
			this.請求予定日開始日 = null;
			this.請求予定日終了加減値 = null;
			this.請求予定日終了月 = null;
			this.請求予定日終了日 = null;
			this.入金予定日開始加減値 = null;
			this.入金予定日開始月 = null;
			this.入金予定日開始日 = null;
			this.入金予定日終了加減値 = null;
			this.入金予定日終了月 = null;
			this.入金予定日終了日 = null;
			this.指示書番号 = null;
			this.請求書番号 = null;
			this.納品書発行状態 = null;
			this.請求書発行 = null;
			this.削除済みを含める = null;
			this.専用伝票 = null;
			this.通貨 = null;
        }

		#endregion
		#endregion
	}
}
