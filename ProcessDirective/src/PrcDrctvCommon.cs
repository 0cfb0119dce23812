/*
 * Gives date helpers for shared use by screens. One formats a DateTime as a zero-padded
 * year/month/day string, and the other validates a typed date string and shows an error box when
 * it is invalid.
 */
using System;
using System.Windows.Forms;


namespace ProcessDirective
{
    /// <summary>
    /// 見積参照および見積管理共通クラス
    /// </summary>
    public class PrcDrctvCommon
    {

		/// <summary>
		/// Pads the year to four digits and the month and day to two, so month 3 becomes 03.
		/// </summary>
		public const string DATETIME_FORMAT = "{0:D4}/{1:D2}/{2:D2}";

		/// <summary>
		/// Date型(時間部分なし) → 文字列を返す
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public string getWithoutTimeDate(DateTime date)
		{
			string retStr = "";
			retStr = string.Format(DATETIME_FORMAT,
									date.Year,
									date.Month,
									date.Day);
			return retStr;
		}
        /// <summary>
        /// 年月日のチェック
        /// </summary>
        /// <param name="validatingDate">年月日</param>
        /// <returns></returns>
        public bool checkDateTime(string validatingDate)
        {
            try
            {
                // This exact blank pattern counts as valid, so an untouched empty entry is
                // accepted.
                if (validatingDate.Equals("    /  /"))
                {
                    return true;
                }

                string zeroFilledDate = validatingDate.Replace(" ", "0") + " 00:00:00";
                DateTime dt;

                bool result = DateTime.TryParse(zeroFilledDate, out dt);

                // Spaces are replaced with zeros only to test parsing. Any space in the original
                // input still fails, so a partly typed entry is rejected even when its zero-filled
                // form parses.
                if (result == false || validatingDate.IndexOf(" ") != -1)
                {
                    string _mes = string.Format("正常な日時ではありません。\n\r正しい日時を入れてください");
                    MessageBox.Show(_mes, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
