/*
 * Reads and inserts 納入方法マスター rows, either on a short-lived connection or on the shared accessor.
 */
using System.Collections.Generic;
using System.Linq;
using CommonClassLib;
using CommonClassLib.Accessor.Db;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 納入方法マスターの読み書き（_ で始まるものと書き込みは呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public static class HowToDelivery
    {
        /// <summary>
        /// Ids are cast to integer for ordering, so "10" follows "9". One non-numeric id makes the
        /// query fail.
        /// </summary>
        private const string SELECT = "SELECT * FROM 納入方法マスター ORDER BY CAST(納入方法id AS integer)";

        public static List<納入方法マスターTableDataSetType> GetDatas()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Query<納入方法マスターTableDataSetType>(SELECT);
            }
        }

        public static List<納入方法マスターTableDataSetType> _GetDatas()
        {
            return Globals.Accessor.Db.PostgreSQL.Query<納入方法マスターTableDataSetType>(SELECT);
        }

        public static int InsertData(納入方法マスターTableDataSetType data)
        {
            return TableRow.Insert(Globals.Accessor.Db.PostgreSQL, "納入方法マスター", data);
        }
    }
}
