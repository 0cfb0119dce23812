/*
 * Reads and writes 業務マスター rows by aggregate instruction number, by instruction number or by LIKE
 * pattern. An aggregate lookup returns at most one row, chosen by jobname and then 業務id. The
 * lookups differ in the connection they use and in what they return when nothing matches: an empty
 * row or null.
 */
using CommonClassLib;
using CommonClassLib.Accessor.Db;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 業務マスターの読み込み。日報の作業指示書No は業務マスターの集計用指示書no
    /// （名前が 2 で終わるものは呼び出し元の接続・トランザクション上で読む）
    /// </summary>
    public static partial class BusinessDataInfo
    {
        /// <summary>
        /// Ties on jobname are broken by 業務id, so the same row is chosen on every call. LIMIT 1
        /// keeps one row even when several share the number.
        /// </summary>
        private const string SELECT_BY_AGGREGATE_NO = "SELECT * FROM 業務マスター WHERE 集計用指示書no = @p0 ORDER BY jobname, 業務id LIMIT 1";

        /// <summary>
        /// 日報に出す業務（無ければ空の業務）
        /// </summary>
        public static 業務マスターTableDataSetType GetDataForDailyReport(string 作業指示書No)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                var rows = db.Query<業務マスターTableDataSetType>(SELECT_BY_AGGREGATE_NO, 作業指示書No);
                return rows.Count == 0 ? new 業務マスターTableDataSetType() : rows[0];
            }
        }

        /// <summary>
        /// 作業指示書No（または訪問ランク名）の業務（無ければ null）
        /// </summary>
        public static 業務マスターTableDataSetType GetData2(string 作業指示書No)
        {
            var rows = Globals.Accessor.Db.PostgreSQL.Query<業務マスターTableDataSetType>(SELECT_BY_AGGREGATE_NO, 作業指示書No);
            // Unlike the other lookups this returns null, so callers must check for it.
            return rows.Count == 0 ? null : rows[0];
        }

        /// <summary>
        /// 指示書NOの業務（無ければ業務ID が 0 の空の業務）。呼び出し元の接続・トランザクション上で読む
        /// </summary>
        public static 業務マスターTableDataSetType _GetData(string 指示書NO)
        {
            // There is no ORDER BY here. If several rows share 指示書no, the first row the database
            // returns is used.
            var rows = Globals.Accessor.Db.PostgreSQL.Query<業務マスターTableDataSetType>("SELECT * FROM 業務マスター WHERE 指示書no = @p0", 指示書NO);
            return rows.Count == 0 ? new 業務マスターTableDataSetType() : rows[0];
        }

        /// <summary>
        /// 指示書NOが LIKE のパターン（例 "1234567%"）に合う業務
        /// </summary>
        public static System.Collections.Generic.List<業務マスターTableDataSetType> GetLikeData(string likePattern)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // The pattern goes in as a parameter, and % and _ inside it still act as
                // wildcards.
                return db.Query<業務マスターTableDataSetType>("SELECT * FROM 業務マスター WHERE 指示書no LIKE @p0 ORDER BY 指示書no", likePattern);
            }
        }

        public static int DeleteData(int 業務ID)
        {
            // Runs on the shared accessor rather than on a connection of its own.
            return Globals.Accessor.Db.PostgreSQL.Execute("DELETE FROM 業務マスター WHERE 業務id = @p0", 業務ID);
        }

        public static int InsertData(業務マスターTableDataSetType data)
        {
            return TableRow.Insert(Globals.Accessor.Db.PostgreSQL, "業務マスター", data);
        }
    }
}
