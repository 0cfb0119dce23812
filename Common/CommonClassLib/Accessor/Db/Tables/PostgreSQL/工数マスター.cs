/*
 * Deletes and inserts 工数マスター rows by 工数id on the caller's PostgreSQLAccessor, so both share its
 * current transaction.
 */
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonClassLib.Accessor.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 工数マスターのアクセサ（呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public class 工数マスターTableAccessor
    {
        private readonly PostgreSQLAccessor db;

        public 工数マスターTableAccessor(PostgreSQLAccessor db)
        {
            this.db = db;
        }

        public int DeleteByKey(int 工数ID)
        {
            return db.Execute("DELETE FROM 工数マスター WHERE 工数id = @p0", 工数ID);
        }

        public int Insert(工数マスターTableDataSetType data)
        {
            // Values are positional: the fifth argument fills @p4, the 入力日 column.
            return db.Execute("INSERT INTO 工数マスター (工数id, 社員id, 日付, 入力社員id, 入力日) VALUES (@p0, @p1, @p2, @p3, @p4)",
                data.工数ID, data.社員ID, data.日付, data.入力社員ID, data.入力日);
        }
    }
}
