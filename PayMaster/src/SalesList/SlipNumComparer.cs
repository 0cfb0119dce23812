/*
 * Orders SalesListDatas by SlipNum ascending for use with List sorting, with null entries placed
 * before any instance.
 */
using System;
using System.Collections.Generic;

namespace SalesList
{
    /// <summary>
    /// 伝票KEYでのListのソートで使うクラス
    /// </summary>
    public class SlipNumComparer : System.Collections.Generic.IComparer<SalesListDatas>
    {
        public int Compare(SalesListDatas x, SalesListDatas y)
        {
            // Two nulls compare equal; a single null sorts first.
            if (x == null && y == null)
            {
                return 0;
            }
            else if (x == null)
            {
                return -1;
            }
            else if (y == null)
            {
                return 1;
            }
            else 
            {
                if (x == null)
                {
                    throw new ArgumentException("SalesListDatas型でなければなりません。", "x");
                }
                if (y == null)
                {
                    throw new ArgumentException("SalesListDatas型でなければなりません。", "y");
                }
                // The sign of the difference gives the order: SlipNum 3 against 7 returns -4, so x
                // comes first.
                return x.SlipNum - y.SlipNum;
            }
        }
    }
}
