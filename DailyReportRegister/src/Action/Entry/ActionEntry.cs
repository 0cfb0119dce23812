/*
 * Saves a batch of daily-report entries inside one serializable PostgreSQL transaction, and builds
 * the 工数マスター day rows and 工数詳細マスター detail rows that go with them. Entry walks the entries in order
 * and assigns new IDs from in-memory counters seeded by MAX queries. GetBusinessData and
 * CheckDataForBusinessTime map each entry to a business date using the system change time, and
 * entries that cross midnight are split into two detail records. Entry fills three lists (new day
 * rows, details to write, details to delete) and hands them to DeleteANDInsert. DeleteANDInsert
 * deletes first, checks for overlapping times, rewrites reports, inserts day rows and then
 * rewrites details. DeleteData removes one ID from all three tables under its own connect and
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonProcessLib.Process;
using CommonClassLib.Accessor.Db.Tables.PostgreSQL;
using Check = WrkPln.Check;
using CommonProcessLib.DirectDbAccess.process;

namespace DailyReportRegister.Action.Entry
{
    public class ActionEntry
    {
        /// <summary>
        /// Every entry needs both 開始時刻 and 終了時刻, because .Value is read without checks. IsNextDates
        /// is read with the same index as Datas, so it must have an element at the position of each
        /// entry that already has a 工数ID. inputStaffID must parse as an integer whenever a new day
        /// row is created. New entries get their 工数ID written back into the caller's objects. The
        /// result is true, or an exception after rollback.
        /// </summary>
        public static bool Entry(List<日報データテーブルTableDataSetType> Datas, string inputStaffID, string selectStaffID, List<int> deleteBuffer, List<bool> IsNextDates, システム情報マスターTableDataSetType systemData)
        {
            // Connect is called outside the try, so a failed connect propagates without Rollback
            // or Disconnect being called.
            CommonClassLib.Globals.Accessor.Db.PostgreSQL.Connect();
            try
            {
                // Serializable isolation matters because new IDs below are MAX plus one, computed
                // in memory. At PostgreSQL's serializable level, two registrations that read the
                // same maxima cannot both commit.
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Begin(System.Data.IsolationLevel.Serializable);
                // Holds only day rows created during this call; rows found in the database are
                // never added. DeleteANDInsert therefore inserts exactly these rows.
                List<工数マスターTableDataSetType> manDayDatas = new List<工数マスターTableDataSetType>();
                // Details that DeleteANDInsert deletes by key and then inserts again.
                List<工数詳細マスターTableDataSetType> manDayDetailed = new List<工数詳細マスターTableDataSetType>();
                // Details that are only deleted; DeleteANDInsert appends more rows that it finds
                // for the IDs in deleteBuffer.
                List<工数詳細マスターTableDataSetType> deletManDayDetailed = new List<工数詳細マスターTableDataSetType>();

                // The change time is read as four digit characters, hours then minutes, so "0530"
                // gives changeHour 5 and changeMinute 30. Values outside the clock range make
                // GetBusinessData throw later.
                int changeHour = System.Convert.ToInt32(string.Format("{0}{1}", systemData.日付変更時刻[0], systemData.日付変更時刻[1]));
                int changeMinute = System.Convert.ToInt32(string.Format("{0}{1}", systemData.日付変更時刻[2], systemData.日付変更時刻[3]));

                DbAccesser accesser = new DbAccesser();
                // An empty table returns DBNull, which leaves the counter at 0, so the first new
                // day row gets 工数ID 1. A non-numeric value aborts the whole registration.
                List<List<object>> data = accesser.SelectDataForTransaction("SELECT MAX(工数id) FROM 工数マスター");
                List<object> manDayDatatmp = data[0];
                int manDayIDtmp = 0;
                if (manDayDatatmp[0] != DBNull.Value && !int.TryParse(manDayDatatmp[0].ToString(), out manDayIDtmp))
                {
                    throw new System.Exception("工程ID の取得に失敗しました");
                }

                // One counter serves both new report 工数IDs and new detail 工数詳細IDs, because a new
                // report and its first detail share the same number.
                int manHourDetID = 0;
                data = accesser.SelectDataForTransaction("SELECT MAX(工数詳細id) FROM 工数詳細マスター");
                manDayDatatmp = data[0];
                int maxManHourDetID = 0;
                if (manDayDatatmp[0] != DBNull.Value && !int.TryParse(manDayDatatmp[0].ToString(), out maxManHourDetID))
                {
                    throw new System.Exception("工数詳細マスターの工程詳細ID の取得に失敗しました");
                }
                data = accesser.SelectDataForTransaction("SELECT MAX(工数id) FROM 日報データテーブル");
                manDayDatatmp = data[0];
                int maxDailyReportID = 0;
                if (manDayDatatmp[0] != DBNull.Value && !int.TryParse(manDayDatatmp[0].ToString(), out maxDailyReportID))
                {
                    throw new System.Exception("日報データテーブルの工程ID の取得に失敗しました");
                }

                // Starting from the larger maximum keeps the next number free in both tables. With
                // 120 in details and 118 in reports, the next new entry gets 121.
                if (maxManHourDetID > maxDailyReportID)
                {
                    manHourDetID = maxManHourDetID;
                }
                else
                {
                    manHourDetID = maxDailyReportID;
                }

                // Position in Datas, used as the index into IsNextDates. It rises once per entry,
                // new or existing.
                int count = 0;
                foreach (日報データテーブルTableDataSetType dailyReportData in Datas)
                {
                    工数マスターTableDataSetType manDayData = null;
                    工数詳細マスターTableDataSetType manDayDetailedData = null;

                    // Starts as the calendar date of the entry's start; it is moved to the day
                    // before when the entry ends before the change time.
                    DateTime targetDate = dailyReportData.開始時刻.Value.Date;
                    bool AddFlg = false;

                    // Only day rows created earlier in this call are searched here. When one
                    // exists for the start date, the previous-day adjustment below is skipped, and
                    // the detail's 工数ID is moved later by CheckDataForBusinessTime instead.
                    foreach (工数マスターTableDataSetType manDayDataTmp in manDayDatas)
                    {
                        if (manDayDataTmp.日付.Value == targetDate)
                        {
                            AddFlg = true;
                            manDayData = manDayDataTmp;
                            break;
                        }
                    }

                    if (AddFlg == false)
                    {
                        DateTime work = GetBusinessData(dailyReportData.開始時刻.Value, changeHour, changeMinute);
                        // work is the start's own date at the change time, so the first test holds
                        // for any start and the shift depends on the end. With change time 05:00,
                        // an entry from 02:00 to 04:00 on the 11th counts for the 10th. An entry
                        // from 02:00 to 06:00 stays on the 11th.
                        if (dailyReportData.開始時刻.Value >= work.Date && dailyReportData.終了時刻.Value < work)
                        {
                            targetDate = dailyReportData.開始時刻.Value.AddDays(-1).Date;
                        }

                        // The batch list is searched before the database. Two entries on the same
                        // business day therefore share one new day row instead of creating two
                        // with different IDs.
                        manDayData = manDayDatas.Find(m => m.日付 == targetDate.Date) ?? CommonProcessLib.Process.manDayInfo.GetData2(dailyReportData.社員ID, targetDate.Date);
                        if (manDayData == null)
                        {
                            // The counter is raised before use, so new day IDs continue above the
                            // MAX read earlier and stay unique within the batch.
                            manDayIDtmp++;
                            manDayData = new 工数マスターTableDataSetType();
                            manDayData.工数ID = manDayIDtmp;
                            manDayData.社員ID = dailyReportData.社員ID;
                            manDayData.日付 = targetDate;
                            manDayData.入力社員ID = int.Parse(inputStaffID);
                            manDayData.入力日 = System.DateTime.Now;
                            manDayDatas.Add(manDayData);
                        }
                    }

                    // A null 工数ID marks an entry not yet stored. Entries that already have an ID
                    // take the else branch and are rewritten.
                    if (dailyReportData.工数ID == null)
                    {
                        // The same number becomes the report's key and its detail's key.
                        // DeleteANDInsert relies on this to find the detail from a report ID.
                        manHourDetID++;
                        dailyReportData.工数ID = manHourDetID;

                        manDayDetailedData = new 工数詳細マスターTableDataSetType();
                        manDayDetailedData.工数ID = manDayData.工数ID;
                        manDayDetailedData.工数詳細ID = dailyReportData.工数ID.Value;

                        // 作業指示書Noから、業務ID取得
                        SetDataForWorkID(dailyReportData, ref manDayDetailedData);

                        // 業務詳細ID, and チャージID further down, are set to 1 for the details built in
                        // this branch.
                        manDayDetailedData.業務詳細ID = 1;
                        manDayDetailedData.NO3 = dailyReportData.工程ID;
                        // The names of 工程, 作業 and 作業詳細 are copied from their masters, so the
                        // detail stores each ID next to its name. 区分５ stays unset when the entry
                        // has no 作業詳細.
                        CommonClassLib.Types.Db.Tables.PostgreSQL.工程マスターTableDataSetType productionDataTmp = CommonProcessLib.Process.ProductionInfo.GetData2(dailyReportData.工程ID);
                        manDayDetailedData.区分３ = productionDataTmp.工程名;
                        manDayDetailedData.NO4 = dailyReportData.作業ID;
                        CommonClassLib.Types.Db.Tables.PostgreSQL.作業マスターTableDataSetType workDataTmp = CommonProcessLib.Process.WorkInfo.GetData2(dailyReportData.工程ID, dailyReportData.作業ID);
                        manDayDetailedData.区分４ = workDataTmp.作業名;
                        manDayDetailedData.NO5 = dailyReportData.作業詳細ID;
                        if (dailyReportData.作業詳細ID != null)
                        {
                            CommonClassLib.Types.Db.Tables.PostgreSQL.作業詳細マスターTableDataSetType workDetailDataTmp = CommonProcessLib.Process.WorkDetailInfo.GetData2(dailyReportData.工程ID, dailyReportData.作業ID, dailyReportData.作業詳細ID.Value);
                            manDayDetailedData.区分５ = workDetailDataTmp.作業詳細名;
                        }

                        manDayDetailedData.開始時間 = dailyReportData.開始時刻;
                        manDayDetailedData.終了時間 = dailyReportData.終了時刻;
                        // Moves the detail's 工数ID to the previous day's row when the entry ends
                        // before the change time, creating that row and advancing manDayIDtmp if
                        // needed. It returns the same detail object, so only these side effects
                        // matter.
                        CheckDataForBusinessTime(manDayDetailedData, dailyReportData, ref manDayDatas, ref manDayIDtmp, inputStaffID, changeHour, changeMinute);

                        DateTime businessDay = GetBusinessData(dailyReportData.開始時刻.Value, changeHour, changeMinute);
                        // Entries that belong to the previous business day have both detail times
                        // moved back one day, matching the day row chosen above. The report's own
                        // times stay as entered.
                        if (dailyReportData.開始時刻.Value >= businessDay.Date && dailyReportData.終了時刻.Value < businessDay)
                        {
                            manDayDetailedData.開始時間 = manDayDetailedData.開始時間.Value.AddDays(-1);
                            manDayDetailedData.終了時間 = manDayDetailedData.終了時間.Value.AddDays(-1);
                        }
                        manDayDetailedData.分類不可 = false;
                        manDayDetailedData.チャージID = 1;

                        if (manDayDetailedData.開始時間 != null && manDayDetailedData.終了時間 != null)
                        {
                            System.TimeSpan spantmp = new TimeSpan();
                            System.TimeSpan entrySpan = new TimeSpan();
                            System.TimeSpan halfSpan = new TimeSpan();

                            // Only calendar dates are compared, so 23:00 to 01:00 the next day
                            // gives one day although it lasts two hours. Any non-zero day count
                            // triggers the split below.
                            spantmp = dailyReportData.終了時刻.Value.Date - dailyReportData.開始時刻.Value.Date;

                            // Hours and Minutes are components of the span: 8 h 45 min gives 8 and
                            // 45, while a span of 25 hours gives Hours 1.
                            entrySpan = dailyReportData.終了時刻.Value - dailyReportData.開始時刻.Value;
                            manDayDetailedData.稼動_時 = entrySpan.Hours;
                            manDayDetailedData.稼動_分 = entrySpan.Minutes;
                            // Both adjustment times start as midnight of the detail's date; the
                            // split below changes Plus調整時間 again.
                            manDayDetailedData.Plus調整時間 = new DateTime(manDayDetailedData.開始時間.Value.Year, manDayDetailedData.開始時間.Value.Month, manDayDetailedData.開始時間.Value.Day, 0, 0, 0);
                            manDayDetailedData.Minus調整時間 = new DateTime(manDayDetailedData.開始時間.Value.Year, manDayDetailedData.開始時間.Value.Month, manDayDetailedData.開始時間.Value.Day, 0, 0, 0);

                            // Example with change time 05:00: 22:00 on the 10th to 03:00 on the
                            // 11th is not shifted, because its end is after the 10th at 05:00. It
                            // is split into 22:00–23:59:59 and 00:00–03:00, both dated the 10th.
                            if (spantmp.Days > 0)
                            {
                                // 長期業務の場合は　ひとつのレコードを２つに分をける
                                工数詳細マスターTableDataSetType manDayDetailedData2 = null;

                                // The copy carries every field, including 工数ID, so the second
                                // record stays under the same day row. Only its ID, times and
                                // spans are replaced below.
                                manDayDetailedData2 = new 工数詳細マスターTableDataSetType(
                                    manDayDetailedData.工数詳細ID,
                                    manDayDetailedData.工数ID,
                                    manDayDetailedData.業務ID,
                                    manDayDetailedData.業務詳細ID,
                                    manDayDetailedData.NO1,
                                    manDayDetailedData.区分１,
                                    manDayDetailedData.NO2,
                                    manDayDetailedData.区分２,
                                    manDayDetailedData.NO3,
                                    manDayDetailedData.区分３,
                                    manDayDetailedData.NO4,
                                    manDayDetailedData.区分４,
                                    manDayDetailedData.NO5,
                                    manDayDetailedData.区分５,
                                    manDayDetailedData.備考,
                                    manDayDetailedData.稼動_時,
                                    manDayDetailedData.稼動_分,
                                    manDayDetailedData.開始時間,
                                    manDayDetailedData.終了時間,
                                    manDayDetailedData.Minus調整時間,
                                    manDayDetailedData.Plus調整時間,
                                    manDayDetailedData.分類不可,
                                    manDayDetailedData.チャージID
                                );

                                DateTime startTmp = manDayDetailedData.開始時間.Value;
                                // The second half takes a fresh number from the shared counter.
                                // The report itself keeps only the first half's ID.
                                manHourDetID++;

                                //長期業務　２レコード目
                                manDayDetailedData2.工数詳細ID = manHourDetID;
                                // The second half is placed on the start's calendar date, from
                                // midnight to the end's time of day, not on the end's own date.
                                manDayDetailedData2.開始時間 = new DateTime(startTmp.Year, startTmp.Month, startTmp.Day, 0, 0, 0);
                                manDayDetailedData2.終了時間 = new DateTime(startTmp.Year, startTmp.Month, startTmp.Day, dailyReportData.終了時刻.Value.Hour, dailyReportData.終了時刻.Value.Minute, dailyReportData.終了時刻.Value.Second);
                                // The first half ends one second before midnight. A 22:00 start
                                // gives 1:59:59, which is stored as 1 h 59 min.
                                manDayDetailedData.終了時間 = new DateTime(startTmp.Year, startTmp.Month, startTmp.Day, 23, 59, 59);

                                halfSpan = manDayDetailedData2.終了時間.Value - manDayDetailedData2.開始時間.Value;
                                manDayDetailedData2.稼動_時 = halfSpan.Hours;
                                manDayDetailedData2.稼動_分 = halfSpan.Minutes;
                                manDayDetailedData2.Plus調整時間 = new DateTime(startTmp.Year, startTmp.Month, startTmp.Day, 0, 0, 0);

                                //長期業務　１レコード目
                                halfSpan = manDayDetailedData.終了時間.Value - manDayDetailedData.開始時間.Value;
                                manDayDetailedData.稼動_時 = halfSpan.Hours;
                                manDayDetailedData.稼動_分 = halfSpan.Minutes;
                                // The first half's Plus調整時間 becomes 00:01 while the second half's
                                // stays 00:00, so the two halves under one day row differ in this
                                // field.
                                manDayDetailedData.Plus調整時間 = new DateTime(manDayDetailedData.開始時間.Value.Year, manDayDetailedData.開始時間.Value.Month, manDayDetailedData.開始時間.Value.Day, 0, 1, 0);

                                // 上と１レコード目が逆転してるので直す
                                halfSpan = manDayDetailedData2.終了時間.Value - manDayDetailedData2.開始時間.Value;
                                manDayDetailedData2.稼動_時 = halfSpan.Hours;
                                manDayDetailedData2.稼動_分 = halfSpan.Minutes;

                                // Both halves go to the write list. DeleteANDInsert deletes each
                                // ID before inserting it, so saving again replaces them.
                                manDayDetailed.Add(manDayDetailedData);
                                manDayDetailed.Add(manDayDetailedData2);
                            }
                            else
                            {
                                manDayDetailed.Add(manDayDetailedData);
                            }
                        }
                    }
                    else
                    {
                        // The stored detail of an existing entry is looked up by the report's
                        // 工数ID, since the two share a number.
                        manDayDetailedData = CommonProcessLib.Process.manDayDetailed.GetDatasByWorkDetailID2(dailyReportData.工数ID.Value);

                        if (manDayDetailedData == null)
                        {
                            manDayDetailedData = new 工数詳細マスターTableDataSetType();
                            // Raising the counter to the entry's ID keeps later new IDs in this
                            // batch above it. With the counter at 121 and an entry ID of 130, the
                            // next new number is 131.
                            if (dailyReportData.工数ID.Value >= manHourDetID)
                            {
                                manHourDetID = dailyReportData.工数ID.Value;
                            }
                            manDayDetailedData.分類不可 = false;
                            manDayDetailedData.NO3 = dailyReportData.工程ID;
                            CommonClassLib.Types.Db.Tables.PostgreSQL.工程マスターTableDataSetType productionData = CommonProcessLib.Process.ProductionInfo.GetData2(dailyReportData.工程ID);
                            manDayDetailedData.区分３ = productionData.工程名;
                            manDayDetailedData.NO4 = dailyReportData.作業ID;
                            CommonClassLib.Types.Db.Tables.PostgreSQL.作業マスターTableDataSetType workData = CommonProcessLib.Process.WorkInfo.GetData2(dailyReportData.工程ID, dailyReportData.作業ID);
                            manDayDetailedData.区分４ = workData.作業名;
                            manDayDetailedData.NO5 = dailyReportData.作業詳細ID;
                            if (dailyReportData.作業詳細ID != null)
                            {
                                CommonClassLib.Types.Db.Tables.PostgreSQL.作業詳細マスターTableDataSetType workDetailData = CommonProcessLib.Process.WorkDetailInfo.GetData2(dailyReportData.工程ID, dailyReportData.作業ID, dailyReportData.作業詳細ID.Value);
                                manDayDetailedData.区分５ = workDetailData.作業詳細名;
                            }
                            manDayDetailedData.業務詳細ID = 1;
                            manDayDetailedData.チャージID = 1;

                            // 作業指示書Noから、業務ID取得
                            SetDataForWorkID(dailyReportData, ref manDayDetailedData);
                        }
                        工数詳細マスターTableDataSetType manDayDetailed2 = null;
                        System.TimeSpan spantmp = new TimeSpan();

                        // Calendar-date difference, as in the new-entry branch; it decides which
                        // of the branches below runs.
                        spantmp = dailyReportData.終了時刻.Value.Date - dailyReportData.開始時刻.Value.Date;

                        // These fields are refreshed whether the detail was loaded or rebuilt, so
                        // an edited entry overwrites the stored day row and times.
                        manDayDetailedData.工数ID = manDayData.工数ID;
                        // The 作業詳細 name is set again below only when the entry has a 作業詳細.
                        manDayDetailedData.区分５ = null;
                        manDayDetailedData.工数詳細ID = dailyReportData.工数ID.Value;
                        manDayDetailedData.開始時間 = dailyReportData.開始時刻;
                        manDayDetailedData.終了時間 = dailyReportData.終了時刻;
                        // Checked on the entry's own times, before they are moved back below.
                        CheckDataForBusinessTime(manDayDetailedData, dailyReportData, ref manDayDatas, ref manDayIDtmp, inputStaffID, changeHour, changeMinute);

                        // Same previous-business-day shift as for new entries, applied after
                        // CheckDataForBusinessTime has seen the original times.
                        DateTime businessDay = GetBusinessData(dailyReportData.開始時刻.Value, changeHour, changeMinute);
                        if (dailyReportData.開始時刻.Value >= businessDay.Date && dailyReportData.終了時刻.Value < businessDay)
                        {
                            manDayDetailedData.開始時間 = manDayDetailedData.開始時間.Value.AddDays(-1);
                            manDayDetailedData.終了時間 = manDayDetailedData.終了時間.Value.AddDays(-1);
                        }

                        System.TimeSpan detailSpan = new TimeSpan();

                        // The span is taken from the possibly shifted times; moving both by one
                        // day leaves it unchanged.
                        detailSpan = manDayDetailedData.終了時間.Value - manDayDetailedData.開始時間.Value;
                        manDayDetailedData.稼動_時 = detailSpan.Hours;
                        manDayDetailedData.稼動_分 = detailSpan.Minutes;
                        manDayDetailedData.Plus調整時間 = new DateTime(manDayDetailedData.開始時間.Value.Year, manDayDetailedData.開始時間.Value.Month, manDayDetailedData.開始時間.Value.Day, 0, 0, 0);
                        // A loaded detail keeps its stored Minus調整時間; only a rebuilt one gets
                        // midnight.
                        if (manDayDetailedData.Minus調整時間 == null)
                        {
                            manDayDetailedData.Minus調整時間 = new DateTime(manDayDetailedData.開始時間.Value.Year, manDayDetailedData.開始時間.Value.Month, manDayDetailedData.開始時間.Value.Day, 0, 0, 0);
                        }

                        // For a flagged entry, the second half of an earlier split is handled. It
                        // is looked up and refreshed, then either kept or queued for deletion
                        // depending on the entry's current dates and deleteBuffer.
                        if (IsNextDates[count])
                        {
                            DateTime businessDayTmp = dailyReportData.開始時刻.Value;
                            businessDayTmp = new DateTime(businessDayTmp.Year, businessDayTmp.Month, businessDayTmp.Day, 0, 0, 0);
                            // The second half is found by day row, 工程, 作業 and a start at midnight
                            // of the entry's start date, which is how a split stores it. NO3 and
                            // NO4 must have values here.
                            manDayDetailed2 = CommonProcessLib.Process.manDayDetailed.GetDatasBy2(manDayData.工数ID, manDayDetailedData.NO3.Value, manDayDetailedData.NO4.Value, businessDayTmp);
                            if (manDayDetailed2 == null)
                            {
                                // When no stored second half exists, a copy of the current detail
                                // is used instead, keeping its 工数詳細ID and start time.
                                manDayDetailed2 = new 工数詳細マスターTableDataSetType
                                    (
                                        manDayDetailedData.工数詳細ID,
                                        manDayDetailedData.工数ID,
                                        manDayDetailedData.業務ID,
                                        manDayDetailedData.業務詳細ID,
                                        manDayDetailedData.NO1,
                                        manDayDetailedData.区分１,
                                        manDayDetailedData.NO2,
                                        manDayDetailedData.区分２,
                                        manDayDetailedData.NO3,
                                        manDayDetailedData.区分３,
                                        manDayDetailedData.NO4,
                                        manDayDetailedData.区分４,
                                        manDayDetailedData.NO5,
                                        manDayDetailedData.区分５,
                                        manDayDetailedData.備考,
                                        manDayDetailedData.稼動_時,
                                        manDayDetailedData.稼動_分,
                                        manDayDetailedData.開始時間,
                                        manDayDetailedData.終了時間,
                                        manDayDetailedData.Minus調整時間,
                                        manDayDetailedData.Plus調整時間,
                                        manDayDetailedData.分類不可,
                                        manDayDetailedData.チャージID
                                     );
                            }

                            manDayDetailed2.工数ID = manDayData.工数ID;
                            // Its end becomes the entry's end time of day on the start's date, as
                            // in a split.
                            manDayDetailed2.終了時間 = new DateTime(businessDayTmp.Year, businessDayTmp.Month, businessDayTmp.Day, dailyReportData.終了時刻.Value.Hour, dailyReportData.終了時刻.Value.Minute, dailyReportData.終了時刻.Value.Second);
                            manDayDetailed2.NO3 = dailyReportData.工程ID;
                            CommonClassLib.Types.Db.Tables.PostgreSQL.工程マスターTableDataSetType productionData = CommonProcessLib.Process.ProductionInfo.GetData2(dailyReportData.工程ID);
                            manDayDetailed2.区分３ = productionData.工程名;
                            manDayDetailed2.NO4 = dailyReportData.作業ID;
                            CommonClassLib.Types.Db.Tables.PostgreSQL.作業マスターTableDataSetType workData = CommonProcessLib.Process.WorkInfo.GetData2(dailyReportData.工程ID, dailyReportData.作業ID);
                            manDayDetailed2.区分４ = workData.作業名;
                            manDayDetailed2.NO5 = dailyReportData.作業詳細ID;
                            if (dailyReportData.作業詳細ID != null)
                            {
                                CommonClassLib.Types.Db.Tables.PostgreSQL.作業詳細マスターTableDataSetType workDetailData = CommonProcessLib.Process.WorkDetailInfo.GetData2(dailyReportData.工程ID, dailyReportData.作業ID, dailyReportData.作業詳細ID.Value);
                                manDayDetailed2.区分５ = workDetailData.作業詳細名;
                            }
                            manDayDetailed2.業務詳細ID = 1;
                            manDayDetailed2.チャージID = 1;

                            // 作業指示書Noから、業務ID取得
                            SetDataForWorkID(dailyReportData, ref manDayDetailed2);

                            // 長期インターフェイス日報削除対象の場合は長期分は削除対象のデータを修正し、残りのデータのみ保持する。
                            if (deleteBuffer.Contains(manDayDetailedData.工数詳細ID))
                            {
                                deletManDayDetailed.Add(manDayDetailed2);
                            }
                            else if (spantmp.Days > 0)
                            {
                                //長期業務　２レコード目
                                detailSpan = manDayDetailed2.終了時間.Value - manDayDetailed2.開始時間.Value;
                                // The second half's span runs from its own start to the new end; a
                                // midnight start and a 03:00 end give 3 h 0 min.
                                manDayDetailed2.稼動_時 = detailSpan.Hours;
                                manDayDetailed2.稼動_分 = detailSpan.Minutes;

                                //長期業務　１レコード目
                                manDayDetailedData.終了時間 = new DateTime(manDayDetailedData.開始時間.Value.Year, manDayDetailedData.開始時間.Value.Month, manDayDetailedData.開始時間.Value.Day, 23, 59, 59);

                                // The first half now ends at 23:59:59 on its date, so a 22:00
                                // start gives 1 h 59 min.
                                spantmp = manDayDetailedData.終了時間.Value - manDayDetailedData.開始時間.Value;
                                manDayDetailedData.稼動_時 = spantmp.Hours;
                                manDayDetailedData.稼動_分 = spantmp.Minutes;
                                manDayDetailedData.Plus調整時間 = new DateTime(manDayDetailedData.開始時間.Value.Year, manDayDetailedData.開始時間.Value.Month, manDayDetailedData.開始時間.Value.Day, 0, 1, 0);

                                SetDataForWorkID(dailyReportData, ref manDayDetailed2);
                                manDayDetailed.Add(manDayDetailed2);
                            }
                            else
                            {
                                deletManDayDetailed.Add(manDayDetailed2);
                            }

                            // The first half is then deleted or rewritten by the same deleteBuffer
                            // test as its second half.
                            if (deleteBuffer.Contains(manDayDetailedData.工数詳細ID))
                            {
                                deletManDayDetailed.Add(manDayDetailedData);
                            }
                            else
                            {
                                manDayDetailed.Add(manDayDetailedData);
                            }
                        }
                        else if (spantmp.Days > 0)
                        {
                            // Reached when an edited entry spans two dates without its IsNextDates
                            // flag. It is split exactly like a new entry, with the second half
                            // under a fresh ID.
                            spantmp = dailyReportData.終了時刻.Value.Date - dailyReportData.開始時刻.Value.Date;

                            System.TimeSpan entrySpan = new TimeSpan();
                            entrySpan = dailyReportData.終了時刻.Value - dailyReportData.開始時刻.Value;
                            manDayDetailedData.稼動_時 = entrySpan.Hours;
                            manDayDetailedData.稼動_分 = entrySpan.Minutes;

                            //長期業務なのでレコードは2つ登録する
                            工数詳細マスターTableDataSetType manDayDetailedData2 = null;

                            manDayDetailedData2 = new 工数詳細マスターTableDataSetType
                            (
                                manDayDetailedData.工数詳細ID,
                                manDayDetailedData.工数ID,
                                manDayDetailedData.業務ID,
                                manDayDetailedData.業務詳細ID,
                                manDayDetailedData.NO1,
                                manDayDetailedData.区分１,
                                manDayDetailedData.NO2,
                                manDayDetailedData.区分２,
                                manDayDetailedData.NO3,
                                manDayDetailedData.区分３,
                                manDayDetailedData.NO4,
                                manDayDetailedData.区分４,
                                manDayDetailedData.NO5,
                                manDayDetailedData.区分５,
                                manDayDetailedData.備考,
                                manDayDetailedData.稼動_時,
                                manDayDetailedData.稼動_分,
                                manDayDetailedData.開始時間,
                                manDayDetailedData.終了時間,
                                manDayDetailedData.Minus調整時間,
                                manDayDetailedData.Plus調整時間,
                                manDayDetailedData.分類不可,
                                manDayDetailedData.チャージID
                            );

                            DateTime startTmp = manDayDetailedData.開始時間.Value;
                            // Fresh number for the second half, from the same counter as new
                            // reports.
                            manHourDetID++;

                            manDayDetailedData2.工数詳細ID = manHourDetID;
                            manDayDetailedData2.開始時間 = new DateTime(startTmp.Year, startTmp.Month, startTmp.Day, 0, 0, 0);
                            manDayDetailedData2.終了時間 = new DateTime(startTmp.Year, startTmp.Month, startTmp.Day, dailyReportData.終了時刻.Value.Hour, dailyReportData.終了時刻.Value.Minute, dailyReportData.終了時刻.Value.Second);
                            manDayDetailedData.終了時間 = new DateTime(startTmp.Year, startTmp.Month, startTmp.Day, 23, 59, 59);

                            System.TimeSpan halfSpan = new TimeSpan();
                            halfSpan = manDayDetailedData2.終了時間.Value - manDayDetailedData2.開始時間.Value;
                            manDayDetailedData2.稼動_時 = halfSpan.Hours;
                            manDayDetailedData2.稼動_分 = halfSpan.Minutes;
                            manDayDetailedData2.Plus調整時間 = new DateTime(startTmp.Year, startTmp.Month, startTmp.Day, 0, 0, 0);

                            //長期業務　１レコード目
                            halfSpan = manDayDetailedData.終了時間.Value - manDayDetailedData.開始時間.Value;
                            manDayDetailedData.稼動_時 = halfSpan.Hours;
                            manDayDetailedData.稼動_分 = halfSpan.Minutes;
                            manDayDetailedData.Plus調整時間 = new DateTime(manDayDetailedData.開始時間.Value.Year, manDayDetailedData.開始時間.Value.Month, manDayDetailedData.開始時間.Value.Day, 0, 1, 0);

                            // 上と１レコード目が逆転してるので直す
                            halfSpan = manDayDetailedData2.終了時間.Value - manDayDetailedData2.開始時間.Value;
                            manDayDetailedData2.稼動_時 = halfSpan.Hours;
                            manDayDetailedData2.稼動_分 = halfSpan.Minutes;

                            // 長期インターフェイス日報削除対象の場合
                            if (deleteBuffer.Contains(manDayDetailedData.工数詳細ID))
                            {
                                // For an entry being deleted, only the first half is queued here
                                // and the second half built above is dropped. DeleteANDInsert
                                // separately looks up a stored second half by 工程, 作業 and midnight
                                // start.
                                deletManDayDetailed.Add(manDayDetailedData);
                            }
                            else
                            {
                                SetDataForWorkID(dailyReportData, ref manDayDetailedData);
                                SetDataForWorkID(dailyReportData, ref manDayDetailedData2);
                                manDayDetailed.Add(manDayDetailedData);
                                manDayDetailed.Add(manDayDetailedData2);
                            }

                        }
                        else
                        {
                            // Single-date entry: one detail, either written or deleted.
                            manDayDetailedData.工数ID = manDayData.工数ID;
                            manDayDetailedData.NO3 = dailyReportData.工程ID;
                            CommonClassLib.Types.Db.Tables.PostgreSQL.工程マスターTableDataSetType productionData = CommonProcessLib.Process.ProductionInfo.GetData2(dailyReportData.工程ID);
                            manDayDetailedData.区分３ = productionData.工程名;
                            manDayDetailedData.NO4 = dailyReportData.作業ID;
                            CommonClassLib.Types.Db.Tables.PostgreSQL.作業マスターTableDataSetType workData = CommonProcessLib.Process.WorkInfo.GetData2(dailyReportData.工程ID, dailyReportData.作業ID);
                            manDayDetailedData.区分４ = workData.作業名;
                            manDayDetailedData.NO5 = dailyReportData.作業詳細ID;
                            if (dailyReportData.作業詳細ID != null)
                            {
                                CommonClassLib.Types.Db.Tables.PostgreSQL.作業詳細マスターTableDataSetType workDetailData = CommonProcessLib.Process.WorkDetailInfo.GetData2(dailyReportData.工程ID, dailyReportData.作業ID, dailyReportData.作業詳細ID.Value);
                                manDayDetailedData.区分５ = workDetailData.作業詳細名;
                            }

                            // Deletion is decided by the detail's ID, which equals the report's
                            // 工数ID.
                            if (deleteBuffer.Contains(manDayDetailedData.工数詳細ID))
                            {
                                deletManDayDetailed.Add(manDayDetailedData);
                            }
                            else
                            {
                                // 作業指示書Noから、業務ID取得
                                SetDataForWorkID(dailyReportData, ref manDayDetailedData);
                                manDayDetailed.Add(manDayDetailedData);
                            }

                        }

                        // After any branch, these fields are set again on the object already
                        // placed in one of the lists, so the saved row reflects them. This also
                        // restores 区分５, cleared above, when the entry has a 作業詳細.
                        manDayDetailedData.NO3 = dailyReportData.工程ID;
                        CommonClassLib.Types.Db.Tables.PostgreSQL.工程マスターTableDataSetType productionDataa = CommonProcessLib.Process.ProductionInfo.GetData2(dailyReportData.工程ID);
                        manDayDetailedData.区分３ = productionDataa.工程名;
                        manDayDetailedData.NO4 = dailyReportData.作業ID;
                        CommonClassLib.Types.Db.Tables.PostgreSQL.作業マスターTableDataSetType workDataa = CommonProcessLib.Process.WorkInfo.GetData2(dailyReportData.工程ID, dailyReportData.作業ID);
                        manDayDetailedData.区分４ = workDataa.作業名;
                        manDayDetailedData.NO5 = dailyReportData.作業詳細ID;
                        if (dailyReportData.作業詳細ID != null)
                        {
                            CommonClassLib.Types.Db.Tables.PostgreSQL.作業詳細マスターTableDataSetType workDetailData = CommonProcessLib.Process.WorkDetailInfo.GetData2(dailyReportData.工程ID, dailyReportData.作業ID, dailyReportData.作業詳細ID.Value);
                            manDayDetailedData.区分５ = workDetailData.作業詳細名;
                        }
                        // 作業指示書Noから、業務ID取得
                        SetDataForWorkID(dailyReportData, ref manDayDetailedData);
                    }

                    // Advanced for every entry so that IsNextDates stays aligned with Datas.
                    count++;
                }

                Boolean result = false;
                // 削除と登録
                result = DeleteANDInsert(Datas, manDayDatas, manDayDetailed, deletManDayDetailed, deleteBuffer);

                // Commit runs only after DeleteANDInsert finishes without throwing, so all deletes
                // and inserts land together.
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Commit();

                return result;
            }
            catch (Exception ex)
            {
                // Any failure undoes every delete and insert of this call, including the overlap
                // and count checks thrown in DeleteANDInsert. The exception is then passed on to
                // the caller.
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Rollback();
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, after Commit or Rollback.
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Disconnect();
            }
        }

        /// <summary>
        /// Removes one ID from 日報データテーブル, 工数マスター and 工数詳細マスター in one transaction, using the same
        /// value as the key in each table. Detail rows are removed through DeleteByManHour rather
        /// than by detail key.
        /// </summary>
        public static void DeleteData(int manDayID)
        {
            CommonClassLib.Globals.Accessor.Db.PostgreSQL.Connect();
            try
            {
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Begin();

                CommonClassLib.Accessor.Db.Tables.PostgreSQL.日報データテーブルTableAccessor dailyReportAccesser = new CommonClassLib.Accessor.Db.Tables.PostgreSQL.日報データテーブルTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);
                dailyReportAccesser.DeleteByKey(manDayID);

                CommonClassLib.Accessor.Db.Tables.PostgreSQL.工数マスターTableAccessor manDayAccesser = new CommonClassLib.Accessor.Db.Tables.PostgreSQL.工数マスターTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);
                manDayAccesser.DeleteByKey(manDayID);

                CommonClassLib.Accessor.Db.Tables.PostgreSQL.工数詳細マスターTableAccessor manDayDetailedAccesser = new CommonClassLib.Accessor.Db.Tables.PostgreSQL.工数詳細マスターTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);
                manDayDetailedAccesser.DeleteByManHour(manDayID);

                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Commit();
            }
            catch (Exception ex)
            {
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Rollback();
                throw ex;
            }
            finally
            {
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Disconnect();
            }
        }

        /// <summary>
        /// 指定日の日付変更時刻を取得
        /// </summary>
        /// <param name="target"></param>
        /// <param name="Hour"></param>
        /// <param name="Minute"></param>
        /// <returns></returns>
        private static DateTime GetBusinessData(DateTime target, int Hour, int Minute)
        {
            // Keeps only the date of target and puts the given hour and minute on it, with seconds
            // at zero. The 11th at 14:20 with 5 and 30 gives the 11th at 05:30. An hour above 23
            // or a minute above 59 makes the DateTime constructor throw
            // ArgumentOutOfRangeException.
            try
            {
                DateTime businessDate = target;
                businessDate = new DateTime(businessDate.Year, businessDate.Month, businessDate.Day, Hour, Minute, 0);
                return businessDate;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 作業指示書 ⇒　工数詳細マスターの工程名と作業名取得
        /// </summary>
        /// <param name="dailyReportData"></param>
        /// <param name="manDayDetailedData"></param>
        private static void SetDataForWorkID(日報データテーブルTableDataSetType dailyReportData, ref 工数詳細マスターTableDataSetType manDayDetailedData)
        {
            // The detail object is changed in place, and 業務ID is cleared first so an earlier value
            // never survives.
            try
            {
                // 作業指示書Noも訪問ランクも無い日報は、前の業務IDを残さない
                manDayDetailedData.業務ID = null;

                // A work instruction number sets 業務ID from the matching 業務マスター row.
                if (!String.IsNullOrEmpty(dailyReportData.作業指示書No))
                {
                    CommonClassLib.Types.Db.Tables.PostgreSQL.業務マスターTableDataSetType businessDataTmp = CommonProcessLib.Process.BusinessDataInfo.GetData2(dailyReportData.作業指示書No);
                    manDayDetailedData.業務ID = businessDataTmp.業務ID;
                }

                // The visit rank is checked second, so when both are present the rank wins. The
                // rank's name, not its ID, is the key used to find the 業務マスター row.
                if (!String.IsNullOrEmpty(dailyReportData.訪問ランクID))
                {
                    CommonClassLib.Types.Db.Tables.PostgreSQL.訪問ランクマスターTableDataSetType visitRankData = CommonProcessLib.Process.VisitRankInfo.GetData2(dailyReportData.訪問ランクID);
                    CommonClassLib.Types.Db.Tables.PostgreSQL.業務マスターTableDataSetType businessData = CommonProcessLib.Process.BusinessDataInfo.GetData2(visitRankData.訪問ランク名);
                    manDayDetailedData.業務ID = businessData.業務ID;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 削除と登録
        /// </summary>
        /// <param name="Datas"></param>
        /// <param name="manDayDatas"></param>
        /// <param name="manDayDetailed"></param>
        /// <param name="deletManDayDetailed"></param>
        /// <param name="deleteBuffer"></param>
        /// <returns></returns>
        private static bool DeleteANDInsert(List<日報データテーブルTableDataSetType> Datas, List<工数マスターTableDataSetType> manDayDatas, List<工数詳細マスターTableDataSetType> manDayDetailed, List<工数詳細マスターTableDataSetType> deletManDayDetailed, List<int> deleteBuffer)
        {
            // Steps run in a fixed order: collect details of deleted reports, delete details,
            // check and rewrite reports, insert new day rows, rewrite details. Any thrown
            // exception reaches Entry, which rolls everything back.
            try
            {
                //削除
                foreach (int id in deleteBuffer)
                {
                    CommonClassLib.Accessor.Db.Tables.PostgreSQL.日報データテーブルTableAccessor dailyReportAccesser =
                        new CommonClassLib.Accessor.Db.Tables.PostgreSQL.日報データテーブルTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);
                    // A failed select aborts. An ID with no stored report is skipped, so a
                    // deleteBuffer entry for a report that was never saved does nothing.
                    bool blnResult = dailyReportAccesser.SelectByKey(id);
                    if (blnResult == false)
                    {
                        throw new Exception("日報データの取得に失敗しました");
                    }
                    if (dailyReportAccesser.getData().Count == 0)
                    {
                        continue;
                    }

                    CommonClassLib.Types.Db.Tables.PostgreSQL.日報データテーブルTableDataSetType dailyReportDataTmp = dailyReportAccesser.getData(0);
                    // The report is read before it is deleted, because its dates decide below
                    // whether a second detail half must also be removed.
                    dailyReportAccesser.DeleteByKey(id);

                    CommonClassLib.Accessor.Db.Tables.PostgreSQL.工数詳細マスターTableAccessor manDayDetailedAccesser = new CommonClassLib.Accessor.Db.Tables.PostgreSQL.工数詳細マスターTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);
                    // The detail with the same number as the report is its first (or only) half.
                    blnResult = manDayDetailedAccesser.SelectByKey(id);
                    if (blnResult == true && manDayDetailedAccesser.getData().Count != 0)
                    {
                        CommonClassLib.Types.Db.Tables.PostgreSQL.工数詳細マスターTableDataSetType manHourDetDataTmp = manDayDetailedAccesser.getData(0);
                        deletManDayDetailed.Add(manHourDetDataTmp);

                        //まだあれば消す。
                        System.TimeSpan spantmp = new TimeSpan();

                        // Calendar-date difference of the deleted report, the same test Entry uses
                        // to split.
                        spantmp = dailyReportDataTmp.終了時刻.Value.Date - dailyReportDataTmp.開始時刻.Value.Date;

                        if (spantmp.Days > 0)
                        {
                            DateTime startTmp = manHourDetDataTmp.開始時間.Value;
                            startTmp = new DateTime(startTmp.Year, startTmp.Month, startTmp.Day, 0, 0, 0);
                            // The second half is found by the same key Entry uses: day row, 工程, 作業
                            // and midnight of the first half's start date.
                            blnResult = manDayDetailedAccesser.SelectByKey2(manHourDetDataTmp.工数ID.Value, manHourDetDataTmp.NO3.Value, manHourDetDataTmp.NO4.Value, startTmp);
                            if (blnResult == true)
                            {
                                CommonClassLib.Types.Db.Tables.PostgreSQL.工数詳細マスターTableDataSetType manHourDetDataTmp2 = manDayDetailedAccesser.getData(0);
                                deletManDayDetailed.Add(manHourDetDataTmp2);
                            }
                        }
                    }
                }

                // 工数詳細マスターを削除する
                foreach (工数詳細マスターTableDataSetType manDayDatailed in deletManDayDetailed)
                {
                    CommonClassLib.Accessor.Db.Tables.PostgreSQL.工数詳細マスターTableAccessor manDayDetailedAccesser = new CommonClassLib.Accessor.Db.Tables.PostgreSQL.工数詳細マスターTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);
                    // A detail can be queued twice, once by Entry and once by the lookup above, so
                    // a zero count is accepted. Only removing more than one row for a key counts
                    // as a failure.
                    int intResult = manDayDetailedAccesser.DeleteByKey(manDayDatailed.工数詳細ID);
                    if (intResult > 1)
                    {
                        string strMessage = String.Format("工数詳細マスターから削除対象のデータ削除に失敗しました。{0}もう一度、登録ボタンを押してください", System.Environment.NewLine);
                        throw new Exception(strMessage);
                    }
                }

                foreach (日報データテーブルTableDataSetType data in Datas)
                {
                    // Every entry has a 工数ID by now, since Entry numbered the new ones. Entries in
                    // deleteBuffer were removed above and are not written again.
                    if (deleteBuffer.Contains(data.工数ID.Value) == false)
                    {
                        // 指定した日報データ "以外"を取得
                        List<日報データテーブルTableDataSetType> checkDatas = CommonProcessLib.Process.DailyReportDataInfo.GetDataForNoConnect(data.社員ID, data.開始時刻.Value, data.終了時刻.Value);
                        // The check gets the entry, the IDs being deleted, and the stored reports
                        // for the same staff member in the entry's time range. A false result
                        // raises the overlap message.
                        Boolean blnResult = Check.Check.checkDateForTargetData(data, deleteBuffer, checkDatas);
                        if (!blnResult)
                        {
                            //重複データ存在時
                            string strMessage = String.Format("既に登録されている作業時間が含まれています。{0}作業時間を修正してください",
                                System.Environment.NewLine);
                            throw new Exception(strMessage);
                        }

                        CommonClassLib.Accessor.Db.Tables.PostgreSQL.日報データテーブルTableAccessor dailyReportAccesser = new CommonClassLib.Accessor.Db.Tables.PostgreSQL.日報データテーブルTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);
                        // Delete then insert acts as an update for an existing report and as a
                        // plain insert for a new one, where nothing is deleted. Only -1 counts as
                        // a delete failure.
                        int intResult = dailyReportAccesser.DeleteByKey(data.工数ID.Value);
                        if (intResult == -1)
                        {
                            string strMessage = String.Format("{0}から工数ID[{1}]の日報情報削除に失敗しました。{2}もう一度、登録ボタンを押してください", "日報データテーブル", data.工数ID.Value, System.Environment.NewLine);
                            throw new Exception(strMessage);
                        }

                        intResult = dailyReportAccesser.Insert(data);
                        if (intResult != 1)
                        {
                            string strMessage = String.Format("{0}から工数ID[{1}]の日報情報登録に失敗しました。{2}もう一度、登録ボタンを押してください", "日報データテーブル", data.工数ID.Value, System.Environment.NewLine);
                            throw new Exception(strMessage);
                        }
                    }
                }

                // 工数マスターへ登録
                foreach (工数マスターTableDataSetType manData in manDayDatas)
                {
                    CommonClassLib.Accessor.Db.Tables.PostgreSQL.工数マスターTableAccessor manDayAccesser = new CommonClassLib.Accessor.Db.Tables.PostgreSQL.工数マスターTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);
                    // Only day rows created in Entry are in this list, so each insert adds a new
                    // 工数ID.
                    int intResult = manDayAccesser.Insert(manData);
                    if (intResult != 1)
                    {
                        string strMessage = String.Format("{0}から工数ID[{1}]の工数マスター情報登録に失敗しました。{2}もう一度、登録ボタンを押してください", "工数マスターテーブル", manData.工数ID, System.Environment.NewLine);
                        throw new Exception(strMessage);
                    }
                }

                // 工数詳細マスターを登録
                foreach (工数詳細マスターTableDataSetType manDayDatailed in manDayDetailed)
                {
                    CommonClassLib.Accessor.Db.Tables.PostgreSQL.工数詳細マスターTableAccessor manDayDetailedAccesser = new CommonClassLib.Accessor.Db.Tables.PostgreSQL.工数詳細マスターTableAccessor(CommonClassLib.Globals.Accessor.Db.PostgreSQL);
                    // Deleting by key first lets a loaded detail be replaced, while a new one is
                    // simply inserted.
                    manDayDetailedAccesser.DeleteByKey(manDayDatailed.工数詳細ID);

                    int intResult = manDayDetailedAccesser.Insert(manDayDatailed);
                    if (intResult != 1)
                    {
                        string strMessage = String.Format("{0}から工数詳細ID[{1}]の工数詳細マスター情報登録に失敗しました。{2}もう一度、登録ボタンを押してください", "工数詳細マスターテーブル", manDayDatailed.工数詳細ID, System.Environment.NewLine);
                        throw new Exception(strMessage);
                    }
                }

                return true;
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Must see the detail times as entered, before Entry shifts them back. manDayID is passed
        /// by ref, so Entry's counter advances when a day row is created here. manDayDatas gains
        /// the new row, so later entries in the batch reuse it.
        /// </summary>
        private static 工数詳細マスターTableDataSetType CheckDataForBusinessTime(工数詳細マスターTableDataSetType target, 日報データテーブルTableDataSetType Data, ref List<工数マスターTableDataSetType> manDayDatas, ref int manDayID, string inputStaffID, int Hour, int Minute)
        {
            try
            {
                System.DateTime datetmp = new DateTime();
                datetmp = GetBusinessData(target.開始時間.Value, Hour, Minute);
                // The same test as in Entry: with change time 05:00, a detail ending at 04:00
                // belongs to the previous date.
                if (target.開始時間.Value >= datetmp.Date && target.終了時間.Value < datetmp)
                {
                    DateTime newTarget = target.開始時間.Value.AddDays(-1);
                    // The batch list is searched before the database, so at most one new row is
                    // created per previous date per batch.
                    工数マスターTableDataSetType manhourData = manDayDatas.Find(m => m.日付 == newTarget.Date) ?? CommonProcessLib.Process.manDayInfo.GetData2(Data.社員ID, newTarget.Date);
                    if (manhourData == null)
                    {
                        manDayID++;
                        manhourData = new 工数マスターTableDataSetType();
                        manhourData.工数ID = manDayID;
                        manhourData.社員ID = Data.社員ID;
                        manhourData.日付 = newTarget.Date;
                        manhourData.入力社員ID = int.Parse(inputStaffID);
                        manhourData.入力日 = System.DateTime.Now;
                        manDayDatas.Add(manhourData);
                    }
                    // Only 工数ID changes; the detail's times are left for Entry to shift.
                    target.工数ID = manhourData.工数ID;
                }
                return target;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
