/*
 * Copies an Excel template into a temp folder under the current directory and fills one sheet per
 * employee: a row of dates, colored cell ranges for each report entry's time span, and a legend of
 * up to eight process colors with hour totals. OutPutData drives the whole run and builds
 * dictionaryCalendar (date to column), which GetRangeOfCells needs to place each day's cells.
 * OutPut adds each entry's hours to dictionaryManDay, which is reset for every employee, then
 * paints the entry through GetRangeOfCells. Progress goes through the owning form, and SetIsCancel
 * (called from the UI thread) is polled by CheckCancel between steps. The workbook is closed on
 * any exception and released in every case.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using CommonClassLib.Types;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

using CommonProcessLib.Control.Operation;
using CommonProcessLib.ExcelOutput;
using CommonProcessLib.Process;

namespace DailyReportOutput
{
    public class DailyReportExcelOutPut
    {
        //
        // 定数定義
        //
        private const double MINUTE_SPAN = 2;

        /// <summary>
        /// Cell for the employee name: the first argument of the Set*ForRange calls is the column
        /// and the second is the row, so this is column 2, row 1.
        /// </summary>
        private const int Name_X = 2;
        private const int Name_Y = 1;


        /// <summary>
        /// Cell at column 8, row 2 that receives the time the sheet was made.
        /// </summary>
        private const int CreateDate_X = 8;
        private const int CreateDate_Y = 2;

        /// <summary>
        /// Legend entries per legend line; the legend starts at column 2, row 486, and each line
        /// uses two rows (name row, then hours row).
        /// </summary>
        private const int WorkColorMax = 6;
        private const int WorkColor_X = 2;
        private const int WorkColor_Y = 486;


        /// <summary>
        /// Dates are written along row 3 starting at column 2, one column per day of the target
        /// range.
        /// </summary>
        private const int Calendar_X = 2;
        private const int Calendar_Y = 3;
        private const int Calendar_Width = 8;
        private const int Calendar_Height = 3;

        private const int Point_X = 2;
        private const int Point_Y = 5;
        private const int Size_Width = 8;
        private const int Size_Height = 484;




        //
        // フィールド変数定義
        //
        protected const int COLOR_VIEW_MAX = 8;

        
        
        /// <summary>
        /// Report rows keyed by employee ID; each key becomes one sheet and is passed to
        /// StaffInfo.GetData for the name.
        /// </summary>
        private Dictionary<int, List<日報データテーブルTableDataSetType>> dictionaryDatas;
        /// <summary>
        /// Bar whose Value and Maximum are read here; increments go through the form so they run on
        /// the UI thread.
        /// </summary>
        private ProgressBar createDataProgress;
        /// <summary>
        /// Color rows keyed by process ID (工程ID) in ascending order, which fixes legend order;
        /// every report row's 工程ID must be a key or OutPut throws KeyNotFoundException.
        /// </summary>
        private SortedList<int, 色マスターTableDataSetType> dictionaryColor;
        /// <summary>
        /// Hours per process ID for the current employee; recreated with a zero for every
        /// dictionaryColor key before each sheet is filled.
        /// </summary>
        private Dictionary<int, double> dictionaryManDay;
        /// <summary>
        /// Date to column map built from targetDates; GetRangeOfCells throws KeyNotFoundException
        /// for a piece on a date outside the range.
        /// </summary>
        private Dictionary<DateTime, int> dictionaryCalendar;
        private DailyReportOutputProgressForm form;
        /// <summary>
        /// Written by SetIsCancel on the UI thread and read by CheckCancel on the export thread.
        /// </summary>
        private bool IsCancel;

        private Rectangle rect;

        /// <summary>
        /// Daily time window: entries are clamped into it, and the grid's first row (row 5) stands
        /// for defStartTime's hour.
        /// </summary>
        private TimeSpan defStartTime;
        private TimeSpan defEndTime;

        //
        // クラス変数定義
        //
        protected string targetUser;
        /// <summary>
        /// Inclusive date range used for both the date row and the output file name.
        /// </summary>
        protected CommonClassLib.Types.Range<System.DateTime> targetDates;

        //
        // コンストラクタ
        //
        public DailyReportExcelOutPut(Dictionary<int, List<日報データテーブルTableDataSetType>> dictionaryDatas, SortedList<int, 色マスターTableDataSetType> dictionaryColor, ProgressBar createDataProgress, CommonClassLib.Types.Range<DateTime> targetDates, string targetUser, TimeSpan defStartTime, TimeSpan defEndTime, DailyReportOutputProgressForm form)
        {
            try
            {
                // Only these three are checked; a null form or targetDates shows up later during
                // OutPutData.
                if (dictionaryDatas == null || dictionaryColor == null || createDataProgress == null)
                {
                    throw new Exception("データが不正です");
                }
                else
                {
                    this.dictionaryDatas = dictionaryDatas;
                    this.dictionaryColor = dictionaryColor;
                    this.createDataProgress = createDataProgress;
                    this.targetDates = targetDates;
                    this.targetUser = targetUser;
                    this.defStartTime = defStartTime;
                    this.defEndTime = defEndTime;
                    this.form = form;
                    this.IsCancel = false;

                    // 処理する矩形
                    Point pt = new Point { X = Point_X, Y = Point_Y };
                    Size szWidthHeight = new Size { Width = Size_Width, Height = Size_Height };
                    this.rect = new Rectangle { Location = pt, Size = szWidthHeight };
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        //
        // メソッド
        //
        public void SetIsCancel()
        {
            // Only raises the flag; the export stops at its next CheckCancel, so an Excel call
            // already running finishes first.
            this.IsCancel = true;
        }

        /// <summary>
        /// Called between units of work; OutPutData catches the resulting CancelException, closes
        /// the book and rethrows its message as a plain Exception.
        /// </summary>
        private void CheckCancel()
        {
            if (this.IsCancel == true)
            {
                throw new CancelException("日報出力を中断しました");
            }
        }


        // 表示する
        public bool OutPutData()
        {
            // Both paths are the process's current working directory plus a fixed suffix, so they
            // move if the current directory changes.
            string fileCopyFrom = System.IO.Directory.GetCurrentDirectory() + FixedNumber.FixedNumberClass.FILE_PATH;
            string fileCopyTo = System.IO.Directory.GetCurrentDirectory() + FixedNumber.FixedNumberClass.FILE_PATH_TEMP;

            DateTime startDate = this.targetDates.Start;
            DateTime endDate = this.targetDates.End;

            // Example: 2024-01-05 to 2024-01-31 for user "A" gives "【日報】20240105-20240131(A).xls".
            // The true argument lets FileOperation.Copy overwrite an earlier copy.
            string fileCopyName = string.Format(FixedNumber.FixedNumberClass.FILE_NAME_TEMPLATE, string.Format("{0:D4}", startDate.Year), string.Format("{0:D2}", startDate.Month), string.Format("{0:D2}", startDate.Day), string.Format("{0:D4}", endDate.Year), string.Format("{0:D2}", endDate.Month), string.Format("{0:D2}", endDate.Day), this.targetUser);

            FileOperation.Copy(fileCopyFrom, fileCopyTo, fileCopyName, true);

            // All later writes go to this copy, not to the template file.
            ExcelObject copyFileExcel = new ExcelObject(false, false, fileCopyTo + fileCopyName);

            // The name read here is passed to DeleteSheet after all employee sheets are made,
            // removing that sheet from the output.
            string originalSheetName = copyFileExcel.GetActivateBookName();

            try
            {
                // カレンダー作成
                {
                    // Inclusive day count: Jan 5 to Jan 7 gives span.Days 2, so the loop runs i =
                    // 0..2 and fills columns 2, 3 and 4 with "2024年1月5日" and so on.
                    TimeSpan span = this.targetDates.End.Date - this.targetDates.Start.Date;

                    this.dictionaryCalendar = new Dictionary<DateTime, int>();

                    for (int i = 0; i <= span.Days; i++)
                    {
                        DateTime targetDate = this.targetDates.Start.AddDays(i);
                        this.dictionaryCalendar.Add(targetDate.Date, (Calendar_X + i));

                        int calValueX = Calendar_X + i;
                        int calValueY = Calendar_Y;

                        string text = string.Format("{0}年{1}月{2}日", targetDate.Year, targetDate.Month, targetDate.Day);

                        copyFileExcel.SetTextForRange(calValueX, calValueY, calValueX, calValueY, text);


                        CheckCancel();
                    }
                }

                // プログレスバー処理
                this.createDataProgress.Value = 0;
                this.createDataProgress.Minimum = 0;
                this.createDataProgress.Maximum = 100;

                // Total number of report rows across all employees, counted only to size the
                // progress bar.
                int count = 0;

                foreach (int key in this.dictionaryDatas.Keys)
                {
                    List<日報データテーブルTableDataSetType> datas = this.dictionaryDatas[key];

                    foreach (日報データテーブルTableDataSetType dataRow in datas)
                    {
                        count++;
                    }

                    CheckCancel();
                }

                // One step per report row, one per legend color per employee and one for the final
                // sheet deletion; e.g. 2 employees, 5 colors and 30 rows give 2*5+30+1 = 41.
                int max = (this.dictionaryDatas.Count * this.dictionaryColor.Count) + count + 1;

                this.form.progressBarMax(max);

                // Returned to the caller; it stays false when every employee's list is empty,
                // since OutPut then never runs.
                bool blSuccessfull = false;

                foreach (int key in this.dictionaryDatas.Keys)
                {
                    // Fresh totals per employee so one sheet's hours never carry into the next.
                    this.dictionaryManDay = new Dictionary<int,double>();

                    foreach (int colorKey in this.dictionaryColor.Keys)
                    {
                        this.dictionaryManDay.Add(colorKey, 0);
                    }

                    List<日報データテーブルTableDataSetType> datas = this.dictionaryDatas[key];
                    
                    // 作成者ごとにシート作成し、データをセットする
                    copyFileExcel.ExcelSheetCopy();


                    // The employee key is a 社員ID; the name goes both into the name cell and onto
                    // the sheet tab.
                    社員マスターTableDataSetType userRow = StaffInfo.GetData(key).Get社員();

                    copyFileExcel.SetTextForRange(Name_X, Name_Y, Name_X, Name_Y, userRow.氏名);
                    copyFileExcel.SetSheetName(userRow.氏名);
                    // DateTime.Now.ToString uses the current culture's date and time format.
                    copyFileExcel.SetTextForRange(CreateDate_X, CreateDate_Y, CreateDate_X, CreateDate_Y, DateTime.Now.ToString());

                    foreach (日報データテーブルTableDataSetType dataRow in datas)
                    {
                        int workId = dataRow.工程ID;

                        工程マスターTableDataSetType workMasterRow = WorkMasterInfo.GetData(workId);

                        string colorId = workMasterRow.色ID;

                        色マスターTableDataSetType colorTableRow = CommonProcessLib.Process.Color.GetData(colorId, "0");

                        blSuccessfull = OutPut(copyFileExcel, dataRow, colorTableRow.色名);

                        if (blSuccessfull == false)
                        {
                            throw new Exception("出力エラー発生");
                        }
                        else
                        {
                            // One progress step per report row, matching the row count in max.
                            this.form.progressBar(1);
                        }

                        CheckCancel();
                    }

                    // Legend position; it also counts entries against COLOR_VIEW_MAX.
                    int number = 0;

                    foreach (int colorKey in this.dictionaryColor.Keys)
                    {
                        if (number >= COLOR_VIEW_MAX)
                        {
                            break;
                        }

                        色マスターTableDataSetType workColorRow = this.dictionaryColor[colorKey];

                        double day = this.dictionaryManDay[colorKey];

                        // dictionaryColor keys are process IDs, so the legend label is the process
                        // name for that ID.
                        工程マスターTableDataSetType workMasterRow = WorkMasterInfo.GetData(colorKey);


                        // Legend wrap. Example: number 7 gives legendRow 1, column 2+7-6=3, row
                        // 486+2=488.
                        int legendRow = number / WorkColorMax;

                        int legendRowFirst = WorkColorMax * legendRow;
                        int legendRowOffset = 0;

                        // Two rows per completed legend line, so legendRowOffset is 2 * legendRow.
                        for (int i = 0; i < legendRow; i++)
                        {
                            legendRowOffset += 2;
                        }


                        copyFileExcel.SetColorForRange(WorkColor_X + number - legendRowFirst, WorkColor_Y + legendRowOffset, WorkColor_X + number - legendRowFirst, WorkColor_Y + legendRowOffset, workColorRow.色名);
                        copyFileExcel.SetTextForRange(WorkColor_X + number - legendRowFirst, WorkColor_Y + legendRowOffset, WorkColor_X + number - legendRowFirst, WorkColor_Y + legendRowOffset, workMasterRow.工程名);

                        // Two decimals, e.g. 7.456 hours becomes 7.46 and is written as "7.46 h"
                        // in the row under the legend name.
                        day = this.RoundOff(day , 2);

                        string dayInput = string.Format("{0} h", day);

                        copyFileExcel.SetTextForRange(WorkColor_X + number - legendRowFirst, WorkColor_Y + legendRowOffset + 1, WorkColor_X + number - legendRowFirst, WorkColor_Y + legendRowOffset + 1, dayInput);

                        this.form.progressBar(1);
                        CheckCancel();

                        CheckCancel();
                        number++;
                    }

                    CheckCancel();
                }

                // Runs only after every employee sheet exists, so the sheet named by
                // originalSheetName is dropped from the result.
                copyFileExcel.DeleteSheet(originalSheetName);

                // The single extra step counted by the "+ 1" in max.
                this.form.progressBar(1);

                // Fills the bar when fewer steps ran than counted, e.g. with more than eight
                // colors the legend loop stops early and skips the remaining color steps.
                if (this.createDataProgress.Value != this.createDataProgress.Maximum)
                {
                    this.form.progressBar(this.createDataProgress.Maximum - this.createDataProgress.Value);
                }
                // Shows the finished workbook to the user; Release in finally still runs after
                // this.
                copyFileExcel.Visible(true);

                return blSuccessfull;


            }
            catch (System.IO.IOException ex)
            {
                // File errors close the workbook and pass the exception up unchanged.
                copyFileExcel.CloseBook();
                throw ex;
            }

            catch (CancelException ex)
            {
                // Cancellation closes the workbook and reaches the caller as a general Exception
                // carrying the cancel message.
                copyFileExcel.CloseBook();
                throw new Exception(ex.Message);
            }
            catch(Exception ex)
            {
                copyFileExcel.CloseBook();
                throw ex;
            }
            finally
            {
                // Runs on success as well as failure, after the book is shown or closed.
                if (copyFileExcel != null)
                {
                    copyFileExcel.Release();
                }
            }
        }

        /// <summary>
        /// Adds the entry's raw duration in hours to its process total, then paints the clamped
        /// span; e.g. 07:00 to 09:00 with an 08:00 start adds 2 h but paints only 08:00 to 09:00.
        /// Returns true or throws, and the colour used is the dictionaryColor entry for the 工程ID.
        /// </summary>
        private bool OutPut(ExcelObject excel, 日報データテーブルTableDataSetType data, string color)
        {
            try
            {
                色マスターTableDataSetType dictionaryKeyColor = this.dictionaryColor[data.工程ID];

                TimeSpan timeSpan = data.終了時刻.Value - data.開始時刻.Value;
                this.dictionaryManDay[data.工程ID] += timeSpan.TotalHours;

                GetRangeOfCells(excel, data.開始時刻.Value, data.終了時刻.Value, dictionaryKeyColor.色名);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            
        }


        /// <summary>
        /// Clamps the start to defStartTime on its own day and the end to defEndTime on its own
        /// day, splits the span by day, and colors each day's piece in that date's column. Example
        /// with an 08:00 start, piece 09:15 to 10:30: start row = 30 + ceil(7.5) + 5 = 43, end row
        /// = 60 + 15 + 5 - 1 = 79. The returned Rectangle is always empty.
        /// </summary>
        private Rectangle GetRangeOfCells(ExcelObject excel, DateTime startTime, DateTime endTime, string color)
        {
            try
            {
                DateTime defStartTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, this.defStartTime.Hours, this.defStartTime.Minutes, this.defStartTime.Seconds);

                TimeSpan startSpan = startTime - defStartTime;

                if (startSpan.TotalMinutes < 0)
                {
                    startTime = defStartTime;
                }

                DateTime defEndTime = new DateTime(endTime.Year, endTime.Month, endTime.Day, this.defEndTime.Hours, this.defEndTime.Minutes, this.defEndTime.Seconds);

                TimeSpan endSpan = defEndTime - endTime;

                if (endSpan.TotalMinutes < 0)
                {
                    endTime = defEndTime;
                }


                // Whole days between the clamped ends; a negative value (end date before start
                // date) makes the loop below run zero times.
                TimeSpan daySpan = endTime.Date - startTime.Date;


                for (int i = 0; i <= daySpan.Days; i++)
                {
                    DateTime tmpStartTime = new DateTime(startTime.AddDays(i).Year, startTime.AddDays(i).Month, startTime.AddDays(i).Day);
                    DateTime tmpEndTime = new DateTime(endTime.Year, endTime.Month, endTime.Day);

                    // Multi-day entry: the first day runs from the start to defEndTime, middle
                    // days cover the full window, and the last day runs from defStartTime to the
                    // end; e.g. 22:00 day 1 to 09:00 day 2 gives 22:00 to 23:59 and 08:00 to
                    // 09:00.
                    if (0 < daySpan.Days)
                    {
                        if (i == daySpan.Days)
                        {
                            tmpEndTime = endTime;
                        }
                        else
                        {
                            tmpEndTime = new DateTime(tmpStartTime.Year, tmpStartTime.Month, tmpStartTime.Day, this.defEndTime.Hours, this.defEndTime.Minutes, this.defEndTime.Seconds);
                        }

                        if (i != 0)
                        {
                            tmpStartTime = new DateTime(tmpStartTime.Year, tmpStartTime.Month, tmpStartTime.Day, this.defStartTime.Hours, this.defStartTime.Minutes, this.defStartTime.Seconds);
                        }
                        else 
                        {
                            tmpStartTime = startTime;
                        }
                    }
                    else
                    {
                        // Single-day entry: the piece is just the clamped start and end.
                        tmpStartTime = startTime;

                        if (daySpan.Days == 0)
                        {
                            tmpEndTime = endTime;
                        }
                        else
                        {
                            tmpEndTime = new DateTime(tmpStartTime.Year, tmpStartTime.Month, tmpStartTime.Day, this.defEndTime.Hours, this.defEndTime.Minutes, this.defEndTime.Seconds);
                        }
                    }

                    TimeSpan tmpTimeSpan = tmpEndTime - tmpStartTime;

                    // Skips an empty piece, or one whose end comes before its start, for example after clamping.
                    if (tmpTimeSpan.TotalMinutes <= 0)
                    {
                        continue;
                    }

                    double startPoint_X = ((tmpStartTime.Hour - this.defStartTime.Hours) * 60) / MINUTE_SPAN;
                    double startPoint_Y = tmpStartTime.Minute / MINUTE_SPAN;

                    double start_X = Math.Ceiling(startPoint_X);
                    double start_Y = Math.Ceiling(startPoint_Y);

                    double StartSum = start_X + start_Y + 5;

                    double endPoint_X = ((tmpEndTime.Hour - this.defStartTime.Hours) * 60) / MINUTE_SPAN;
                    double endPoint_Y = tmpEndTime.Minute / MINUTE_SPAN;

                    double end_X = Math.Ceiling(endPoint_X);
                    double end_Y = Math.Ceiling(endPoint_Y);

                    // Minus one makes the end exclusive, so back-to-back entries do not share a
                    // row.
                    double endSum = end_X + end_Y + 5 - 1;

                    // Column of the piece's own date from the date row built in OutPutData.
                    int column = dictionaryCalendar[tmpStartTime.Date];

                    excel.SetColorForRange(column, Convert.ToInt32(StartSum), column, Convert.ToInt32(endSum), color);
                }

                return new Rectangle();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rounds halves upward at the given decimals: 1.234 with 2 digits gives floor(123.4 + 0.5)
        /// / 100 = 1.23, and -0.5 with 0 digits gives 0.
        /// </summary>
        public double RoundOff(double roundValue, int digits)
        {
            double value = Math.Pow(10, digits);
            return Math.Floor(roundValue * value + 0.5) / value;
        }
    }
}
