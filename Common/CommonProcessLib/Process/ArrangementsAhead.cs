/*
 * Reads and inserts 手配先マスター rows. Each method runs a single statement, either on a short-lived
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
    /// 手配先マスターの読み書き（_ で始まるものと書き込みは呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public static class ArrangementsAhead
    {
        /// <summary>
        /// The id is cast to integer for sorting, so "10" comes after "9" rather than after "1". An
        /// id that is not a number makes the query fail.
        /// </summary>
        private const string SELECT = "SELECT * FROM 手配先マスター ORDER BY CAST(手配先id AS integer)";

        public static List<手配先マスターTableDataSetType> GetDatas()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Query<手配先マスターTableDataSetType>(SELECT);
            }
        }

        public static List<手配先マスターTableDataSetType> _GetDatas()
        {
            return Globals.Accessor.Db.PostgreSQL.Query<手配先マスターTableDataSetType>(SELECT);
        }

        /// <summary>
        /// 手配先IDの行（無ければ中身が空の行）
        /// </summary>
        public static 手配先マスターTableDataSetType GetData(string 手配先ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // A missing id gives an empty row rather than null. Callers can read its fields
                // without a null check, but must not take the result as proof the id exists.
                return db.Query<手配先マスターTableDataSetType>("SELECT * FROM 手配先マスター WHERE 手配先id = @p0", 手配先ID).FirstOrDefault() ?? new 手配先マスターTableDataSetType();
            }
        }

        public static int InsertData(手配先マスターTableDataSetType data)
        {
            // The table name and row go to TableRow.Insert on the shared accessor rather than on a
            // connection of its own.
            return TableRow.Insert(Globals.Accessor.Db.PostgreSQL, "手配先マスター", data);
        }
    }
}
