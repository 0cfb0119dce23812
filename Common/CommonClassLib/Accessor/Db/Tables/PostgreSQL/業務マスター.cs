/*
 * Deletes and inserts 業務マスター rows on the caller's PostgreSQLAccessor; the search methods in the
 * other part of this partial class use the same db field.
 */
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonClassLib.Accessor.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 業務マスターのアクセサ（呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public partial class 業務マスターTableAccessor
    {
        private readonly PostgreSQLAccessor db;

        public 業務マスターTableAccessor(PostgreSQLAccessor db)
        {
            this.db = db;
        }

        /// <summary>
        /// 業務IDの行を消す（消した行数）
        /// </summary>
        public int DeleteByKey(int 業務ID)
        {
            return db.Execute("DELETE FROM 業務マスター WHERE 業務id = @p0", 業務ID);
        }

        /// <summary>
        /// 行を追加する（追加した行数）
        /// </summary>
        public int Insert(業務マスターTableDataSetType data)
        {
            // TableRow inserts only the non-null properties, so any left null fall back to column
            // defaults; property names must equal column names.
            return TableRow.Insert(db, "業務マスター", data);
        }
    }
}
