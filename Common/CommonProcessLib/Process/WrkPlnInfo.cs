/*
 * Reads one employee's 作業予定設定テーブル rows on a connection opened and disposed per call.
 */
using System.Collections.Generic;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 作業予定設定テーブルの読み込み
    /// </summary>
    public static class WrkPlnInfo
    {
        /// <summary>
        /// 社員の作業予定（SEQ の大きい順。画面は1行ずつ先頭に挿入するので、表示は SEQ 順になる）
        /// </summary>
        public static List<作業予定設定テーブルTableDataSetType> WrkPlnGetDatas(int 社員ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // For seq values 1, 2 and 3 the list is 3, 2, 1; inserting each at the top leaves
                // the screen showing 1, 2, 3.
                return db.Query<作業予定設定テーブルTableDataSetType>(
                    "SELECT * FROM 作業予定設定テーブル WHERE 社員id = @p0 ORDER BY seq DESC", 社員ID);
            }
        }
    }
}
