/*
 * Holds one 顧客担当者マスター row and returns it unchanged.
 */
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Types
{
    /// <summary>
    /// 得意先の担当者の情報
    /// </summary>
    public class ClientPersonInChargeData
    {
        private readonly 顧客担当者マスターTableDataSetType person;

        public ClientPersonInChargeData(顧客担当者マスターTableDataSetType person)
        {
            // Kept as given, so a null row passed here comes back from Get顧客担当者.
            this.person = person;
        }

        /// <summary>
        /// 顧客担当者マスターの行（無ければ null）
        /// </summary>
        public 顧客担当者マスターTableDataSetType Get顧客担当者()
        {
            return person;
        }
    }
}
