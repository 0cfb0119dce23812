/*
 * Reads and inserts 塗装仕様マスター rows. Reads that open their own connection sit beside ones that use
 * the shared accessor, and all lists come in numeric id order.
 */
using System.Collections.Generic;
using System.Linq;
using CommonClassLib;
using CommonClassLib.Accessor.Db;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 塗装仕様マスターの読み書き（_ で始まるものと書き込みは呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public static class CoatingSpecification
    {
        /// <summary>
        /// The text id is sorted as an integer, so "2" comes before "10". A non-numeric id makes
        /// the cast, and the whole query, fail.
        /// </summary>
        private const string SELECT = "SELECT * FROM 塗装仕様マスター ORDER BY CAST(塗装仕様id AS integer)";

        public static List<塗装仕様マスターTableDataSetType> GetDatas()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Query<塗装仕様マスターTableDataSetType>(SELECT);
            }
        }

        public static List<塗装仕様マスターTableDataSetType> _GetDatas()
        {
            return Globals.Accessor.Db.PostgreSQL.Query<塗装仕様マスターTableDataSetType>(SELECT);
        }

        /// <summary>
        /// 塗装仕様IDの行（無ければ中身が空の行）
        /// </summary>
        public static 塗装仕様マスターTableDataSetType GetData(string 塗装仕様ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // A missing id yields a new empty row instead of null, so field access is safe,
                // but an empty row means the id was not found.
                return db.Query<塗装仕様マスターTableDataSetType>("SELECT * FROM 塗装仕様マスター WHERE 塗装仕様id = @p0", 塗装仕様ID).FirstOrDefault() ?? new 塗装仕様マスターTableDataSetType();
            }
        }

        public static int InsertData(塗装仕様マスターTableDataSetType data)
        {
            return TableRow.Insert(Globals.Accessor.Db.PostgreSQL, "塗装仕様マスター", data);
        }
    }
}
