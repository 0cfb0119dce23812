/*
 * Holds one employee master row; 退社日 is nullable, so a missing date reads as null.
 */
using System;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 社員マスターの1行
    /// </summary>
    public class 社員マスターTableDataSetType
    {
        public int 社員ID { get; set; }
        public string 氏名 { get; set; }
        public string 権限コード { get; set; }
        public DateTime? 退社日 { get; set; }

        public 社員マスターTableDataSetType() { }

        /// <summary>
        /// All parameters are optional, yet a call with no arguments binds to the empty
        /// constructor; a call with just 5 sets 社員ID to 5 and leaves the rest null.
        /// </summary>
        public 社員マスターTableDataSetType(int 社員ID = 0, string 氏名 = null, string 権限コード = null, DateTime? 退社日 = null)
        {
            this.社員ID = 社員ID;
            this.氏名 = 氏名;
            this.権限コード = 権限コード;
            this.退社日 = 退社日;
        }
    }
}
