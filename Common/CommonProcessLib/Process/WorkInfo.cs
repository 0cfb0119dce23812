/*
 * Reads 作業マスター, whose rows are keyed by 工程id and 作業id together. GetDatas, GetDatasBy and GetData
 * each open and dispose a connection, while GetData2 runs the same single-row query on the
 * accessor directly. Both single-row reads return null on no match.
 */
using System.Collections.Generic;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 作業マスターの読み込み（名前が 2 で終わるものは呼び出し元の接続・トランザクション上で読む）
    /// </summary>
    public static partial class WorkInfo
    {
        /// <summary>
        /// Ends in a space so that ORDER BY or WHERE can follow directly.
        /// </summary>
        private const string SELECT = "SELECT * FROM 作業マスター ";

        public static List<作業マスターTableDataSetType> GetDatas()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // Sorting by 工程id first keeps each 工程's 作業 together.
                return db.Query<作業マスターTableDataSetType>(SELECT + "ORDER BY 工程id, 作業id");
            }
        }

        /// <summary>
        /// 工程の作業
        /// </summary>
        public static List<作業マスターTableDataSetType> GetDatasBy(int 工程ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Query<作業マスターTableDataSetType>(SELECT + "WHERE 工程id = @p0 ORDER BY 作業id", 工程ID);
            }
        }

        /// <summary>
        /// 工程ID・作業IDの作業（無ければ null）
        /// </summary>
        public static 作業マスターTableDataSetType GetData(int 工程ID, int 作業ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                var rows = db.Query<作業マスターTableDataSetType>(SELECT + "WHERE 工程id = @p0 AND 作業id = @p1", 工程ID, 作業ID);
                // Only the first match is returned; none gives null.
                return rows.Count == 0 ? null : rows[0];
            }
        }

        public static 作業マスターTableDataSetType GetData2(int 工程ID, int 作業ID)
        {
            // Same query as GetData, without opening a connection of its own.
            var rows = Globals.Accessor.Db.PostgreSQL.Query<作業マスターTableDataSetType>(SELECT + "WHERE 工程id = @p0 AND 作業id = @p1", 工程ID, 作業ID);
            return rows.Count == 0 ? null : rows[0];
        }
    }
}
