/*
 * Reads and inserts 入手資料マスター rows. Lists come in numeric id order, and a lookup by id never
 * returns null.
 */
using System.Collections.Generic;
using System.Linq;
using CommonClassLib;
using CommonClassLib.Accessor.Db;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 入手資料マスターの読み書き（_ で始まるものと書き込みは呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public static class ObtainingMaterial
    {
        /// <summary>
        /// The id is cast to integer before sorting, so "10" follows "9". A non-numeric id makes
        /// the query fail.
        /// </summary>
        private const string SELECT = "SELECT * FROM 入手資料マスター ORDER BY CAST(入手資料id AS integer)";

        public static List<入手資料マスターTableDataSetType> GetDatas()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Query<入手資料マスターTableDataSetType>(SELECT);
            }
        }

        public static List<入手資料マスターTableDataSetType> _GetDatas()
        {
            return Globals.Accessor.Db.PostgreSQL.Query<入手資料マスターTableDataSetType>(SELECT);
        }

        /// <summary>
        /// 入手資料IDの行（無ければ中身が空の行）
        /// </summary>
        public static 入手資料マスターTableDataSetType GetData(string 入手資料ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // When no row has this id, an empty row is returned instead of null, and its
                // fields carry no data.
                return db.Query<入手資料マスターTableDataSetType>("SELECT * FROM 入手資料マスター WHERE 入手資料id = @p0", 入手資料ID).FirstOrDefault() ?? new 入手資料マスターTableDataSetType();
            }
        }

        public static int InsertData(入手資料マスターTableDataSetType data)
        {
            return TableRow.Insert(Globals.Accessor.Db.PostgreSQL, "入手資料マスター", data);
        }
    }
}
