namespace WrkPln.Types
{
    /// <summary>
    /// 作業計画画面遷移時の引数設定クラス
    /// </summary>
    internal class WrkPlnBuffer
    {
        /// <summary>
        /// 社員ID
        /// </summary>
        internal int stfid;

        /// <summary>
        /// 連番
        /// </summary>
        internal int seq;
    }
}
