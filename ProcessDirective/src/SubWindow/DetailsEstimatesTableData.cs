namespace ProcessDirective.SubWindow
{
	/// <summary>
	/// 見積情報テーブルのデータクラス
	/// </summary>
	public class DetailsEstimatesTableData
	{
		#region フィールド
		/// <summary>
		/// 見積番号
		/// </summary>
		public string 見積番号 = string.Empty;
		/// <summary>
		/// グループ番号(詳細ヘッド番号)
		/// </summary>
		public int? グループ番号 = null;
		/// <summary>
		/// シーケンス番号(1,2,3・・・)
		/// </summary>
		public int? シーケンス番号 = null;
		/// <summary>
		/// 品名
		/// </summary>
		public string 品名 = string.Empty;
		/// <summary>
		/// 詳細
		/// </summary>
		public int? 詳細 = null;
		/// <summary>
		/// 数量
		/// </summary>
		public int? 数量 = null;
		/// <summary>
		/// 単位
		/// </summary>
		public int? 単位 = null;
		/// <summary>
		/// 単価
		/// </summary>
		public int? 単価 = null;
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DetailsEstimatesTableData()
		{
			this.Clear();
		}

		/// <summary>
		/// 見積情報テーブルを初期化する
		/// </summary>
		public void Clear()
		{
			this.見積番号 = string.Empty;
			this.グループ番号 = null;
			this.シーケンス番号 = null;
			this.品名 = string.Empty;
			this.詳細 = null;
			this.数量 = null;
			this.単位 = null;
			this.単価 = null;
		}

		/// <summary>
		/// 見積情報テーブルから金額を算出する。
		/// </summary>
		/// <returns></returns>
		public int getTotalAmount()
		{
			int totalPrice = 0;

			// Either value missing gives 0 rather than an exception. The product is unchecked int
			// arithmetic, so in a default build a large 数量 × 単価 wraps instead of throwing.
			// Example: 数量 4 and 単価 250 give 1000.
			if(数量.HasValue && 単価.HasValue)
			{
				totalPrice = 数量.Value * 単価.Value;
			}
			else
			{
				//乗算不可
				totalPrice = 0;
			}

			return totalPrice;
		}
	}
}
