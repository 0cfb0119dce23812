/*
 * Reads 工程マスター: the full list is delegated to ProductionInfo, and one row by id is read on a
 * connection opened for the call.
 */
using System.Collections.Generic;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 工程マスターの読み込み
    /// </summary>
    public static class WorkMasterInfo
    {
        /// <summary>
        /// 全工程（ProductionInfo.GetDatas と同じもの）
        /// </summary>
        public static List<工程マスターTableDataSetType> GetDatas()
        {
            // Delegates, so the sort order and connection handling are those of
            // ProductionInfo.GetDatas.
            return ProductionInfo.GetDatas();
        }

        /// <summary>
        /// 工程IDの工程（無ければ null）
        /// </summary>
        public static 工程マスターTableDataSetType GetData(int 工程ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                var rows = db.Query<工程マスターTableDataSetType>("SELECT * FROM 工程マスター WHERE 工程id = @p0", 工程ID);
                // No match gives null, as ProductionInfo.GetData2 does, but on a connection of its
                // own.
                return rows.Count == 0 ? null : rows[0];
            }
        }
    }
}
