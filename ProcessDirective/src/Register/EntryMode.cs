namespace ProcessDirective.Register
{
    /// <summary>
    ///     登録モードのフラグを保持するクラス
    /// </summary>
    public class EntryMode
    {
        /// <summary>
        ///     登録モードフラグ
        /// </summary>
        private static bool mode;

        /// <summary>
        ///     登録モードフラグを取得
        /// </summary>
        /// <returns></returns>
        public static bool getMode()
        {
            // The value is static, so it is shared by every form in the process until setMode
            // changes it; it starts as false.
            return mode;
        }

        /// <summary>
        ///     登録モードフラグをセット
        /// </summary>
        /// <param name="data"></param>
        public static void setMode(bool data)
        {
            mode = data;
        }
    }
}
