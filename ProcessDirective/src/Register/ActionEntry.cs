/*
 * Replaces a job master row and its detail rows in PostgreSQL as one transaction, connecting first
 * and disconnecting on every exit. With delFlag set, saved rows for the job ID are deleted before
 * the new ones are inserted. Any failed step throws, which rolls the whole transaction back.
 */
namespace ProcessDirective.Register
{
    using System;
    using System.Collections.Generic;
    using CommonClassLib.Types.Db.Tables.PostgreSQL;

    public class ActionEntry
    {
        /// <summary>
        /// 削除＋追加
        /// </summary>
        public static bool DeleteANDInsert(業務マスターTableDataSetType Datas, List<業務詳細マスターTableDataSetType> detailDatas, bool delFlag)
        {
            CommonClassLib.Globals.Accessor.Db.PostgreSQL.Connect();

            try
            {
                // This return comes before the transaction begins, so nothing needs rolling back;
                // the finally block still disconnects.
                if (Datas == null && detailDatas == null)
                {
                    return false;
                }

                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Begin();

                // 業務マスターテーブルの登録   
                var accessor業務マスター = new CommonClassLib.Accessor.Db.Tables.PostgreSQL.業務マスターTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);
                if (delFlag)
                {
                    //　既存情報の削除
                    var masterDelResult = accessor業務マスター.DeleteByKey(Datas.業務ID);
                    // Only -1 counts as failure, so deleting zero rows, as for a new job, is
                    // accepted.
                    if (masterDelResult == -1)
                    {
                        var errorMsg = string.Format("{0}から工数ID[{1}]のデータ削除に失敗しました。", "業務マスター", Datas.業務ID);
                        throw new Exception(errorMsg);
                    }
                }

                var result = accessor業務マスター.Insert(Datas);
                // Each insert must affect exactly one row; any other count aborts and rolls back.
                if (result != 1)
                {
                    var errorMsg = string.Format("{0}から業務ID[{1}]の業務マスター登録に失敗しました。", "業務マスター", Datas.業務ID);
                    throw new Exception(errorMsg);
                }
                // 業務詳細マスターテーブルの登録                
                foreach (var 業務詳細マスター in detailDatas)
                {
                    var accessor業務詳細マスター = new CommonClassLib.Accessor.Db.Tables.PostgreSQL.業務詳細マスターTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);
                    // The job's saved detail rows are deleted once, before its first new row.
                    if (delFlag && 業務詳細マスター == detailDatas[0])
                    {
                        //　既存情報の削除
                        var detailDelResult = accessor業務詳細マスター.DeleteByKey(業務詳細マスター.業務ID);
                        // The delete uses the first detail row's job ID, so all saved detail rows
                        // under that key go before any new one is inserted.
                        if (detailDelResult == -1)
                        {
                            var delErrorMsg = string.Format("{0}から業務詳細ID[{1}]の業務詳細マスター情報削除に失敗しました。", "業務詳細マスターテーブル", 業務詳細マスター.業務ID);
                            throw new Exception(delErrorMsg);
                        }
                    }

                    var detailResult = accessor業務詳細マスター.Insert(業務詳細マスター);
                    if (detailResult != 1)
                    {
                        var errorMsg = string.Format("{0}から業務詳細ID[{1}]の業務詳細マスター情報登録に失敗しました。", "業務詳細マスターテーブル", 業務詳細マスター.業務詳細ID);
                        throw new Exception(errorMsg);
                    }
                }

                // Reached only when every insert succeeded; with an empty detail list only the
                // master row is committed.
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Commit();

                return true;
            }
            catch (Exception ex)
            {
                // ロールバック
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Rollback();
                // Rethrows after the rollback, so callers get the exception rather than false.
                throw ex;
            }
            finally
            {
                // Runs after success, the early return and exceptions alike, pairing with the
                // Connect call.
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Disconnect();
            }
        }
    }
}
