using System;
using System.Collections.Generic;

namespace ProcessDirective.SubWindow
{
	/// <summary>
	/// 見積管理テーブルのデータクラス
	/// </summary>
	public class ManagementEstimatesTableData
	{
		/// <summary>
		/// Detail rows summed by getTotalAmount. Clear replaces this list with a new one, so a
		/// reference taken earlier keeps the old rows.
		/// </summary>
		public List<DetailsEstimatesTableData> _detailsEstimatesTableDatas = null;
		#region フィールド
		/// <summary>
		/// 見積番号
		/// </summary>
		public string 見積番号 = string.Empty;
		/// <summary>
		/// 発行年月
		/// </summary>
		public string 発行年月 = string.Empty;
		/// <summary>
		/// 発行連番
		/// </summary>
		public int?   発行連番 = null;
		/// <summary>
		/// 顧客ID
		/// </summary>
		public int?   顧客ID = null;
		/// <summary>
		/// 請求先No
		/// </summary>
		public int?   請求先No = null;
		/// <summary>
		/// 見積内容
		/// </summary>
		public string 見積内容 = string.Empty;
		/// <summary>
		/// 受渡場所
		/// </summary>
		public int?   受渡場所 = null;
		/// <summary>
		/// 支払い条件
		/// </summary>
		public int?   支払い条件 = null;
		/// <summary>
		/// 営業担当者
		/// </summary>
		public int?   営業担当者 = null;
		/// <summary>
		/// 有効期限日数
		/// </summary>
		public int?   有効期限日数 = null;
		/// <summary>
		/// 有効期限
		/// </summary>
		public DateTime? 有効期限 = null;
		/// <summary>
		/// 備考
		/// </summary>
		public string 備考 = string.Empty;
		/// <summary>
		/// 入力者
		/// </summary>
		public int?   入力者 = null;
		/// <summary>
		/// 見積発行日
		/// </summary>
		public DateTime? 見積発行日 = null;
		/// <summary>
		/// 更新日時
		/// </summary>
		public DateTime? 更新日時 = null;
		/// <summary>
		/// 状態フラグ
		/// </summary>
		public string 状態フラグ = string.Empty;
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ManagementEstimatesTableData()
		{
			// Clear runs here so the detail list is non-null from construction on.
			this.Clear();
		}

		/// <summary>
		/// 見積管理テーブルを初期化する
		/// </summary>
		public void Clear()
		{
			this._detailsEstimatesTableDatas = new List<DetailsEstimatesTableData>();
			this.見積番号 = string.Empty;
			this.発行年月 = string.Empty;
			this.発行連番 = null;
			this.顧客ID = null;
			this.請求先No = null;
			this.見積内容 = string.Empty;
			this.受渡場所 = null;
			this.支払い条件 = null;
			this.営業担当者 = null;
			this.有効期限日数 = null;
			this.有効期限 = null;
			this.備考 = string.Empty;
			this.入力者 = null;
			this.見積発行日 = null;
			this.更新日時 = null;
			this.状態フラグ = string.Empty;
		}
		/// <summary>
		/// 見積情報テーブルから見積金額の合計を返す。
		/// </summary>
		/// <returns></returns>
		public int getTotalAmount()
		{
			// Sum of each detail's amount. An empty list gives 0, and a detail missing 数量 or 単価
			// adds 0. Example: details of 3 × 100 and 2 × 50 give 400.
			int totalAmount = 0;

			foreach (DetailsEstimatesTableData retData in this._detailsEstimatesTableDatas)
			{
				totalAmount += retData.getTotalAmount();
			}

			return totalAmount;
		}
	}
}
