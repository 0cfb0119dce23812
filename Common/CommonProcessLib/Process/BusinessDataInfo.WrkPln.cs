/*
 * Picks the single 業務マスター row to show on a work plan for an aggregate instruction number.
 */
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    public static partial class BusinessDataInfo
    {
        /// <summary>
        /// 作業予定に出す業務（無ければ空の業務）。作業指示書No の一覧と同じく、未完了の業務の
        /// jobname の最初のものを優先する
        /// </summary>
        public static 業務マスターTableDataSetType GetDataForWrkPln(string 作業指示書No)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // The boolean is sorted DESC, and true sorts after false, so rows with either end
                // date missing come first. Then jobname and 業務id break ties, and LIMIT 1 keeps the
                // top row. For example, a finished row with jobname A and an open row with jobname
                // B give the B row.
                var rows = db.Query<業務マスターTableDataSetType>(
                    "SELECT * FROM 業務マスター WHERE 集計用指示書no = @p0" +
                    " ORDER BY (作業終了日 IS NULL OR 納入終了日 IS NULL) DESC, jobname, 業務id LIMIT 1", 作業指示書No);
                return rows.Count == 0 ? new 業務マスターTableDataSetType() : rows[0];
            }
        }
    }
}
