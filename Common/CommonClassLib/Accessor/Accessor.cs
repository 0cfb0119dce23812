/*
 * Groups the program's accessors; building it from the loaded settings creates the database
 * accessor without opening any connection yet.
 */
using CommonClassLib.Accessor.Db;
using CommonClassLib.Initialize;

namespace CommonClassLib.Accessor
{
    /// <summary>
    /// 各種アクセサをまとめたもの
    /// </summary>
    public class Accessor
    {
        public DbAccessor Db { get; private set; }

        public Accessor(InitializingInfo info)
        {
            Db = new DbAccessor(info);
        }
    }
}
