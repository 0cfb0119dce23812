/*
 * Reads and inserts 表面処理マスター rows. GetDatas and GetData each use a connection they open and
 * dispose, whereas _GetDatas and InsertData run straight on Globals.Accessor.Db.PostgreSQL.
 */
using System.Collections.Generic;
using System.Linq;
using CommonClassLib;
using CommonClassLib.Accessor.Db;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 表面処理マスターの読み書き（_ で始まるものと書き込みは呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public static class SurfaceTreatment
    {
        /// <summary>
        /// The cast gives numeric order ("9" before "10"); a non-integer 表面処理id makes PostgreSQL
        /// fail the query.
        /// </summary>
        private const string SELECT = "SELECT * FROM 表面処理マスター ORDER BY CAST(表面処理id AS integer)";

        public static List<表面処理マスターTableDataSetType> GetDatas()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Query<表面処理マスターTableDataSetType>(SELECT);
            }
        }

        public static List<表面処理マスターTableDataSetType> _GetDatas()
        {
            return Globals.Accessor.Db.PostgreSQL.Query<表面処理マスターTableDataSetType>(SELECT);
        }

        /// <summary>
        /// 表面処理IDの行（無ければ中身が空の行）
        /// </summary>
        public static 表面処理マスターTableDataSetType GetData(string 表面処理ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // An unknown id yields an empty new row, never null, so callers must check fields
                // to tell whether it was found.
                return db.Query<表面処理マスターTableDataSetType>("SELECT * FROM 表面処理マスター WHERE 表面処理id = @p0", 表面処理ID).FirstOrDefault() ?? new 表面処理マスターTableDataSetType();
            }
        }

        public static int InsertData(表面処理マスターTableDataSetType data)
        {
            // The int result of TableRow.Insert is passed through as is.
            return TableRow.Insert(Globals.Accessor.Db.PostgreSQL, "表面処理マスター", data);
        }
    }
}
