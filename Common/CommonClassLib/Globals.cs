/*
 * Provides static slots, set by startup code, for the loaded settings and the shared accessor;
 * both stay null until assigned.
 */
using CommonClassLib.Initialize;

namespace CommonClassLib
{
    /// <summary>
    /// プログラム全体で共有する初期化情報とアクセサ
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// 実行ファイルと同じフォルダに置く初期設定ファイル名
        /// </summary>
        public const string InitFileName = "Initialize.ini";

        public static InitializingInfo InitParam { get; set; }

        public static Accessor.Accessor Accessor { get; set; }
    }
}
