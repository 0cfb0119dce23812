/*
 * Reads and inserts 工程概要マスター rows. GetDatas and GetData open and dispose a connection of their
 * own, while _GetDatas and InsertData call Globals.Accessor.Db.PostgreSQL directly without opening
 * one.
 */
using System.Collections.Generic;
using System.Linq;
using CommonClassLib;
using CommonClassLib.Accessor.Db;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 工程概要マスターの読み書き（_ で始まるものと書き込みは呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public static class ProcessOutline
    {
        /// <summary>
        /// The id is cast for sorting so ids order as numbers, with "2" before "10" where text
        /// order would put "10" first; an id that is not an integer makes PostgreSQL reject the
        /// whole query.
        /// </summary>
        private const string SELECT = "SELECT * FROM 工程概要マスター ORDER BY CAST(工程概要id AS integer)";

        public static List<工程概要マスターTableDataSetType> GetDatas()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Query<工程概要マスターTableDataSetType>(SELECT);
            }
        }

        public static List<工程概要マスターTableDataSetType> _GetDatas()
        {
            return Globals.Accessor.Db.PostgreSQL.Query<工程概要マスターTableDataSetType>(SELECT);
        }

        /// <summary>
        /// 工程概要IDの行（無ければ中身が空の行）
        /// </summary>
        public static 工程概要マスターTableDataSetType GetData(string 工程概要ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // A missing id gives a new blank row rather than null, so a non-null result does
                // not prove that the id exists.
                return db.Query<工程概要マスターTableDataSetType>("SELECT * FROM 工程概要マスター WHERE 工程概要id = @p0", 工程概要ID).FirstOrDefault() ?? new 工程概要マスターTableDataSetType();
            }
        }

        public static int InsertData(工程概要マスターTableDataSetType data)
        {
            // Returns the int from TableRow.Insert unchanged.
            return TableRow.Insert(Globals.Accessor.Db.PostgreSQL, "工程概要マスター", data);
        }
    }
}
