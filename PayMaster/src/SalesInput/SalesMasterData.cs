/*
 * Holds one sales record and its list of SalesDetailsMaster lines. Clear zeroes the ids and
 * numbers, sets both flags to false, empties the strings and sets 入力日 to the current time.
 */
using System;
using System.Collections.Generic;

namespace SalesInput
{
	public class SalesMasterData
	{
		public int 売上id;
		public int 業務id;
		public int 業務詳細id;
		public int 入力社員id;
		public DateTime 入力日;
		public string その他;
		public int 作成者id;
		public int 確認者id;
		public bool 伝票;
		public bool 入金;
		public int 伝票番号;
		public string 指示書no;

		public List<SalesDetailsMaster> salesDetailsMaster;

		public SalesMasterData()
		{
			this.Clear();
		}

		public void Clear()
		{
			this.売上id = 0;
			this.業務id = 0;
			this.業務詳細id = 0;
			this.入力社員id = 0;
			this.入力日 = DateTime.Now;
			this.その他 = string.Empty;
			this.作成者id = 0;
			this.確認者id = 0;
			this.伝票 = false;
			this.入金 = false;
			this.伝票番号 = 0;
			this.指示書no = string.Empty;
			// A new list is assigned rather than the old one emptied, so any reference to the
			// previous list keeps its items.
			this.salesDetailsMaster = new List<SalesDetailsMaster>();
		}
	}
}
