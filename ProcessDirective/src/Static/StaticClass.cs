namespace ProcessDirective.Static
{
    /// <summary>
    /// 共通静的クラス
    /// </summary>
    class StaticClass
    {
        /// <summary>
        /// メイン画面グリッド名称情報
        /// </summary>
        public const int IDX_DATANAME = 3;
    }
}
