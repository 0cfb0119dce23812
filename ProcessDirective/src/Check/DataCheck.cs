//*****************************************************************************
//* データ検査クラス定義
//*
//* ------------------------------
//*	特       記：
//* ------------------------------
//* ＡＰＩ説明書：
//*
//*	機能概要　：
//*	　機能１　：プログラムが使用する特別文字&~"'>	    
//*	　機能２　：
//*****************************************************************************
using System;

namespace ProcessDirective.Check
{
    /// <summary>
    /// Holds a static test for whether a string contains any character from a fixed reserved set.
    /// </summary>
    public class DataCheck
    {
        /// <summary>
        /// プログラムが利用する特殊文字チェック
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool IsProgramCheck(string target)
        {
            try
            {
                bool check = false;

                // Returns true as soon as any one of the twelve characters & ~ " ' > < / : * ? \ |
                // appears anywhere in target. For example, "A-01" gives false and "A/01" gives
                // true. An empty string gives false, and a null target throws from the first
                // IndexOf call, which the catch rethrows.
                if (target.IndexOf("&") != -1 || target.IndexOf("~") != -1
                    || target.IndexOf("\"") != -1 || target.IndexOf("'") != -1
                    || target.IndexOf(">") != -1 || target.IndexOf("<") != -1
                    || target.IndexOf("/") != -1 || target.IndexOf(":") != -1
                    || target.IndexOf("*") != -1 || target.IndexOf("?") != -1
                    || target.IndexOf(@"\") != -1 || target.IndexOf("|") != -1)
                {
                    check = true;
                }
                else
                {
                    check = false;
                }
                return check;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
