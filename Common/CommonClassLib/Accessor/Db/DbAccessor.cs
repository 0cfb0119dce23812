/*
 * Holds the PostgreSQL accessor built from the settings' connection string; the connection opens
 * only when Connect is called on that accessor.
 */
using CommonClassLib.Initialize;

namespace CommonClassLib.Accessor.Db
{
    /// <summary>
    /// データベースのアクセサ
    /// </summary>
    public class DbAccessor
    {
        public PostgreSQLAccessor PostgreSQL { get; private set; }

        public DbAccessor(InitializingInfo info)
        {
            PostgreSQL = new PostgreSQLAccessor(info.ConnectionString);
        }
    }
}
