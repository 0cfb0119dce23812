/*
 * Passes an update statement to UpdateData with no parameter values, so it follows the same
 * connection and transaction rule.
 */
namespace CommonProcessLib.DirectDbAccess.process
{
    public partial class DbAccesser
    {
        /// <summary>
        /// 更新系の SQL をそのまま実行する（作業指示書の登録で、呼び出し元のトランザクション上）
        /// </summary>
        public int UpdateData2(string sql)
        {
            return UpdateData(sql);
        }
    }
}
