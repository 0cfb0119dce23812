/*
 * Holds one detail line of a sales record as public fields. The constructor calls Clear, so a new
 * instance starts with a null id, zero numbers and empty strings.
 */
using System;

namespace SalesInput
{
	public class SalesDetailsMaster
	{
        #region フィールド定義
        /// <summary>
        /// This field is nullable, so null can mark a detail with no id yet. Clear sets it to null
        /// while every other number goes to 0.
        /// </summary>
        public Nullable<int> 売上詳細id;
        public int 売上id;
        public int 工程no;
        public string 工程;
        public int 工程詳細no;
        public string 工程詳細;
        public int 数量;
        public double アットマーク;
        public int マイナス調整金額;
        public int プラス調整金額;
        public string 備考;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// 伝票別売上詳細マスター件クラスのコンストラクタ
        /// </summary>
        public SalesDetailsMaster()
        {
            this.Clear();
        }
        #endregion
        #region メソッド

        #region データ削除メソッド
        public void Clear()
        {
            this.売上詳細id = null;
            this.売上id = 0;
            this.工程no = 0;
            this.工程 = string.Empty;
            this.工程詳細no = 0;
            this.工程詳細 = string.Empty;
            this.数量 = 0;
            this.アットマーク = 0;
            this.マイナス調整金額 = 0;
            this.プラス調整金額 = 0;
            this.備考 = string.Empty;
        }
        #endregion
        #endregion
    }
}
