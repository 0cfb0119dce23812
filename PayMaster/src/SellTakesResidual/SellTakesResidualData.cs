/*
 * Holds one billing party's billed and paid amounts with their dates, and works out the
 * outstanding receivable.
 */
using System;

namespace SellTakesResidual
{
    public class SellTakesResidualData
    {
        public int 請求先no;
        public string 請求先名;
        public DateTime? 請求日;
        public DateTime? 入金日;
        public decimal 請求金額;
        public decimal 入金金額;

        // 売掛残を計算して返す。
        public decimal get売掛残()
        {
            // Each amount is floored before subtracting: 10000.7 billed and 3000.2 paid give 10000
            // - 3000 = 7000. Math.Floor rounds negative values toward minus infinity.
            return Math.Floor(請求金額) - Math.Floor(入金金額);
        }

        public SellTakesResidualData()
        {
            Clear();

        }
        /// <summary>
        /// インスタンスの初期化
        /// </summary>
        public void Clear()
        {
            請求先no = 0;
            請求先名 = string.Empty;
            請求日 = null;
            入金日 = null;
            請求金額 = 0.0M;
            入金金額 = 0.0M;
        }


    }
}
