/*
 * Reads 顧客マスター rows on their own connection. Inserts and updates go through the shared accessor.
 * Single-row lookups are wrapped in ClientData.
 */
using System.Linq;
using CommonClassLib;
using CommonClassLib.Accessor.Db;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonProcessLib.Types;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 顧客マスターの読み書き
    /// </summary>
    public static partial class Client
    {
        /// <summary>
        /// 顧客IDの得意先（無ければ中身が null の ClientData）
        /// </summary>
        public static ClientData GetData(int 顧客ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // FirstOrDefault gives null for a missing id, and that null is passed into
                // ClientData rather than returned, so the caller always gets an object.
                return new ClientData(db.Query<顧客マスターTableDataSetType>(
                    "SELECT * FROM 顧客マスター WHERE 顧客id = @p0", 顧客ID).FirstOrDefault());
            }
        }

        /// <summary>
        /// 取引のある（取引区分 1）得意先
        /// </summary>
        public static System.Collections.Generic.List<顧客マスターTableDataSetType> GetDatasFor取引有り()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // Only customers with 取引区分 equal to 1, in id order.
                return db.Query<顧客マスターTableDataSetType>("SELECT * FROM 顧客マスター WHERE 取引区分 = 1 ORDER BY 顧客id");
            }
        }

        /// <summary>
        /// 得意先を追加する（呼び出し元の接続・トランザクション上で動く）
        /// </summary>
        public static int InsertData(顧客マスターTableDataSetType data)
        {
            return TableRow.Insert(Globals.Accessor.Db.PostgreSQL, "顧客マスター", data);
        }

        /// <summary>
        /// 得意先の1列を書き換える（呼び出し元の接続・トランザクション上で動く）
        /// </summary>
        public static int UpdateData(int 顧客ID, CommonClassLib.Types.Db.FieldValueType value)
        {
            // Only the value and the id are parameters. The column name is put into the SQL text
            // from value.Field.Name, so it must be a real column of 顧客マスター. For example, a field
            // 取引区分 gives UPDATE 顧客マスター SET 取引区分 = @p0 WHERE 顧客id = @p1.
            return Globals.Accessor.Db.PostgreSQL.Execute(
                "UPDATE 顧客マスター SET " + value.Field.Name + " = @p0 WHERE 顧客id = @p1", value.TypedValue, 顧客ID);
        }
    }
}
