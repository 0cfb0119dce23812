/*
 * Reads, inserts and deletes 顧客担当者マスター rows, keyed by the pair of customer id and person id. List
 * queries share one SELECT prefix. Single-row lookups either wrap the row in
 * ClientPersonInChargeData or return it directly.
 */
using System.Linq;
using CommonClassLib;
using CommonClassLib.Accessor.Db;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonProcessLib.Types;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 顧客担当者マスターの読み書き
    /// </summary>
    public static partial class ClientPersonInCharge
    {
        /// <summary>
        /// 得意先の担当者（無ければ中身が null の ClientPersonInChargeData）
        /// </summary>
        public static ClientPersonInChargeData GetCIPDatas(int 顧客ID, int 担当者ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // A missing pair gives null from FirstOrDefault, which is wrapped rather than
                // returned.
                return new ClientPersonInChargeData(db.Query<顧客担当者マスターTableDataSetType>(
                    "SELECT * FROM 顧客担当者マスター WHERE 顧客id = @p0 AND 担当者id = @p1", 顧客ID, 担当者ID).FirstOrDefault());
            }
        }

        /// <summary>
        /// Ends with a space, so a WHERE or ORDER BY clause can be appended right after it.
        /// </summary>
        private const string SELECT = "SELECT * FROM 顧客担当者マスター ";

        public static System.Collections.Generic.List<顧客担当者マスターTableDataSetType> GetDatas()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // Sorted by customer and then by person, so each customer's people come together.
                return db.Query<顧客担当者マスターTableDataSetType>(SELECT + "ORDER BY 顧客id, 担当者id");
            }
        }

        /// <summary>
        /// 得意先の担当者
        /// </summary>
        public static System.Collections.Generic.List<顧客担当者マスターTableDataSetType> GetData(int 顧客ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // The result is empty, not null, for a customer with no people.
                return db.Query<顧客担当者マスターTableDataSetType>(SELECT + "WHERE 顧客id = @p0 ORDER BY 担当者id", 顧客ID);
            }
        }

        /// <summary>
        /// 得意先の担当者IDの担当者（無ければ null）
        /// </summary>
        public static 顧客担当者マスターTableDataSetType GetData(int 顧客ID, int 担当者ID)
        {
            // Opens its own connection through GetCIPDatas, unlike _GetData, which reads on the
            // shared accessor.
            return GetCIPDatas(顧客ID, 担当者ID).Get顧客担当者();
        }

        /// <summary>
        /// GetData と同じ（呼び出し元の接続・トランザクション上で読む）
        /// </summary>
        public static 顧客担当者マスターTableDataSetType _GetData(int 顧客ID, int 担当者ID)
        {
            // FirstOrDefault gives null when the pair does not exist.
            return Globals.Accessor.Db.PostgreSQL.Query<顧客担当者マスターTableDataSetType>(
                SELECT + "WHERE 顧客id = @p0 AND 担当者id = @p1", 顧客ID, 担当者ID).FirstOrDefault();
        }

        public static int DeleteData(int 顧客ID, int 担当者ID)
        {
            // Both ids are matched, so only that one person of that customer is removed.
            return Globals.Accessor.Db.PostgreSQL.Execute("DELETE FROM 顧客担当者マスター WHERE 顧客id = @p0 AND 担当者id = @p1", 顧客ID, 担当者ID);
        }

        public static int InsertData(顧客担当者マスターTableDataSetType data)
        {
            return TableRow.Insert(Globals.Accessor.Db.PostgreSQL, "顧客担当者マスター", data);
        }
    }
}
