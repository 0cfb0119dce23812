/*
 * Inserts one 顧客ランクマスター row by handing the table name and the row to TableRow.Insert on the shared
 * accessor.
 */
using CommonClassLib;
using CommonClassLib.Accessor.Db;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 顧客ランクマスターの書き込み（呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public static class ClientRank
    {
        public static int InsertData(顧客ランクマスターTableDataSetType data)
        {
            return TableRow.Insert(Globals.Accessor.Db.PostgreSQL, "顧客ランクマスター", data);
        }
    }
}
