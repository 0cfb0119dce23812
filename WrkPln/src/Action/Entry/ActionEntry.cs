/*
 * Deletes everything tied to one 工数ID inside a single PostgreSQL transaction, and holds private
 * helpers that prepare 工数詳細マスター rows from daily-report input. CheckDataForBusinessTime moves a
 * detail row to the previous day's 工数マスター when the row ends before the day-change time, which
 * GetBusinessDate builds. When no master row exists for that day, it adds one with a newly counted
 * 工数ID to the caller's list. SetDataForWorkID fills 業務ID from the order number or the visit rank.
 * The deletion uses the global connection in CommonClassLib.Globals and disconnects it on both
 * success and failure once connected.
 */
using System;
using System.Collections.Generic;

using CommonClassLib.Accessor.Db.Tables.PostgreSQL;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace WrkPln.Action.Entry
{
    public class ActionEntry
    {
        /// <summary>
        /// 工数IDを元に、必要情報を全て削除する
        /// </summary>
        /// <param name="manDayID">工数ID</param>
        public static void DeleteData(int manDayID)
        {
            // DB接続
            CommonClassLib.Globals.Accessor.Db.PostgreSQL.Connect();

            // Connect runs before the try, so if it throws there is no rollback and no Disconnect
            // call.
            try
            {
                // トランザクション開始
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Begin();

                // 日報DBを削除
                日報データテーブルTableAccessor daily = new 日報データテーブルTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);
                // All three deletes share the transaction begun above, so if any one throws, the
                // catch rolls back the earlier ones and none of the three tables loses rows for
                // this ID.
                daily.DeleteByKey(manDayID);

                // 工数マスター DBを削除
                工数マスターTableAccessor manDay = new 工数マスターTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);
                manDay.DeleteByKey(manDayID);

                // 工数詳細マスター DBを削除
                工数詳細マスターTableAccessor detailed = new 工数詳細マスターTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);

                // 工数IDは連番のため、連番指定で削除を行う
                detailed.DeleteByManHour(manDayID);

                // コミット
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Commit();
            }
            catch (Exception err)
            {
                // Rolls back and rethrows so the caller still sees the failure; the finally block
                // then disconnects.
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Rollback();

                throw err;
            }
            finally
            {
                // DB切断
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Disconnect();
            }
        }

        /// <summary>
        /// 日付変更時刻から対象の日付に指定の時刻にまで経過したDateTime型を返す
        /// </summary>
        /// <param name="target"></param>
        /// <param name="Hour"></param>
        /// <param name="Minute"></param>
        /// <returns></returns>
        private static DateTime GetBusinessDate(DateTime target, int Hour, int Minute)
        {
            try
            {
                // Keeps only the calendar day of target and replaces its time with Hour:Minute and
                // zero seconds; e.g. a target at 14:37 with Hour 5 and Minute 0 gives 05:00 on the
                // same day. Hour outside 0–23 or Minute outside 0–59 makes the DateTime
                // constructor throw ArgumentOutOfRangeException.
                DateTime dtBussness = target;
                dtBussness = new DateTime(dtBussness.Year, dtBussness.Month, dtBussness.Day, Hour, Minute, 0);
                return dtBussness;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 日跨ぎデータの起算時刻以前が存在した場合は、
        /// 工数詳細マスターの工数IDを、
        /// 前日の工数マスターに合わせて変更を行う
        /// </summary>
        /// <param name="target">工数詳細マスター</param>
        /// <param name="Data">日報データ</param>
        /// <param name="manDayDatas">工数マスター</param>
        /// <param name="manDayID">現時点で使用している工数ID</param>
        /// <param name="inputStaffID">入力社員ID</param>
        /// <param name="Hour">シフトタイム起算時刻( hour)</param>
        /// <param name="Minute">シフトタイム起算時刻(minute)</param>
        /// <returns></returns>
        private static 工数詳細マスターTableDataSetType CheckDataForBusinessTime(工数詳細マスターTableDataSetType target
                                                                               , 日報データテーブルTableDataSetType Data
                                                                               , ref List<工数マスターTableDataSetType> manDayDatas
                                                                               , ref int manDayID
                                                                               , string inputStaffID
                                                                               , int Hour
                                                                               , int Minute)
        {
            try
            {
                // dtBusiness is the day-change time on the start's own calendar day; this cast and
                // the .Value reads below throw if 開始時間 or 終了時間 is null.
                DateTime dtBusiness = GetBusinessDate((DateTime)target.開始時間, Hour, Minute);

                // シフトタイム指定時刻内にある場合
                if ((target.開始時間.Value >= dtBusiness.Date)
                 && (target.終了時間.Value < dtBusiness))
                {
                    // Because dtBusiness.Date is the start's own date, the first test holds for
                    // any start, so the move depends on the end falling before the cutoff: with a
                    // 05:00 cutoff, 02:00–04:00 moves to the previous day, while 03:00–06:00 or a
                    // row ending on a later day keeps its 工数ID.
                    DateTime dtManDay = target.開始時間.Value.AddDays(-1);
                    工数マスターTableDataSetType wkManDAyData = null;
                    // A master row already added to manDayDatas for that staff and day is reused.
                    wkManDAyData = manDayDatas.Find(m => m.社員ID == Data.社員ID && m.日付 == dtManDay.Date) ?? CommonProcessLib.Process.manDayInfo.GetData2(Data.社員ID, dtManDay.Date);
                    // When neither the list nor GetData2 yields a row, a new master row is built;
                    // manDayID is ref, so the increment advances the caller's counter and later
                    // calls in the same batch get distinct IDs.
                    if (wkManDAyData == null)
                    {
                        manDayID += 1;
                        // 工数マスターの情報を登録する
                        wkManDAyData = new 工数マスターTableDataSetType();
                        wkManDAyData.工数ID = manDayID;
                        wkManDAyData.社員ID = Data.社員ID;
                        wkManDAyData.日付 = dtManDay.Date;
                        // int.Parse throws FormatException if inputStaffID is not an integer.
                        wkManDAyData.入力社員ID = int.Parse(inputStaffID);
                        wkManDAyData.入力日 = DateTime.Now;

                        // Adding to the shared list lets the Find above reuse this row for the
                        // next detail of the same staff and day instead of creating another.
                        manDayDatas.Add(wkManDAyData);
                    }

                    // The passed-in row itself is changed, and that same object is returned.
                    target.工数ID = wkManDAyData.工数ID;
                }

                return target;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 作業指示書No、訪問ランクの有無により、業務IDをセットする
        /// </summary>
        /// <param name="dailyReportData">日報の入力データ</param>
        /// <param name="manDayDetailedData">工数詳細マスターの入力データ（ByRef）</param>
        private static void SetDataForWorkID(日報データテーブルTableDataSetType dailyReportData, ref 工数詳細マスターTableDataSetType manDayDetailedData)
        {
            try
            {
                // The two blocks run in order, so when both 作業指示書No and 訪問ランクID are set, the
                // visit-rank lookup overwrites 業務ID; when both are empty, 業務ID is left as it was.
                if (!string.IsNullOrEmpty(dailyReportData.作業指示書No))
                {
                    // 作業指示書Noに該当する業務IDを取得する
                    業務マスターTableDataSetType businessDataSet = CommonProcessLib.Process.BusinessDataInfo.GetData2(dailyReportData.作業指示書No);
                    manDayDetailedData.業務ID = businessDataSet.業務ID;
                }

                if (!string.IsNullOrEmpty(dailyReportData.訪問ランクID))
                {
                    // 訪問ランクの名称に該当する業務マスターを取得し、
                    // その業務IDを登録する
                    訪問ランクマスターTableDataSetType visitRankData = CommonProcessLib.Process.VisitRankInfo.GetData2(dailyReportData.訪問ランクID);

                    // The business row is looked up by the visit rank's name, not its ID; if
                    // either lookup yields null, the property access throws
                    // NullReferenceException.
                    業務マスターTableDataSetType businessDataSet = CommonProcessLib.Process.BusinessDataInfo.GetData2(visitRankData.訪問ランク名);

                    manDayDetailedData.業務ID = businessDataSet.業務ID;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
