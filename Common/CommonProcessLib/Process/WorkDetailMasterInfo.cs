/*
 * Reads, deletes and inserts 業務詳細マスター rows belonging to one 業務ID. The read opens and disposes its
 * own connection, and the delete and insert run on Globals.Accessor.Db.PostgreSQL directly.
 */
using System.Collections.Generic;
using CommonClassLib;
using CommonClassLib.Accessor.Db;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 業務詳細マスター（作業指示書の部品）の読み書き（書き込みは呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public static class WorkDetailMasterInfo
    {
        /// <summary>
        /// 業務の部品（業務詳細ID 順）
        /// </summary>
        public static List<業務詳細マスターTableDataSetType> GetDatasBy(int 業務ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Query<業務詳細マスターTableDataSetType>("SELECT * FROM 業務詳細マスター WHERE 業務id = @p0 ORDER BY 業務詳細id", 業務ID);
            }
        }

        public static int DeleteData(int 業務ID)
        {
            // Removes every row of the 業務ID at once and returns the number of rows deleted, which
            // is 0 when there were none.
            return Globals.Accessor.Db.PostgreSQL.Execute("DELETE FROM 業務詳細マスター WHERE 業務id = @p0", 業務ID);
        }

        public static int InsertData(業務詳細マスターTableDataSetType data)
        {
            // Inserts one row and returns TableRow.Insert's int result.
            return TableRow.Insert(Globals.Accessor.Db.PostgreSQL, "業務詳細マスター", data);
        }
    }
}
