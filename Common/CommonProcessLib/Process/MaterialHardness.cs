/*
 * Reads and inserts 材質硬度マスター rows. Numeric-ordered lists and id lookups run on their own
 * connection or on the shared accessor.
 */
using System.Collections.Generic;
using System.Linq;
using CommonClassLib;
using CommonClassLib.Accessor.Db;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 材質硬度マスターの読み書き（_ で始まるものと書き込みは呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public static class MaterialHardness
    {
        /// <summary>
        /// Sorting casts the text id to integer, so "3" precedes "12". A row with a non-numeric id
        /// makes the query fail.
        /// </summary>
        private const string SELECT = "SELECT * FROM 材質硬度マスター ORDER BY CAST(材質硬度id AS integer)";

        public static List<材質硬度マスターTableDataSetType> GetDatas()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Query<材質硬度マスターTableDataSetType>(SELECT);
            }
        }

        public static List<材質硬度マスターTableDataSetType> _GetDatas()
        {
            return Globals.Accessor.Db.PostgreSQL.Query<材質硬度マスターTableDataSetType>(SELECT);
        }

        /// <summary>
        /// 材質硬度IDの行（無ければ中身が空の行）
        /// </summary>
        public static 材質硬度マスターTableDataSetType GetData(string 材質硬度ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // A new empty row stands in for a missing id, so callers must not read its
                // presence as a match.
                return db.Query<材質硬度マスターTableDataSetType>("SELECT * FROM 材質硬度マスター WHERE 材質硬度id = @p0", 材質硬度ID).FirstOrDefault() ?? new 材質硬度マスターTableDataSetType();
            }
        }

        public static int InsertData(材質硬度マスターTableDataSetType data)
        {
            return TableRow.Insert(Globals.Accessor.Db.PostgreSQL, "材質硬度マスター", data);
        }
    }
}
