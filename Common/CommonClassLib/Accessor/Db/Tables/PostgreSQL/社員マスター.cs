/*
 * Wraps the caller's PostgreSQLAccessor for 社員マスター, using that accessor's connection.
 */
namespace CommonClassLib.Accessor.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 社員マスターのアクセサ（呼び出し元の接続上で動く）
    /// </summary>
    public class 社員マスターTableAccessor
    {
        private readonly PostgreSQLAccessor db;

        public 社員マスターTableAccessor(PostgreSQLAccessor db)
        {
            this.db = db;
        }
    }
}
