/*
 * Validates daily-report rows (日報データテーブル) edited in a DataGridView. Single start/end pairs are
 * checked with a message box, while list checks scan the rows, color the first offending grid row
 * with StaticClass.ALERT_COLOR and return a failure. The list checks assume grid row i shows
 * Datas[i], and the null, order-number, overlap and run checks skip rows whose 工数ID is in
 * deleteBuffer. Overlaps are tested against stored rows, either through SQL that excludes the grid
 * and delete-buffer IDs or in memory. Gaps are measured against the 日付変更時刻 day-change time from
 * system info, and unbroken runs of work are measured by CheckDataForDates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Color = System.Drawing.Color;

using CommonClassLib.Types;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

using CommonProcessLib.Process;

using WrkPln.Static;


namespace WrkPln.Check
{
	/// <summary>
	/// Holds only static members and constants; no state is kept between calls.
	/// </summary>
	public class Check
	{
		#region クラス定義
		// チェック処理結果
		public enum DATA_CHECK_ENUM
		{
			/// <summary>
			/// Returned by the row-scanning checks; OK means no row was flagged, and
			/// checkOrderShareMiss also returns the two error values for its own two cases.
			/// </summary>
			OK
		   , START_DATE_ERROE
		   , END_DATE_ERROE
		}
		#endregion

		#region 定数定義
		// 判定区分ステータス「0」
		public const string DIVISION_ZERO = "0";

		// 判定区分ステータス「1」
		public const string DIVISION_ONE = "1";

		// 判定区分ステータス「2」
		public const string DIVISION_TWO = "2";
		#endregion

		#region １．入力チェック
		/// <summary>
		/// （確認用）社員は作業内容を登録しない
		/// </summary>
		/// <param name="Datas"></param>
		/// <returns></returns>
		public static bool CheckNoSetData(List<日報データテーブルTableDataSetType> Datas)
		{
			foreach (日報データテーブルTableDataSetType wkData in Datas)
			{
			}
			return true;
		}

		/// <summary>
		/// 判定区分の取得
		/// </summary>
		public static string GetJudgmentDivision(int productionID, int workID)
		{
			try
			{
                // If WorkInfo.GetData yields null for this production/work pair, reading 判定区分
                // throws NullReferenceException, which is rethrown.
                作業マスターTableDataSetType 作業マスターData = WorkInfo.GetData(productionID, workID);
				
                return 作業マスターData.判定区分;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// DataGridView の指定された行の背景色を設定する
		/// </summary>
		/// <param name="row">行</param>
		/// <param name="backColor">設定する色</param>
		public static void SetDataGridViewCellBackColor(DataGridViewRow row, Color backColor)
		{
			try
			{
				// Sets the row's default style, so every cell in the row shows the color unless
				// that cell has its own BackColor; passing Color.Empty lets the row fall back to
				// the grid's default.
				row.DefaultCellStyle.BackColor = backColor;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 入力された行の中に、開始時間と終了時間が同一値または、
		/// 開始時間が終了時間を超えているかをチェックを行う
		/// </summary>
		/// <returns>true:OK、false:値セットが無効</returns>
		public static bool CheckStartDateANDEndDate(DateTime startDate, DateTime endDate)
		{
			try
			{
                // Reversal is tested before equality, and each failure shows its own message and
                // returns false, so callers need not show another; e.g. 10:00→09:00 gives the
                // reversal message and 10:00→10:00 the same-time message.
                string msg;
				// 終了時間が開始時間を下回った場合
				if (endDate < startDate)
				{
					// エラーを表示
					msg = string.Format("開始時間と終了時間の指定が逆転しています。\n\r時間を変更してください。");
					MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					return false;
				}

				// 終了時間と開始時間が同じ場合
				if (startDate.Equals(endDate))
				{
					// エラーを表示
					msg = string.Format("開始時間と終了時間が同一です。\n\r時間を変更してください。");
					MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					return false;
				}

				// 正常
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			 }
		}

		/// <summary>
		/// 入力された行の中に、開始時刻～終了時刻を24時間を超えているかをチェックを行う
		/// </summary>
		/// <returns>true:OK、false:値セットが無効</returns>
		public static bool CheckTwentyFourDate(DateTime startDate, DateTime endDate)
		{
			try
			{
				// 時間を比較
                if ((endDate - startDate).Days > 0)
				{
                    // TimeSpan.Days counts whole days, truncated, so a span of exactly 24 hours
                    // already fails: 09:00 to 09:00 the next day gives Days 1, while 09:00 to
                    // 08:59 the next day gives 0 and passes. A reversed pair gives a zero or
                    // negative Days and passes here, so ordering is left to
                    // CheckStartDateANDEndDate.
                    string msg = string.Format("終了時間が開始時間まで 24 時間を越えています。\n\r時間を変更してください。");
                    MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);      
					return false;
				}

				// 正常
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region ２．エラーチェック
		#region 存在チェック
		/// <summary>
		/// 開始時間と終了時間がデータ範囲内にあるかチェック
		/// </summary>
		/// <param name="startDate">判定を行う開始時間</param>
		/// <param name="endDate">判定を行う終了時間</param>
        /// <param name="deleteBuffer">削除バッファ</param>
        /// <param name="checkDBData">判定対象のDBデータ</param>
		/// <returns></returns>
        public static bool checkDataForControl(DateTime startDate
                                             , DateTime endDate
                                             , List<int> deleteBuffer
                                             , List<日報データテーブルTableDataSetType> checkDBData)
		{
			try
			{
				// データをセット
				日報データテーブルTableDataSetType nowData = new 日報データテーブルTableDataSetType();
				// The temporary row has a null 工数ID, so checkDateForTargetData compares it with
				// every row in checkDBData that is not in deleteBuffer.
				nowData.開始時刻 = startDate;
                nowData.終了時刻 = endDate;

                return checkDateForTargetData(nowData, deleteBuffer, checkDBData);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// グリッド内の開始時間と終了時間を見て nullのものが無いかをチェックする
		/// </summary>
        /// <param name="deleteBuffer">削除バッファ</param>
		/// <param name="Datas">日報データテーブルTableDataSetType</param>
		/// <param name="grid">データグリッド</param>
        /// <returns></returns>
		public static Check.DATA_CHECK_ENUM checkDatasForDateAsNull(List<int> deleteBuffer
                                                                  , List<日報データテーブルTableDataSetType> Datas
                                                                  , DataGridView grid)
		{
			try
			{
                int iDataCount = Datas.Count;
                for (int iDataCt = 0; iDataCt < iDataCount; iDataCt++)
                {
                    日報データテーブルTableDataSetType data = Datas[iDataCt];
                    // The scan stops at the first row missing a time and colors only that row; a
                    // row missing both times reports END_DATE_ERROE because the end is tested
                    // first. grid must have at least as many rows as Datas.
                    if (data.工数ID.HasValue && deleteBuffer.Contains(data.工数ID.Value)) continue;

                    // 終了時刻で NULLをチェック
                    if (!data.終了時刻.HasValue)
                    {
                        // 背景を赤
                        SetDataGridViewCellBackColor(grid.Rows[iDataCt], StaticClass.ALERT_COLOR);
                        return DATA_CHECK_ENUM.END_DATE_ERROE;
                    }

                    // 開始時刻で NULLをチェック
                    if (!data.開始時刻.HasValue)
                    {
                        // 背景を赤
                        SetDataGridViewCellBackColor(grid.Rows[iDataCt], StaticClass.ALERT_COLOR);
                        return DATA_CHECK_ENUM.START_DATE_ERROE;
                    }
                }

				// 正常
				return DATA_CHECK_ENUM.OK;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
    
		/// <summary>
		/// グリッド内の作業指示書が 'share' か 'miss' かをチェックする
		/// </summary>
        /// <param name="deleteBuffer">削除バッファ</param>
		/// <param name="Datas">日報データテーブルTableDataSetType</param>
		/// <param name="grid">データグリッド</param>
        /// <returns></returns>
		public static Check.DATA_CHECK_ENUM checkOrderShareMiss(List<int> deleteBuffer
                                                              , List<日報データテーブルTableDataSetType> Datas
                                                              , DataGridView grid)
		{
			try
			{
                int iDataCount = Datas.Count;
                for (int iDataCt = 0; iDataCt < iDataCount; iDataCt++)
                {
                    日報データテーブルTableDataSetType data = Datas[iDataCt];

                    if (data.工数ID.HasValue && deleteBuffer.Contains(data.工数ID.Value)) continue;
                    // The comparisons are exact and case-sensitive; "share" returns
                    // END_DATE_ERROE, "miss" returns START_DATE_ERROE, and the scan stops at the
                    // first such row.
                    string ordereNo = data.作業指示書No;

                    // 作業指示書Noがshareの場合
                    if (ordereNo == "share")
                    {
                        // 背景を赤
                        SetDataGridViewCellBackColor(grid.Rows[iDataCt], StaticClass.ALERT_COLOR);
                        return DATA_CHECK_ENUM.END_DATE_ERROE;
                    }

                    // 作業指示書Noがmissの場合
                    if (ordereNo == "miss")
                    {
                        // 背景を赤
                        SetDataGridViewCellBackColor(grid.Rows[iDataCt], StaticClass.ALERT_COLOR);
                        return DATA_CHECK_ENUM.START_DATE_ERROE;
                    }
                }

				// 正常
				return DATA_CHECK_ENUM.OK;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 開始時間と終了時間がデータ範囲内にあるかチェック
		/// </summary>
        /// <param name="deleteBuffer">削除バッファ</param>
		/// <param name="grid">個々の工数管理の中の工数情報一覧</param>
		/// <returns></returns>
		public static bool checkDatesForDB(List<int> deleteBuffer
                                         , int staffId
                                         , List<日報データテーブルTableDataSetType> Datas
                                         , DataGridView grid)
		{
			try
			{
                int iCellCount = grid.ColumnCount;

                int iDataCount = Datas.Count;
                for (int iDataCt = 0; iDataCt < iDataCount; iDataCt++)
				{
					// 日報データのデータをセットする
					日報データテーブルTableDataSetType nowData = Datas[iDataCt];
                    if (nowData.工数ID.HasValue && deleteBuffer.Contains(nowData.工数ID.Value)) continue;

                    // .Value throws InvalidOperationException on a null time, so
                    // checkDatasForDateAsNull must pass first. checkDateForDB2 excludes every grid
                    // row's 工数ID from its query, so each row is compared only with stored rows
                    // outside the grid, not with the other grid rows.
                    bool judg = checkDateForDB2(Datas, deleteBuffer, staffId, nowData.工数ID, nowData.開始時刻.Value, nowData.終了時刻.Value);

                    // 戻り値により背景色を変える
                    // 重なっている場合 , ある
                    if (!judg)
                    {
                        //  背景を赤
                        grid.Rows[iDataCt].DefaultCellStyle.BackColor = StaticClass.ALERT_COLOR;
                        // Stops at the first overlap; rows already passed were reset to
                        // Color.Empty, and later rows keep their current color.
                        return false;
                    }
                    else
                    {
                        // 背景を白
                        grid.Rows[iDataCt].DefaultCellStyle.BackColor = Color.Empty;
                    }
				}

				// 正常
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// 空白と実働時間のチェックを行う
        /// </summary>
		/// <param name="deleteBuffer">削除バッファ</param>
        /// <param name="Datas"></param>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static bool checkLossesDateForData(List<int> deleteBuffer
                                                , int staffId
                                                , List<日報データテーブルTableDataSetType> Datas
                                                , DataGridView grid)
        {
            try
            {
                int iDataCount = Datas.Count;
                for (int iDataCt = 0; iDataCt < iDataCount; iDataCt++)
                {
                    日報データテーブルTableDataSetType data = Datas[iDataCt];
                }

				return true;
            }
			catch (Exception ex)
			{
				throw ex;
			}
        }


        /// <summary>
        /// 日報データをリスト化する
        /// </summary>
        /// <param name="gridDatas">グリッドデータ</param>
        /// <param name="deleteBuffer">削除バッファ</param>
        /// <param name="staffId">社員ID</param>
        /// <param name="manDayId">工数ID</param>
        /// <param name="startDate">開始時刻</param>
        /// <param name="endDate">終了時刻</param>
        /// <returns></returns>
        public static List<object> GetDatasByForRepetition(List<日報データテーブルTableDataSetType> gridDatas
                                                          , List<int> deleteBuffer
                                                          , int staffId
                                                          , int? manDayId
                                                          , DateTime startDate
                                                          , DateTime endDate)
        {
            try
            {
                // notInDatas is empty when no grid row has a 工数ID and deleteBuffer is empty, so
                // the query is then limited only by staff and time.
                string notInDatas = GetAppendSQLForNotEquals(gridDatas, deleteBuffer);
                // Half-open overlap test: a stored row matches when it starts before endDate and
                // ends after startDate. Against a new 10:00–12:00, a stored 11:00–13:00 matches,
                // but 12:00–13:00 does not because touching ends don't count. A stored row with
                // NULL 終了時刻 makes the SQL comparison NULL, so it is not returned.
                string sql = "SELECT {0} FROM 日報データテーブル WHERE {1} = {2} AND {3} < '{4}' AND {5} > '{6}' {7}";
                string whereSql = string.Format(sql
                                                    , 日報データテーブルTableFieldsType.工数ID.Name
                                                    , 日報データテーブルTableFieldsType.社員ID.Name
                                                    , staffId
                                                    , 日報データテーブルTableFieldsType.開始時刻.Name
                                                    , endDate
                                                    , 日報データテーブルTableFieldsType.終了時刻.Name
                                                    , startDate
                                                    , notInDatas);

                CommonProcessLib.DirectDbAccess.process.DbAccesser process = new CommonProcessLib.DirectDbAccess.process.DbAccesser();
                // Only the 工数ID column is selected, and checkDateForDB2 uses only the number of
                // rows returned.
                List<object> manDayIDDatas = process.SelectData2(whereSql);

                return manDayIDDatas;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// SQL文に文字列として格納する文を返す
        /// </summary>
        /// <param name="gridDatas">グリッドデータ</param>
        /// <param name="deleteBuffer">削除バッファ</param>
        /// <returns></returns>
        private static string GetAppendSQLForNotEquals(List<日報データテーブルTableDataSetType> gridDatas
                                                     , List<int> deleteBuffer)
        {
            try
            {
                string notInDatas = string.Empty;
                // Example: grid rows with 工数ID 5 and 7 and deleteBuffer {9} give " AND 工数ID <> 5
                // AND 工数ID <> 7 AND 工数ID <> 9". Grid rows without an ID add nothing, and a
                // repeated ID only repeats a clause. Stored copies of rows in the grid, and of
                // rows about to be deleted, therefore never count as conflicts.
                foreach (日報データテーブルTableDataSetType data in gridDatas)
                {
                    if (data.工数ID.HasValue)
                    {
                        notInDatas += string.Format(" AND {0} <> {1}", 日報データテーブルTableFieldsType.工数ID.Name, data.工数ID);
                    }
                }

                foreach (int manDayId in deleteBuffer)
                {
                    notInDatas += string.Format(" AND {0} <> {1}", 日報データテーブルTableFieldsType.工数ID.Name, manDayId);
                }

                return notInDatas;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 日報データテーブルの範囲内に存在するかチェック
        /// </summary>
        /// <param name="gridDatas">グリッドデータ</param>
        /// <param name="deleteBuffer">削除バッファ</param>
        /// <param name="staffId">社員ID</param>
        /// <param name="manDayId">工数ID</param>
        /// <param name="startDate">開始時刻</param>
        /// <param name="endDate">終了時刻</param>
        /// <returns></returns>
        public static bool checkDateForDB2(List<日報データテーブルTableDataSetType> gridDatas
                                         , List<int> deleteBuffer
                                         , int staffId
                                         , int? manDayId
                                         , DateTime startDate
                                         , DateTime endDate)
        {
            try
            {
                bool judg = false;
                List<object> manDayIDDatas = GetDatasByForRepetition(gridDatas, deleteBuffer, staffId, manDayId, startDate, endDate);
                // true means no stored row outside the grid and delete buffer overlaps the range.
                if (manDayIDDatas.Count == 0)
                {
                    judg = true;
                }
                else
                {
                    judg = false;
                }

                return judg;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 開始時間と終了時間がデータ範囲内にあるかチェック
        /// </summary>
        /// <param name="manDayId">工数ID</param>
        /// <param name="startDate">判定を行う開始時間</param>
        /// <param name="endDate">判定を行う終了時間</param>
        /// <param name="deleteBuffer">削除バッファ</param>
        /// <returns></returns>
        public static bool checkDateForDB(List<int> deleteBuffer
                                        , int staffId
                                        , int? manDayId
                                        , DateTime startDate
                                        , DateTime endDate)
        {
            try
            {
                // Unlike checkDateForDB2, the stored rows are fetched first and compared in memory
                // by checkDateForTargetData.
                List<日報データテーブルTableDataSetType> checkDBData = DailyReportDataInfo.GetDatasByForNULL(staffId, startDate, endDate);
 
                // データをセット
                日報データテーブルTableDataSetType nowData = new 日報データテーブルTableDataSetType();
                // Setting the row's own 工数ID lets the comparison skip its stored copy.
                nowData.工数ID = manDayId;
                nowData.開始時刻 = startDate;
                nowData.終了時刻 = endDate;

                return checkDateForTargetData(nowData, deleteBuffer, checkDBData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 日報データテーブルの範囲内に存在するかチェック
        /// </summary>
        /// <param name="nowData">入力データ</param>
        /// <param name="deleteBuffer">削除バッファ</param>
        /// <param name="checkDBDatas">判定対象のDBデータ</param>
        /// <returns></returns>
        public static bool checkDateForTargetData(日報データテーブルTableDataSetType nowData
                                                , List<int> deleteBuffer
                                                , List<日報データテーブルTableDataSetType> checkDBDatas)
        {
            // データの重なりをチェックする
            foreach (日報データテーブルTableDataSetType CheckDBData in checkDBDatas)
            {
                // もしデータベースから取得しようとするデータが、
                // 削除バッファに入っている場合は、チェックを行わない
                bool isCntinue = false;
                // Linear scan of deleteBuffer; a stored row with a null 工数ID never equals an int
                // here, so it is never skipped.
                foreach (int cntinueID in deleteBuffer)
                {
                    if (cntinueID == CheckDBData.工数ID)
                    {
                        // 入っているので、次のデータを探す
                        isCntinue = true;
                        break;
                    }
                }

                if (isCntinue)
                {
                    continue;
                }

                // 判定しようとしているデータと、データベースからの取得データが同じではない場合
                if ((nowData.工数ID == null) || (!CheckDBData.工数ID.Equals(nowData.工数ID)))
                {
                    // 開始時刻が終了時刻を下回っており && 終了時刻は開始時刻を超えているか
                    if ( (nowData.開始時刻 < CheckDBData.終了時刻)
                      && (nowData.終了時刻 > CheckDBData.開始時刻))
                    {
                        // Strict comparisons mean ranges that only touch do not overlap:
                        // 10:00–12:00 against a stored 12:00–13:00 passes. A null stored 終了時刻
                        // makes this lifted comparison false, so open-ended stored rows fall
                        // through to the next test.
                        return false;
                    }

                    // 終了時刻がNULL && もし登録する時間がそのデータの開始時刻と等しい ( １分UPとして判定する)
                    if (CheckDBData.終了時刻 == null
                      && (nowData.開始時刻 == CheckDBData.開始時刻))
                    {
                        // An open-ended stored row blocks only an entry starting at exactly its
                        // start: a stored 09:00 with no end rejects 09:00–10:00 but not
                        // 08:00–10:00.
                        return false;
                    }
                }
            }

            // Also returned when checkDBDatas is empty.
            return true;
        }

        /// <summary>
        /// グリッド内に欠落している日付が無いかをチェックを行う
        /// </summary>
        /// <param name="staffID">社員ID</param>
        /// <param name="Datas">データ</param>
        /// <param name="systemData">システム情報</param>
        /// <param name="deleteBuffer">削除バッファ</param>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <returns></returns>
        public static bool CheckDataForMissingDate(int staffID
                                                 , List<日報データテーブルTableDataSetType> Datas
                                                 , システム情報マスターTableDataSetType systemData
                                                 , List<int> deleteBuffer
                                                 , DataGridView grid
                                                 , ref string errMsg)
        {
            try
            {
                DateTime? startDateMin = null;
                DateTime? endDateMax = null;

                // 詳細を引数でもらう
                if (Datas.Count == 0)
                {
                    return true;
                }

                #region データの最大と最小の時刻を取得
                // A bound that is still null takes the row's value even when that value is null
                // too, so the first non-null time seeds it. Rows in deleteBuffer are included in
                // these bounds.
                for (int i = 0; i < Datas.Count; i++)
                {
                    日報データテーブルTableDataSetType data = Datas[i];

                    //　対象社員の登録された条件と違う場合（最小値）
                    if (!startDateMin.HasValue)
                    {
                        startDateMin = data.開始時刻;
                    }
                    else
                    {
                        // 有効なデータの場合
                        if (data.開始時刻.HasValue)
                        {
                            if (data.開始時刻.Value < startDateMin)
                            {
                                startDateMin = data.開始時刻.Value;
                            }
                        }
                    }

                    //　対象社員の登録された条件と違う場合（最大値）
                    if (!endDateMax.HasValue)
                    {
                        endDateMax = data.終了時刻;
                    }
                    else
                    {
                        // 有効なデータの場合
                        if (data.終了時刻.HasValue)
                        {
                            if (data.終了時刻.Value > endDateMax)
                            {
                                endDateMax = data.終了時刻.Value;
                            }
                        }
                    }
                }
                #endregion

                if (!startDateMin.HasValue || !endDateMax.HasValue)
                {
                    // No row has a start or no row has an end, so there is no range to check.
                    return true;
                }

                // 日付ラインを整える
                SetDateLine(ref startDateMin, ref endDateMax, systemData);

                #region 期間内にある最大、および最小時刻での日報データを抽出
                string notInDatas = GetAppendSQLForNotEquals(Datas, deleteBuffer);
                // Fetches the staff's stored rows inside the aligned window, minus grid and
                // deleteBuffer IDs, so the grid's own values take the place of their stored
                // copies.
                List<日報データテーブルTableDataSetType> dbDatas = DailyReportDataInfo.GetDatasByForRepetition(staffID, startDateMin.Value, endDateMax.Value, notInDatas);

                // ソートを行うリストを作成
                SortedList<DateTime, 日報データテーブルTableDataSetType> sortList = new SortedList<DateTime, 日報データテーブルTableDataSetType>();

                // DBから取得したデータを、空白と実働時間の確認用リストに登録する
                foreach (日報データテーブルTableDataSetType data in dbDatas)
                {
                    // Keyed by start time, so of two rows with the same start only the first added
                    // is kept; .Value throws if a stored row lacks a start.
                    if (!sortList.ContainsKey(data.開始時刻.Value))
                    {
                        sortList.Add(data.開始時刻.Value, data);
                    }
                }
                #endregion

                #region 最大、および最小の時刻を入力データとチェック
                for (int i = 0; i < Datas.Count; i++)
                {
                    日報データテーブルTableDataSetType data = Datas[i];

                    if (data.工数ID.HasValue && deleteBuffer.Contains(data.工数ID.Value)) continue;
                    // 同一時刻が取得データの中にない場合は、登録する
                    if (!sortList.ContainsKey(data.開始時刻.Value))
                    {
                        // Grid rows are added after stored ones, so a stored row wins when both
                        // start at the same moment; a grid row with a null start throws here
                        // unless checkDatasForDateAsNull has already rejected it.
                        sortList.Add(data.開始時刻.Value, data);
                    }
                } 
                #endregion

                #region 空白と実働時間のチェックを行う
                // リストの件数を取得
                int iCount = sortList.Keys.Count;

                // エラー件数
                int errCount = 0;

                // 判定結果を保持
                bool isOk = true;

                // リストの日付分を処理する
                for (int iLstCt = 0; iLstCt < iCount; iLstCt++)
                {
                    // 開始時刻を取得
                    IList<DateTime> keys = sortList.Keys;
                    // Keys come in ascending start order, so each row is compared with the one
                    // starting next; rows lacking a time are skipped, and a next row lacking a
                    // time ends that pair's check.
                    DateTime nowStart = keys[iLstCt];
                    日報データテーブルTableDataSetType nowData = sortList[nowStart];

                    /* 実働時間のチェック */
                    if (nowData.開始時刻.HasValue && nowData.終了時刻.HasValue)
                    {
                        // 現在のデータが最終レコードの場合はここで処理終了
                        if (iCount == (iLstCt + 1))
                        {
                            break;
                        }

                        // 次のレコードを取得
                        DateTime nextKey = keys[iLstCt + 1];
                        日報データテーブルTableDataSetType nextData = sortList[nextKey];

                        if (nextData.開始時刻.HasValue && nextData.終了時刻.HasValue)
                        {
                            // 現在の終了時刻と 次の開始時刻を比較する
                            if (nowData.終了時刻.Value < nextData.開始時刻.Value)
                            {
                                // A gap exists when this row ends before the next starts; it is
                                // accepted only if a day-change moment lies inside it.
                                DateTime? addDay = nowData.終了時刻;

                                // 日付変更時刻 is read as four characters, HHmm: "0530" gives 5 and 30;
                                // a shorter string throws IndexOutOfRangeException.
                                int iHour = Convert.ToInt32(systemData.日付変更時刻[0] + "" + systemData.日付変更時刻[1]);
                                int iMin = Convert.ToInt32(systemData.日付変更時刻[2] + "" + systemData.日付変更時刻[3]);

                                // 日付変更時刻までを設定する
                                DateTime dtChgStart = (DateTime)addDay;
                                // The day-change moment is taken on the day after this row's end
                                // when both that day's change time and its 23:59 are no later than
                                // endDateMax; otherwise it is taken on the end's own day.
                                dtChgStart = new DateTime(dtChgStart.Year, dtChgStart.Month, dtChgStart.Day, iHour, iMin, 0);
                                DateTime dtChgEnd = (DateTime)addDay;
                                dtChgEnd = new DateTime(dtChgEnd.Year, dtChgEnd.Month, dtChgEnd.Day, 23, 59, 0);

                                //　日付をまたぐ処理を行う必要があるか判定する
                                if ((dtChgStart <= endDateMax) && (dtChgEnd <= endDateMax))
                                {
                                    // 日付を進める
                                    addDay = ((DateTime)addDay).AddDays(1);
                                }

                                // 加算行った日付時刻
                                addDay = new DateTime(((DateTime)addDay).Year, ((DateTime)addDay).Month, ((DateTime)addDay).Day, iHour, iMin, 0);

                                // 加算行った日付時刻が終了時刻以前 または 次の開始時刻を超えている場合（同一業務日内の空白）
                                if (!((DateTime)addDay > nowData.終了時刻.Value) || !((DateTime)addDay <= nextData.開始時刻.Value))
                                {
                                    // Reported unless the chosen day-change moment is after this
                                    // row's end and no later than the next start. With a 05:00
                                    // change time and a window running past day 1, 18:00 on day 1
                                    // followed by 08:00 on day 2 gives day 2 05:00 inside the gap
                                    // and passes. 12:00 then 13:00 on day 1 gives the same moment,
                                    // which is past the next start, so that gap is reported.
                                    errCount++;
                                    if (!string.IsNullOrEmpty(errMsg))
                                    {
                                        errMsg += Environment.NewLine;
                                    }
                                    // Every gap is reported, not just the first: messages are
                                    // numbered from 1, separated by new lines and appended to
                                    // whatever errMsg already held.
                                    errMsg += string.Format("({2})開始時刻【{0}】～終了時刻【{1}】のデータが存在していません。", ((DateTime)nowData.終了時刻).ToString("yyyy/MM/dd HH:mm"), nextData.開始時刻.Value.ToString("yyyy/MM/dd HH:mm"), errCount);

                                    isOk = false;
                                }
                            }
                        }
                    }
                }
                #endregion

                return isOk;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 続けて（前の終了時刻＝次の開始時刻で）56時間以上の勤務が入っていないかをチェックする。
        /// 削除バッファの行は見ない。56時間以上続く行は背景を赤にする
        /// </summary>
        /// <returns>true:OK、false:56時間以上の勤務あり</returns>
        public static bool CheckDataForDates(List<日報データテーブルTableDataSetType> Datas, List<int> deleteBuffer, DataGridView grid)
        {
            List<int> order = new List<int>();
            for (int i = 0; i < Datas.Count; i++)
            {
                // Only rows with both times and not in deleteBuffer take part; order holds their
                // indexes into Datas, which also index the grid rows.
                if (Datas[i].開始時刻.HasValue && Datas[i].終了時刻.HasValue && !(Datas[i].工数ID.HasValue && deleteBuffer.Contains(Datas[i].工数ID.Value)))
                {
                    order.Add(i);
                }
            }
            // Sorted by start; List.Sort is not stable, so rows with equal starts may come in
            // either order.
            order.Sort((a, b) => Datas[a].開始時刻.Value.CompareTo(Datas[b].開始時刻.Value));

            // order[first]～order[i-1] が続けて入っている行
            int first = 0;
            // i runs one past the end so the last run is also measured; with no rows the loop does
            // not run and the result is true.
            for (int i = 1; i <= order.Count; i++)
            {
                // A run continues only while the next start exactly equals the previous end; a
                // one-minute difference starts a new run.
                if (i < order.Count && Datas[order[i]].開始時刻 == Datas[order[i - 1]].終了時刻)
                {
                    continue;
                }
                // Run length is the last end minus the first start. Example: 00:00–20:00, then
                // 20:00–16:00 the next day, then 16:00–08:00 the day after, chain into exactly 56
                // hours and fail; moving the third start to 16:01 splits them into runs of 40 and
                // 16 hours, and both pass.
                if (Datas[order[i - 1]].終了時刻.Value - Datas[order[first]].開始時刻.Value >= TimeSpan.FromHours(56))
                {
                    for (int j = first; j < i; j++)
                    {
                        SetDataGridViewCellBackColor(grid.Rows[order[j]], StaticClass.ALERT_COLOR);
                    }
                    // Only the first failing run is colored, and no row's color is reset here.
                    return false;
                }
                first = i;
            }
            return true;
        }

        /// <summary>
        /// 日付のラインを綺麗に揃える
        /// </summary>
        /// <param name="startDateMin"></param>
        /// <param name="endDateMax"></param>
        /// <param name="systemData"></param>
        /// <returns></returns>
        private static void SetDateLine(ref DateTime? startDateMin, ref DateTime? endDateMax, システム情報マスターTableDataSetType systemData)
        {
            try
            {

                // 日付変更時刻までを設定する (シフトタイム指定時刻)
                int iHour = Convert.ToInt32(systemData.日付変更時刻[0] + "" + systemData.日付変更時刻[1]);
                // Same HHmm reading as in CheckDataForMissingDate; both refs must hold values,
                // which CheckDataForMissingDate ensures by returning early otherwise.
                int iMin = Convert.ToInt32(systemData.日付変更時刻[2] + "" + systemData.日付変更時刻[3]);
                // シフトタイム指定時刻内にある場合
                DateTime dtStart = startDateMin.Value;
                dtStart = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, 0, 0, 0);
                DateTime dtEnd = startDateMin.Value;
                dtEnd = new DateTime(dtEnd.Year, dtEnd.Month, dtEnd.Day, iHour, iMin, 0);
                // A start between midnight and the change time belongs to the previous business
                // day: with 05:00, 03:00 on day 2 becomes 05:00 on day 1, while 09:00 on day 2
                // becomes 05:00 on day 2.
                if (dtStart <= startDateMin.Value && dtEnd > startDateMin.Value)
                {
                    startDateMin = startDateMin.Value.AddDays(-1);
                }
                startDateMin = new DateTime(startDateMin.Value.Year, startDateMin.Value.Month, startDateMin.Value.Day, iHour, iMin, 0);

                // 日付変更時刻までを設定する (日付変更時刻)
                DateTime dtChgStart = endDateMax.Value;
                dtChgStart = new DateTime(dtChgStart.Year, dtChgStart.Month, dtChgStart.Day, iHour, iMin, 0);
                DateTime dtChgEnd = endDateMax.Value;
                dtChgEnd = new DateTime(dtChgEnd.Year, dtChgEnd.Month, dtChgEnd.Day, 23, 59, 0);
                //　シフトタイム指定時刻超え かつ 23時59分越えは日付を＋１日する
                if ((dtChgStart <= endDateMax.Value) && (dtChgEnd <= endDateMax))
                {
                    // 日付を進める
                    endDateMax = endDateMax.Value.AddDays(1);
                }
                // The end moves to the next day only when it is at or after both the change time
                // and 23:59 of its day, and then its time is set to the change time. With 05:00,
                // 23:59 on day 2 becomes 05:00 on day 3, and 02:00 on day 2 becomes 05:00 on day
                // 2.
                endDateMax = new DateTime(endDateMax.Value.Year, endDateMax.Value.Month, endDateMax.Value.Day, iHour, iMin, 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        #endregion

    }
}
