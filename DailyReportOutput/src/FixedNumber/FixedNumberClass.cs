/*
 * Path constants for the template and the temp copy folder, both appended to the current
 * directory.
 */
namespace DailyReportOutput.FixedNumber
{
    /// <summary>
    /// 定数定義
    /// </summary>
    public class FixedNumberClass
    {
        public const string FILE_PATH = "\\template\\日報出力テンプレート.xls";

        /// <summary>
        /// Placeholders are start year, month and day, end year, month and day, then the user.
        /// </summary>
        public const string FILE_NAME_TEMPLATE = "【日報】{0}{1}{2}-{3}{4}{5}({6}).xls";

        public const string FILE_PATH_TEMP = "\\temp\\";
    }
}
