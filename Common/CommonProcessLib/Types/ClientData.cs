/*
 * Holds one 顧客マスター row and hands it back unchanged.
 */
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Types
{
    /// <summary>
    /// 得意先の情報
    /// </summary>
    public class ClientData
    {
        private readonly 顧客マスターTableDataSetType client;

        public ClientData(顧客マスターTableDataSetType client)
        {
            // Stored without a null check, so Get顧客 returns whatever was passed, null included.
            this.client = client;
        }

        /// <summary>
        /// 顧客マスターの行（無ければ null）
        /// </summary>
        public 顧客マスターTableDataSetType Get顧客()
        {
            return client;
        }
    }
}
