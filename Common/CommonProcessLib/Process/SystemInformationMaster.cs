/*
 * Reads the single システム情報マスター row and returns an empty object when the table has none, so callers
 * never get null.
 */
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// システム情報マスターの読み込み
    /// </summary>
    public static partial class SystemInformationMaster
    {
        /// <summary>
        /// システム情報（行が無ければ空の情報）
        /// </summary>
        public static システム情報マスターTableDataSetType GetData()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // LIMIT 1 has no ORDER BY, so if the table holds several rows, PostgreSQL decides
                // which one comes back.
                var rows = db.Query<システム情報マスターTableDataSetType>("SELECT * FROM システム情報マスター LIMIT 1");
                return rows.Count == 0 ? new システム情報マスターTableDataSetType() : rows[0];
            }
        }
    }
}
