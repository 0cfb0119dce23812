/*
 * Wraps one 社員マスター row for read access.
 */
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Types
{
    /// <summary>
    /// 社員の情報
    /// </summary>
    public class StaffData
    {
        private readonly 社員マスターTableDataSetType staff;

        public StaffData(社員マスターTableDataSetType staff)
        {
            // The row is kept by reference, so later changes to it show through both getters.
            this.staff = staff;
        }

        public 社員マスターTableDataSetType Get社員()
        {
            return staff;
        }

        /// <summary>
        /// 権限コードなどの社員情報
        /// </summary>
        public 社員マスターTableDataSetType Get社員情報()
        {
            // Returns the same object as Get社員.
            return staff;
        }
    }
}
