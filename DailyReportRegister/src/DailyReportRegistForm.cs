/*
 * Runs a Windows Forms screen for querying, adding and registering one staff member's daily work
 * records. Loading reads the system information master, whose four-character day-change time sets
 * the query window and is passed into validation and registration. It also fills the staff and
 * production lists and creates dgvControl, which wraps gridDatas and keeps a buffer of pending
 * deletions. The other handlers use systemData and dgvControl, so they rely on that load having
 * succeeded. A query clears the grid and reloads it from the database; insert adds validated rows
 * to the grid; register runs a chain of checks and then saves through ActionEntry.Entry, after
 * which the saved rows are shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Windows.Forms;                                    

using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonProcessLib;
using CommonProcessLib.Control.ControlData;
using CommonControlsLib.Controls;
using DailyReportRegister.Control;
using DailyReportRegister.Objects;

using Data = WrkPln.Data;
using Check = WrkPln.Check;
using DailyReportRegister.Action.Entry;
                   
using CommonProcessLib.Process;

using Entry = DailyReportRegister.Action.Entry.ActionEntry;

namespace DailyReportRegister
{
    public partial class DailyReportRegistForm : Form
    {
        /// <summary>
        /// Largest span, in whole days, that a query may cover. The pickup handler compares it with
        /// an inclusive day count, so a 90-day range is allowed and a 91-day range is refused.
        /// </summary>
        private const int REFER_DAY_MAX = 90;

        /// <summary>
        /// Formats year, month, day, hour and minute with zero padding so the text fits the
        /// "0000/00/00 00:00" mask of the grid's start and end columns. For example, year 7, month
        /// 3, day 5, hour 9 and minute 7 give "0007/03/05 09:07". Seconds are dropped.
        /// </summary>
        private const string DATETIME_FORMAT = "{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}";

        /// <summary>
        /// Cap on rows taken from a single query. Rows past this count are removed from the fetched
        /// list before anything is displayed.
        /// </summary>
        private const int DATA_MAX_COUNT = 10000;

        /// <summary>表示データ</summary>
        DailyReportDataGridViewControl dgvControl;
        /// <summary>表示条件保持用</summary>
        PickupColumn picCol;

        /// <summary>
        /// Start of the last query window: the chosen start date at the day-change time from the
        /// system information master.
        /// </summary>
        private DateTime StartDateForPickup;

        /// <summary>
        /// End of the last query window: one second before the day-change time on the day after the
        /// chosen end date. With a change time of "0500", it is 04:59:59 on that next day.
        /// </summary>
        private DateTime EndDateForPickup;

        /// <summary>システム情報マスターテーブルデータセット</summary>
        private システム情報マスターTableDataSetType systemData;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DailyReportRegistForm()
        {
            // Builds the controls and hooks up the event handlers; every other member of this form
            // relies on it.
            InitializeComponent();
        }


        /// <summary>
        /// Prepares the screen. Any failure in the steps below shows its message and closes the
        /// form.
        /// </summary>
        private void DailyReportRegistForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Adds the revision from Globals.InitParam.VERSION to the window caption. The
                // closing prompt takes its text from LblTitle, so the revision does not appear
                // there.
                this.Text = string.Format("{0} [Rev {1}]", this.Text, Globals.InitParam.VERSION);

                // Turns on scrolling and resets the scroll position to the top-left corner, as the
                // following comment says.
                this.AutoScroll = true;
                //スクロール位置を0に戻しておく( X:0に Y:0にする)
                this.AutoScrollPosition = new Point(0, 0);

                //作業指示書Noは編集不可
                this.drpWorkIndicationNo.Enabled = false;
                // Visit rank starts disabled as well. drpWork_SelectedIndexChanged later enables
                // either this box or the work-instruction box, depending on the judgment division
                // for the chosen production and work.
                this.drpVisitRank.Enabled = false;

                //システム情報マスター
                systemData = SystemInformationMaster.GetData();
                // The pickup handler reads characters 0–1 of this value as the hour and characters
                // 2–3 as the minute. Because of that, a null value or any length other than four
                // is rejected here, before the form can be used.
                if (systemData.日付変更時刻 == null || systemData.日付変更時刻.Length != 4)
                {
                    // The thrown message goes to the catch below, which shows it and closes the
                    // form.
                    throw new Exception("システム情報マスターの日付変更時刻に不備があります。\n\rマスターを再度確認してください");
                }

                grpAll.Clear();

                // Turns each staff entry returned by StaffInfo.GetWithoutGoOffWorkDay into its 社員
                // row, so the name combo can be filled from master rows. Per the designer, the
                // combo reads 社員ID as the id and 氏名 as the name.
                List<社員マスターTableDataSetType> Datas = new List<社員マスターTableDataSetType>();

                foreach (CommonProcessLib.Types.StaffData Data in StaffInfo.GetWithoutGoOffWorkDay())
                {
                    Datas.Add(Data.Get社員());
                }

                // Fills the staff combo. Preselection of the logged-in user follows, but only when
                // that user's ID is among the items.
                drpName.Create(Datas.ToArray(), false);

                //ログインしているユーザーの名前を取得する
                string id = CommonProcessLib.Types.LoginUserData.getID().ToString();
                //その名前がDDLに存在するか確認する
                if (drpName.ItemExist(id))
                {
                    //存在しているのであれば選択済みにする
                    drpName.ItemSelect(id);
                }

                // Only users whose permission code is "1" can change the staff selection. All
                // other users keep whatever preselection was made above.
                if (!(CommonProcessLib.Types.LoginUserData.StaffData.Get社員情報().権限コード.Equals("1")))
                {
                    //コードが違う場合は操作出来ないようにする
                    {
                        // Once disabled, the staff combo cannot be changed for the rest of the
                        // session, so every query and registration uses the preselected staff
                        // member.
                        this.drpName.Enabled = false;
                    }
                }
                //照会開始日初期表示は、システム日付
                this.dtpStartDateForPickup.Value = DateTime.Now;
                //照会終了日初期表示は、システム日付
                this.dtpEndDateForPickup.Value = DateTime.Now;

                // Fills the production list. Passing null to ItemSelect leaves nothing chosen, so
                // the user must pick a production, and that choice starts the work, detail and
                // instruction chain.
                this.drpProduction.Create(CommonProcessLib.Process.ProductionInfo.GetDatas().ToArray(), true);
                this.drpProduction.ItemSelect(null);

                //追加入力ブロックの開始日に現在時刻を設定
                this.dtpStartDateForNewData.Value = DateTime.Now;
                // Both new-entry date pickers default to today. The time boxes keep the text set
                // in the designer until the user edits them.
                this.dtpEndDateForNewData.Value = DateTime.Now;

                // Builds the grid control last. If an earlier step throws, dgvControl stays unset,
                // and the form is closed anyway.
                CreateDataGridViewControlData();
            }
            catch (Exception exp)
            {
                // Shows the failure reason before the form is closed.
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                // Close raises FormClosing, so even after a load failure the user is still asked
                // to confirm closing.
                this.Close();
            }
        }

        
        /// <summary>
        /// 作業指示書Noドロップダウンリストから他の行へのFocus移動時に、存在確認を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drpWorkIndicationNo_Validating(object sender, CancelEventArgs e)
        {
            // Checks the typed work-instruction number against the current list before focus may
            // leave the box.
            try
            {
                CustomComboBox drp_shijisho = (CustomComboBox)sender;

                // With an empty list (for example, right after a Clear), the typed text is wiped
                // and focus may leave without an error.
                if (drp_shijisho.Items.Count == 0)
                    {
                        ((CustomComboBox)sender).Text = string.Empty;
                        return;
                    }

                // Each item's ToString() is compared with the box text using exact, case-sensitive
                // string equality, and the first match accepts the entry.
                // drpWork_SelectedIndexChanged always appends an empty-string item, so an empty
                // box passes this check.
                foreach (object Data in drp_shijisho.Items)
                {
                    string text = Data.ToString();
                    if (text.Equals(drp_shijisho.Text))
                        return;
                }

                // No item matched: the user is told and the text is cleared.
                var mes = "存在しない作業指示書 No です。\r\n 正しい作業指示書 No を入力してください";
                MessageBox.Show(mes, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                drp_shijisho.Text = string.Empty;
                // Cancelling the Validating event keeps focus in the box until a valid number is
                // typed or the box is emptied.
                e.Cancel = true;

            }
            catch(Exception exp)
            {
                // Errors are only shown. e.Cancel is not set, so focus may still leave the box.
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
        }


        /// <summary>
        /// DataGridViewの初期化処理
        /// </summary>
        private void CreateDataGridViewControlData()
        {
            // Gathers one item source per combo-box column of the grid, keyed by the column
            // position from GridColumnIndexEnum. Only the production entry passes true as its
            // third argument.
            List<DataGridViewControlData> controlData = new List<DataGridViewControlData>();

            controlData.Add(new DataGridViewControlData(
                Data.GetDataCells.GetProductionData(),
                (int)DailyReportDataGridViewControl.GridColumnIndexEnum.Production,
                true));

            controlData.Add(new DataGridViewControlData(
                Data.GetDataCells.GetWorkData(),
                (int)DailyReportDataGridViewControl.GridColumnIndexEnum.Work,
                false));

            controlData.Add(new DataGridViewControlData(
                Data.GetDataCells.GetWorkDetailData(),
                (int)DailyReportDataGridViewControl.GridColumnIndexEnum.WorkDetail,
                false));

            controlData.Add(new DataGridViewControlData(
                Data.GetDataCells.GetWorkIndicationNoData(),
                (int)DailyReportDataGridViewControl.GridColumnIndexEnum.WorkIndicationNo,
                false));

            controlData.Add(new DataGridViewControlData(
                Data.GetDataCells.GetVisitRankData(),
                (int)DailyReportDataGridViewControl.GridColumnIndexEnum.VisitRank,
                false));

            // dgvControl takes over gridDatas and the row-header context menu. The insert, query,
            // clear and register handlers all go through it to read rows, add rows and keep the
            // deletion buffer.
            dgvControl = new DailyReportDataGridViewControl(this.gridDatas, true, controlData, this.dgvRowsHeaderMenu);

        }


        /// <summary>
        /// Asks before closing, with "No" as the default button, so pressing Enter keeps the form
        /// open.
        /// </summary>
        private void DailyReportRegistForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The prompt text comes from the title label with its leading full-width spaces
                // trimmed.
                string message = this.LblTitle.Text.Trim() + "を終了しますか？";
                DialogResult result = MessageBox.Show(
                    message,
                    Application.ProductName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                {
                    // "Yes" ends the UI thread's message loop and disposes the form, which stops
                    // the screen altogether.
                    Application.ExitThread();
                    Dispose();
                }
                else
                {
                    // "No" cancels the close, and the form stays open with its grid contents
                    // unchanged.
                    e.Cancel = true;
                }
            }
            catch (Exception exp)
            {
                // If an exception happens before e.Cancel is set, the message is shown and the
                // close goes ahead.
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// KeyPreview is enabled in the designer, so this handler sees key presses before the
        /// focused control does.
        /// </summary>
        private void DailyReportRegistForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The grid is left out so that Enter keeps its normal meaning inside gridDatas.
                if (!this.ActiveControl.Name.Equals(this.gridDatas.Name))
                {
                    // Everywhere else, Enter moves focus forward in tab order, just as Tab would.
                    if (e.KeyCode == Keys.Return)
                    {
                        // エンターを含んだFocus移動を可能にする.
                        this.ProcessTabKey(true);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// Loads the selected staff member's records for the chosen date range into the grid,
        /// replacing whatever is there now.
        /// </summary>
        private void btnPickupDatas_Click(object sender, EventArgs e)
        {

            ///日報データを照会しますか？
            String Summary = "日報データを照会しますか？";
            // Asks before querying, with "No" as the default, because the steps below throw away
            // any unsaved grid content.
            DialogResult result = MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (result == System.Windows.Forms.DialogResult.No)
            {
                return;
            }


            // Saves the current cursor so the finally block can restore it, whichever early return
            // is taken.
            Cursor oldCursor = Cursor.Current;

            try
            {
                //Cursorを砂時計にする
                Cursor.Current = Cursors.WaitCursor;

                // Hides and clears any error list left from an earlier registration attempt.
                ClearForTxt_Err();
                // An empty staff name means nothing is selected, which happens when the logged-in
                // user was not in the list for a non-privileged user.
                if (string.IsNullOrEmpty(drpName.Text))
                {
                    Summary = String.Format("社員名を選択してください");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    drpName.Focus();
                    return;
                }

                if (dtpStartDateForPickup.Value == null)
                {
                    Summary = String.Format("開始日を指定してください");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    dtpStartDateForPickup.Focus();
                    return;
                }

                if (dtpEndDateForPickup.Value == null)
                {
                    Summary = "終了日を指定してください";
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    dtpEndDateForPickup.Focus();
                    return;
                }


                // Splits the four-character day-change time into hour and minute. "0530" becomes
                // hour 5 and minute 30.
                int startHour = Convert.ToInt32(String.Format("{0}{1}", systemData.日付変更時刻[0], systemData.日付変更時刻[1]));
                int startMinute = Convert.ToInt32(String.Format("{0}{1}", systemData.日付変更時刻[2], systemData.日付変更時刻[3]));

                // Sets the window start to the start date at the day-change time. With "0530", a
                // chosen day D gives D 05:30:00.
                this.StartDateForPickup = Convert.ToDateTime(dtpStartDateForPickup.Value).Date;
                this.StartDateForPickup = new DateTime(StartDateForPickup.Year, StartDateForPickup.Month, StartDateForPickup.Day, startHour, startMinute, 0);

                
                // Sets the window end to the day after the end date, shifted to one second before
                // the day-change time. With "0530" and end day E, this gives E+1 05:29:59. With
                // "0000", AddMinutes(-1) moves back into the previous day, giving E 23:59:59.
                this.EndDateForPickup = Convert.ToDateTime(dtpEndDateForPickup.Value).Date.AddDays(1);
                this.EndDateForPickup = EndDateForPickup.AddHours(startHour).AddMinutes(startMinute - 1).AddSeconds(59);


                // A false result from this check stops the query before the grid is touched.
                Boolean check = Check.Check.CheckStartDateANDEndDate(StartDateForPickup, EndDateForPickup);
                if (!check)
                {
                    dtpStartDateForPickup.Focus();
                    return;
                }

                //日数の確認
                TimeSpan ts = EndDateForPickup.AddSeconds(1) - StartDateForPickup;

                // More than 90 inclusive days is refused, and focus returns to the start date.
                if (ts.Days > REFER_DAY_MAX)
                {
                    Summary = String.Format("終了日が開始日の {0} 日間を超えています。\r\n確認してください", REFER_DAY_MAX);
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    dtpStartDateForPickup.Focus();
                    return;
                }


                // Clears the deletion buffer and every row. Any unsaved edits and pending
                // deletions are lost at this point.
                this.dgvControl.FormatDeleteBuffer();
                this.dgvControl.DeleteRowAll();

                // Fetches records for the selected staff ID within the computed window.
                // SelectedItem.Id is text and must parse as an int.
                List<日報データテーブルTableDataSetType> DailyReportDatas = DailyReportDataInfo.GetDatasByForNULL(int.Parse(this.drpName.SelectedItem.Id), StartDateForPickup, EndDateForPickup);
                if (DailyReportDatas.Count > DATA_MAX_COUNT)
                {
                    // Keeps the first 10000 rows in the order they were returned and drops the
                    // rest.
                    DailyReportDatas.RemoveRange(DATA_MAX_COUNT, DailyReportDatas.Count - DATA_MAX_COUNT);
                }

                // Replaces each work-instruction number with the combined text that the grid's
                // instruction column expects.
                DailyReportDatas = AppendJobNames(DailyReportDatas);

                SetDataGridViewData(DailyReportDatas);

                this.gridDatas.ClearSelection();
                // Registration is possible only when the query returned rows. An empty result
                // disables it again.
                if (DailyReportDatas.Count != 0)
                {
                    btnRegist.Enabled = true;
                }
                else
                {
                    btnRegist.Enabled = false;
                }

                // Records the staff name and the computed window of this successful query.
                this.picCol = new PickupColumn(this.drpName.Text, this.StartDateForPickup, this.EndDateForPickup);
                return;
            }

            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }


        /// <summary>
        /// Rewrites 作業指示書No in each row, in place, and returns the same list. This is one
        /// business-master lookup per row that has a number.
        /// </summary>
        private List<日報データテーブルTableDataSetType> AppendJobNames(List<日報データテーブルTableDataSetType> DailyReportDatas)
        {
            try
            {
                foreach (日報データテーブルTableDataSetType DailyReportData in DailyReportDatas)
                {
                    if (!string.IsNullOrEmpty(DailyReportData.作業指示書No))
                    {
                        業務マスターTableDataSetType BusinessData = BusinessDataInfo.GetDataForDailyReport(DailyReportData.作業指示書No);
                        // A lookup result with no 指示書NO counts as not found, and the row's number
                        // is blanked. Otherwise the number is combined with the JOB name through
                        // AppendJobName.
                        if (!string.IsNullOrEmpty(BusinessData.指示書NO))
                        {
                            DailyReportData.作業指示書No = Data.GetDataCells.AppendJobName(DailyReportData.作業指示書No, BusinessData.JOBname);
                        }
                        else
                        {
                            DailyReportData.作業指示書No = string.Empty;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // On error, the message is shown and the list is returned as it stands. Rows
                // handled before the failure keep their rewritten numbers.
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return DailyReportDatas;
            }

            return DailyReportDatas;
        }


        /// <summary>
        /// Adds one grid row per record, converting database values into the cell values the grid
        /// columns expect.
        /// </summary>
        private void SetDataGridViewData(List<日報データテーブルTableDataSetType> DailyReportDatas)
        {
            try
            {
                /*開始日と終了日が衣変わっているのをチェックするフラグ*/
                Boolean DateCheckflg;

                /*開始日時と終了日時の差を出す箱*/
                TimeSpan ts;

                foreach (日報データテーブルTableDataSetType Data in DailyReportDatas)
                {
                    // Cell order follows the grid columns: production, work, detail, instruction
                    // number, visit rank, start, end, then one null slot. Missing IDs and times
                    // become null cells, and times are formatted with DATETIME_FORMAT.
                    object[] Rowcells = new object[]
                {
                    Data.工程ID,
                    Data.作業ID,

                    (Data.作業詳細ID.HasValue) ? Data.作業詳細ID : null,

                    Data.作業指示書No,

                    (Data.訪問ランクID != null) 
                        ? Convert.ToInt32(Data.訪問ランクID) 
                        : (int?)null,

                    (Data.開始時刻.HasValue)
                        ? string.Format(DATETIME_FORMAT,
                            Data.開始時刻.Value.Year, Data.開始時刻.Value.Month, Data.開始時刻.Value.Day, Data.開始時刻.Value.Hour, Data.開始時刻.Value.Minute)
                        : null,

                    (Data.終了時刻.HasValue)
                        ? string.Format(DATETIME_FORMAT,
                            Data.終了時刻.Value.Year, Data.終了時刻.Value.Month, Data.終了時刻.Value.Day, Data.終了時刻.Value.Hour, Data.終了時刻.Value.Minute)
                        : null,

                    null,
                };


                /*時間のチェック*/
                DateCheckflg = false;

                // Checks whether the record crosses into another day. Only when both times are
                // present is a true flag possible.
                if ((Data.開始時刻.HasValue) && (Data.終了時刻.HasValue))
                {
                    // Compares calendar dates only. A start at 23:59 on day D and an end at 00:01
                    // on D+1 differ by 1 day, so the flag is set. Two times on the same day give
                    // 0.
                    ts = Data.終了時刻.Value.Date - Data.開始時刻.Value.Date;

                    if (ts.Days > 0)
                    {
                        DateCheckflg = true;
                    }
                    else
                    {
                        DateCheckflg = false;
                    }
                }
                else
                {
                    DateCheckflg = false;
                }




                // Writes the record's man-day ID as text at IDs.COLUMN_INDEX_MAN_DAY_ID. This
                // requires every record to carry a 工数ID value and the index to fall within the
                // eight slots.
                Rowcells[IDs.COLUMN_INDEX_MAN_DAY_ID] = Data.工数ID.Value.ToString();
                
                // The row is passed in together with the crossing flag worked out above.
                dgvControl.Add(Rowcells,DateCheckflg);
                }

            }

            catch (Exception exp)
            {
                // Passes the failure on to the caller. The query and register handlers catch it
                // and show the message.
                throw exp;
            }
        }

        /// <summary>
        /// Validates the new-entry block and appends one unsaved row to the grid. Each failed check
        /// stops the process, either with its own message or through the shared catch.
        /// </summary>
        private void btnInsertNewData_Click(object sender, EventArgs e)
        {
            try
            {

               
                // Production and work must both be chosen. Each thrown message is shown by the
                // catch at the end.
                if (string.IsNullOrEmpty(this.drpProduction.Text))
                {
                    throw new Exception("工程が選択されていません");
                }
                if (string.IsNullOrEmpty(this.drpWork.Text))
                {
                    throw new Exception("作業が選択されていません");
                }

                int productionID = int.Parse(this.drpProduction.SelectedItem.Id);
                int workID = int.Parse(this.drpWork.SelectedItem.Id);



                // The judgment division decides which extra field is required: "1" needs a
                // work-instruction number and "2" needs a visit rank. Any other value needs
                // neither.
                string judgmentDivision = Check.Check.GetJudgmentDivision(productionID, workID);

                if (!("0".Equals(judgmentDivision)))
                {
                    // [0] 作業詳細,は何もしない

                    if ("1".Equals(judgmentDivision))
                    {
                        // [1] 必須入力がされているかチェック
                        if (string.IsNullOrEmpty(drpWorkIndicationNo.Text))
                        {
                            // Focus moves to the missing field before throwing, so the user lands
                            // there after closing the message.
                            this.drpWorkIndicationNo.Focus();
                            throw new Exception("作業指示 No は必須入力です。\r\n必ず入力してください。");
                        }
                    }
                    else
                    {
                        if ("2".Equals(judgmentDivision))
                        {
                            // [2] 必須入力がされているかチェック
                            if (string.IsNullOrEmpty(drpVisitRank.Text))
                            {
                                // Focus moves to the missing visit rank in the same way before the
                                // exception is thrown.
                                this.drpVisitRank.Focus();
                                throw new Exception("訪問ランクは必須入力です。\r\n必ず入力してください。");
                            }
                        }
                    }
                }
                //開始日
                if (this.mskStartTimeForNewData.ValidateText() == null)
                {
                    // ValidateText returned null because the mask text ("90:00", validated as
                    // DateTime) did not parse as a time.
                    string Summary = String.Format("開始時間に正常な値を設定してください。");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    mskStartTimeForNewData.Focus();
                    return;
                }
                if (this.dtpStartDateForNewData.Value == null)
                {
                    string Summary = String.Format("開始日を指定してください");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    dtpStartDateForNewData.Focus();
                    return;
                }

                // Only the hour, minute and second of the parsed value are used. Its date part is
                // ignored.
                DateTime StartDate = (DateTime)this.mskStartTimeForNewData.ValidateText();

                DateTime StartDateTimeForNewData = Convert.ToDateTime(this.dtpStartDateForNewData.Value);

                // Combines the picker's date with the typed time. Picker day D and text "21:15"
                // give D 21:15:00.
                StartDateTimeForNewData = new DateTime(StartDateTimeForNewData.Year, StartDateTimeForNewData.Month, StartDateTimeForNewData.Day,
                   StartDate.Hour, StartDate.Minute, StartDate.Second);

                DateTime EndDateTimeForNewData;
                //終了日
                if (this.mskEndTimeForNewData.ValidateText() == null)
                {
                    string Summary = String.Format("終了時間に正常な値を設定してください。");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    mskEndTimeForNewData.Focus();
                    return;
                }

                
                if (this.dtpEndDateForNewData.Value == null)
                {
                    string Summary = String.Format("終了日を指定してください");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    dtpEndDateForNewData.Focus();
                    return;
                }

                DateTime EndDate = (DateTime)this.mskEndTimeForNewData.ValidateText();

                EndDateTimeForNewData = Convert.ToDateTime(this.dtpEndDateForNewData.Value);
                // The end moment is built the same way. A job running past midnight needs a later
                // end date in the picker.
                EndDateTimeForNewData = new DateTime(EndDateTimeForNewData.Year, EndDateTimeForNewData.Month, EndDateTimeForNewData.Day,
                   EndDate.Hour, EndDate.Minute, EndDate.Second);

                // The start and end are checked for order first, and then for the 24-hour rule in
                // CheckTwentyFourDate. A false result from either stops the process with focus on
                // the start time.
                Boolean check = Check.Check.CheckStartDateANDEndDate(StartDateTimeForNewData, EndDateTimeForNewData);
                if (!check)
                {
                    mskStartTimeForNewData.Focus();
                    return;
                }

                // 時間の整合性をチェック
                check = Check.Check.CheckTwentyFourDate(StartDateTimeForNewData, EndDateTimeForNewData);
                if (!check)
                {
                    mskStartTimeForNewData.Focus();
                    return;
                }

                
                List<日報データテーブルTableDataSetType> Datas = new List<日報データテーブルTableDataSetType>();
                // Reads the current grid rows so the new interval can be checked against them,
                // together with the deletion buffer.
                dgvControl.GetDatas(ref Datas);

                Boolean flsCheck = Check.Check.checkDataForControl(StartDateTimeForNewData,EndDateTimeForNewData, dgvControl.DeleteBuffer, Datas);

                if (!flsCheck)
                {
                    string Summary = String.Format("入力済みデータに時間の重複するデータが存在しています。\n\r時間を変更してください。");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    mskStartTimeForNewData.Focus();
                    return;
                }

                
                /// DBに既にあるデータか時間の重複有るかチェック
                List < 日報データテーブルTableDataSetType> arrayCheckList = new List<日報データテーブルTableDataSetType>();
                // Takes a fresh copy of the grid rows for the database overlap check on the
                // selected staff member.
                dgvControl.GetDatas(ref arrayCheckList);

                check = Check.Check.checkDateForDB2(arrayCheckList, dgvControl.DeleteBuffer, Convert.ToInt32(this.drpName.SelectedItem.Id), null, StartDateTimeForNewData, EndDateTimeForNewData);
                if (!check)
                {
                    string Summary = String.Format("データベースに時間の重複するデータが存在しています。\n\r時間を変更してください。");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    mskStartTimeForNewData.Focus();
                    return;
                }

                // Builds cells in the same column order as SetDataGridViewData. An empty selection
                // or empty Id becomes null, and the instruction number is kept as the raw box
                // text.
                object[] Rowcells = new object[]
                {
                    (this.drpProduction.SelectedItem != null && !string.IsNullOrEmpty(this.drpProduction.SelectedItem.Id)) 
                        ? int.Parse(this.drpProduction.SelectedItem.Id) 
                        : (int?)null,

                    (this.drpWork.SelectedItem != null && !string.IsNullOrEmpty(this.drpWork.SelectedItem.Id)) 
                        ? int.Parse(this.drpWork.SelectedItem.Id)
                        : (int?)null,

                    (this.drpWorkDetail.SelectedItem != null && !string.IsNullOrEmpty(this.drpWorkDetail.SelectedItem.Id)) 
                        ? int.Parse(this.drpWorkDetail.SelectedItem.Id)
                        : (int?)null,

                    this.drpWorkIndicationNo.Text,

                    (this.drpVisitRank.SelectedItem != null && !string.IsNullOrEmpty(this.drpVisitRank.SelectedItem.Id)) 
                        ? int.Parse(this.drpVisitRank.SelectedItem.Id)
                        : (int?)null,

                    string.Format(DATETIME_FORMAT,
                        StartDateTimeForNewData.Year, StartDateTimeForNewData.Month, StartDateTimeForNewData.Day, StartDateTimeForNewData.Hour, StartDateTimeForNewData.Minute),

                    string.Format(DATETIME_FORMAT,
                        EndDateTimeForNewData.Year, EndDateTimeForNewData.Month, EndDateTimeForNewData.Day, EndDateTimeForNewData.Hour, EndDateTimeForNewData.Minute),

                    null,
                };

                // New rows carry no 工数ID, which sets them apart from rows loaded from the
                // database.
                Rowcells[IDs.COLUMN_INDEX_MAN_DAY_ID] = null;

                //更新チェック
                dgvControl.Selecteds(false);
                // A new row is always added with the day-crossing flag set to false, whatever its
                // start and end dates are.
                dgvControl.Add(Rowcells, false);

                // There is now at least one row to save, so registration is enabled.
                btnRegist.Enabled = true;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
        }


        /// <summary>
        /// Stamps each record in place with the selected staff ID, the logged-in user as last
        /// updater and the current time. The same list is returned.
        /// </summary>
        private List<日報データテーブルTableDataSetType> SetUserData(List<日報データテーブルTableDataSetType> Datas)
        {
            try
            {
                foreach (日報データテーブルTableDataSetType DailyReport in Datas)
                {
                    DailyReport.社員ID = int.Parse(this.drpName.SelectedItem.Id);                                       /*社員ID*/
                    DailyReport.最終更新者 = CommonProcessLib.Types.LoginUserData.getID();                              /*最終更新者*/
                    DailyReport.最終更新日時 = DateTime.Now;                                                             /*最終更新日時*/
                }

                return Datas;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }



        /// <summary>
        /// Runs every pre-save check in a fixed order and then saves. The first check that fails
        /// stops the process with its own message.
        /// </summary>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            ///日報データを登録しますか？
            String Summary = "日報データを登録しますか？";

            // Asks before saving, with "No" as the default button.
            DialogResult result = MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (result == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            Cursor oldCursor = Cursor.Current;
            try
            {
                //txt_Errを初期化
                ClearForTxt_Err();
                
                //Cursorを砂時計にする
                Cursor.Current = Cursors.WaitCursor;

                //グリッド全体を未選択状態にする
                foreach (DataGridViewRow row in this.gridDatas.SelectedRows)
                {
                    // Clears the row selection so that any highlighting from the checks below can
                    // be seen.
                    row.Selected = false;
                }
                //背景を白色に変更する
                foreach (DataGridViewRow row in this.gridDatas.Rows)
                {
                    // Resets the background of every row whose status cell is not 1. A null status
                    // converts to 0, so those rows are reset as well.
                    if (Convert.ToInt32(row.Cells[IDs.COLUMN_INDEX_STATUS].Value) != 1)
                    {
                        row.DefaultCellStyle.BackColor = Color.Empty;
                    }
                }

                /* 日報保存テーブルに移動できるデータを日報データテーブルに保存 */
                List<日報データテーブルTableDataSetType> Datas = new List<日報データテーブルTableDataSetType>();
                // Collects all rows, stamps them with user data and lets dgvControl check them.
                // With no rows and no pending deletions, nothing is saved and no message is shown.
                dgvControl.GetAllDatas(ref Datas);
                Datas = SetUserData(Datas);
                dgvControl.CheckDatas();
                if (Datas.Count == 0 && dgvControl.DeleteBuffer.Count == 0)
                {
                    return;
                }

                Check.Check.DATA_CHECK_ENUM checkResult 
                    = Check.Check.checkDatasForDateAsNull(dgvControl.DeleteBuffer, Datas, this.gridDatas);

                // An end-time error is tested before a start-time error. Both results come from
                // the same null-date check.
                if (checkResult == Check.Check.DATA_CHECK_ENUM.END_DATE_ERROE)
                {
                    Summary = String.Format("終了時刻が入力されていません。\r\n終了時刻を入力してください");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (checkResult == Check.Check.DATA_CHECK_ENUM.START_DATE_ERROE)
                {
                    Summary = String.Format("開始時刻が入力されていません。\r\n開始時刻を入力してください");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }


                // share_miss の検索
                checkResult = Check.Check.checkOrderShareMiss(dgvControl.DeleteBuffer, Datas, this.gridDatas);

                // Both error results of the share/miss check lead to the same refusal message.
                if (checkResult == Check.Check.DATA_CHECK_ENUM.END_DATE_ERROE)
                {
                    Summary = String.Format("日報データ内にshare若しくはmissのデータが含まれている為、登録を完了できません。");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (checkResult == Check.Check.DATA_CHECK_ENUM.START_DATE_ERROE)
                {
                    Summary = String.Format("日報データ内にshare若しくはmissのデータが含まれている為、登録を完了できません。");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                
                // Receives the detail text from CheckDataForMissingDate. If that check fails, the
                // text is shown in the dialog and also left visible in txt_Err.
                string messageOfMissingDate = string.Empty;
                /* 日々の作業時間の合計が16-32の間のデータがあるかチェックする */
                bool checkMissingDate = Check.Check.CheckDataForMissingDate(Convert.ToInt32(this.drpName.SelectedItem.Id), Datas, systemData , dgvControl.DeleteBuffer, gridDatas, ref messageOfMissingDate);
                if (!checkMissingDate)
                {
                    Summary = String.Format("以下のデータを確認してください。\r\n\r\n{0}", messageOfMissingDate);
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txt_Err.Visible = true;
                    this.txt_Err.BackColor = this.txt_Err.BackColor;
                    this.txt_Err.Text = messageOfMissingDate;

                // The error box stays visible until the next query, registration or clear calls
                // ClearForTxt_Err.
                return;
                }

                //56時間以上の勤務を行っているかチェックする
                bool checkDateFor56 = Check.Check.CheckDataForDates(Datas, dgvControl.DeleteBuffer, gridDatas);
                if (!checkDateFor56)
                {
                    Summary = String.Format("既に登録されている作業時間が含まれています。\r\n作業時間を修正してください");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    
                    return;
                }

                // 時間範囲に重複がないか確認する
                bool checkDate = Check.Check.checkDatesForDB(dgvControl.DeleteBuffer, Convert.ToInt32(this.drpName.SelectedItem.Id), Datas, gridDatas);
                if (!checkDate)
                {
                    Summary = String.Format("データベースに時間の重複するデータが存在しています。\n\r時間を変更してください。");
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    // Focus returns to the start-time box of the new-entry block.
                    mskStartTimeForNewData.Focus();
                    return;
                }

  
                // Refills the list with GetDatas and stamps it again, so the save uses this set of
                // rows rather than the one from GetAllDatas that the checks used.
                this.dgvControl.GetDatas(ref Datas);
                
                Datas = this.SetUserData(Datas);

                // Saves the rows and pending deletions, passing both the login ID and the selected
                // staff ID, each row's next-day flag, and the system settings.
                if (Entry.Entry(Datas, CommonProcessLib.Types.LoginUserData.getID().ToString(), this.drpName.SelectedItem.Id, dgvControl.DeleteBuffer, dgvControl.GetIsNextDates(), systemData))
                {
                    this.ClearForTxt_Err();
                    // After a successful save, the deletion buffer and grid are reset and refilled
                    // from the saved list. SetDataGridViewData reads 工数ID.Value on every row, so
                    // this step relies on each row having an ID after Entry.
                    this.dgvControl.FormatDeleteBuffer();
                    this.dgvControl.DeleteRowAll();

                    Datas = AppendJobNames(Datas);
                    this.SetDataGridViewData(Datas);
                    
                    //グリッド全体を未選択状態にする
                    foreach (DataGridViewRow row in this.gridDatas.SelectedRows)
                    {
                        row.Selected = false;
                    }

                    Summary = String.Format("データ登録が完了しました");
                    // When Entry returns false, this handler shows nothing and leaves the grid as
                    // it is.
                    MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            finally
            {
                // The saved cursor is restored on every path, including early returns and errors.
                Cursor.Current = oldCursor;
            }
        }


        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing, so the user is still asked to confirm exiting.
                this.Close();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Reloads the work list for the new production and resets every field below it.
        /// </summary>
        private void drpProduction_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty Id returns right away, and the dependent boxes keep their current
                // contents.
                if (string.IsNullOrEmpty(this.drpProduction.SelectedItem.Id))
                {
                    return;
                }
                int productionID = int.Parse(this.drpProduction.SelectedItem.Id);    
                List<作業マスターTableDataSetType> workmasters = null;

                workmasters = WorkInfo.GetDatasBy(productionID);
                // Fills the work box with the works of this production and leaves nothing
                // selected, so an old work choice cannot be carried over.
                this.drpWork.Create(workmasters.ToArray(), true);
                this.drpWork.ItemSelect(null);


                this.drpWorkDetail.Clear();
                this.drpWorkDetail.ItemSelect(null);


                // Instruction number and visit rank are disabled and emptied until a work is
                // chosen.
                this.drpWorkIndicationNo.Enabled = false;

                    this.drpWorkIndicationNo.Clear();
                    this.drpWorkIndicationNo.ItemSelect(null);
                    this.drpWorkIndicationNo.Text = string.Empty;

                //二つは関わるので一緒にする
                this.drpVisitRank.Enabled = false;
                    
                    this.drpVisitRank.Clear();
                    this.drpVisitRank.ItemSelect(null);
                
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }


        private void drpWork_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // If either ID is empty, only the instruction number and visit rank are cleared.
                // The detail list keeps whatever it already holds.
                if ((string.IsNullOrEmpty(this.drpProduction.SelectedItem.Id)) || (string.IsNullOrEmpty(this.drpWork.SelectedItem.Id)))
                {
                    drpWorkIndicationNo.Clear();
                    drpWorkIndicationNo.ItemSelect(null);
                    drpWorkIndicationNo.Text = string.Empty;
                    drpVisitRank.Clear();
                    drpVisitRank.ItemSelect(null);
                    return;
                }

                int productionID = int.Parse(this.drpProduction.SelectedItem.Id);
                int workID = int.Parse(this.drpWork.SelectedItem.Id);
                List<作業詳細マスターTableDataSetType> arrayWorkDetailsMasters = null;


                // Loads the detail list for this production and work pair, with nothing selected.
                arrayWorkDetailsMasters = WorkDetailInfo.GetDatasBy(productionID, workID);
                this.drpWorkDetail.Create(arrayWorkDetailsMasters.ToArray(), true);
                this.drpWorkDetail.ItemSelect(null);

                /* データ取得(指示書取得区分)  A =0 何もしない
                     * 処理の分類
                     * 
                     * 　工程　　大
                     * 　作業　　中
                     * 　作業指示書　小
                     * 
                     * 　工程　　大
                     * 　作業　　中
                     * 　作業詳細　小
                     * 
                     * 　工程　　大
                     * 　作業　　中
                     * 　作業　　 小
                     * 
                     * 上記の小の部分のみ分岐する。
                     * A=０作業詳細を入力する
                     * A=１作業指示書を入力する
                     * A=２訪問ランクを入力する
                     * 
                     * 
                     * **/
                string judgmentDivision = Check.Check.GetJudgmentDivision(productionID,workID);

                // Division "0" disables and empties both the instruction number and visit rank
                // boxes.
                if ("0".Equals(judgmentDivision))
                {
                    this.drpWorkIndicationNo.Enabled = false;

                    this.drpWorkIndicationNo.Clear();
                    this.drpWorkIndicationNo.ItemSelect(null);
                    
                    
                    this.drpVisitRank.Enabled = false;

                    this.drpVisitRank.Clear();
                    this.drpVisitRank.ItemSelect(null);
                
                }
                else
                {
                    if ("1".Equals(judgmentDivision))
                    {
                        // Division "1" enables the instruction box and fills its items directly
                        // from GetWorkIndicationNoDataForList. The Validating handler later checks
                        // typed text against exactly these items.
                        this.drpWorkIndicationNo.Enabled = true;
                        this.drpWorkIndicationNo.Clear();
               
                        List<object> arrayData = Data.GetDataCells.GetWorkIndicationNoDataForList();
                        this.drpWorkIndicationNo.Items.AddRange(arrayData.ToArray());

                        this.drpVisitRank.Enabled = false;

                        this.drpVisitRank.Clear();
                        this.drpVisitRank.ItemSelect(null);
                    }
                    else
                    {
                        if ("2".Equals(judgmentDivision))
                        {

                            // Division "2" disables the instruction box and enables visit rank,
                            // filled from the visit rank master with nothing selected.
                            this.drpWorkIndicationNo.Enabled = false;

                            this.drpWorkIndicationNo.Clear();
                            this.drpWorkIndicationNo.ItemSelect(null);

                            this.drpVisitRank.Enabled = true;

                            List<訪問ランクマスターTableDataSetType> visitRankMasters = null;

                            visitRankMasters = VisitRankInfo.GetDatas();
                            this.drpVisitRank.Create(visitRankMasters.ToArray(), true);
                            this.drpVisitRank.ItemSelect(null);

                        }
                    }
                }

                // On every path that reaches this line, an empty-string item is added last, so an
                // empty instruction box passes drpWorkIndicationNo_Validating.
                this.drpWorkIndicationNo.Items.Add(string.Empty);
                    return;            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                
            }
        }


       
        private void btn_sample_Click(object sender, EventArgs e)
        {
            this.drpProduction.SelectedIndex = 0;

            this.drpWork.SelectedIndex = 0;


            mskStartTimeForNewData.Text = "20:00";


            mskEndTimeForNewData.Text = "21:00";
        }

        /// <summary>
        /// After confirmation, drops every grid row and pending deletion without touching the
        /// database, and disables registration.
        /// </summary>
        private void btn_Clear_Click(object sender, EventArgs e)
        {
            try
            {
                String Summary = "日報データをクリアしますか？";
                DialogResult result = MessageBox.Show(Summary, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                {
                    ClearForTxt_Err();
                    this.dgvControl.FormatDeleteBuffer();
                    this.dgvControl.DeleteRowAll();
                    btnRegist.Enabled = false;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        /// <summary>
        /// Hides the error box and empties it. The query, register and clear handlers call this
        /// before starting.
        /// </summary>
        private void ClearForTxt_Err()
        {
            try
            {
                txt_Err.Visible = false;
                txt_Err.Text = string.Empty;
            }
            catch(Exception exp)
            {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Disables registration when the grid reports no rows while a user-initiated row deletion
        /// is starting.
        /// </summary>
        private void gridDatas_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                if (dgv.RowCount == 0)
                {
                    btnRegist.Enabled = false;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

    }
}
