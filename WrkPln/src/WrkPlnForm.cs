/*
 * Drives the work plan settings screen for the logged-in staff member. On load it deletes that
 * person's plan rows whose instruction numbers are finished in the business master, then reads the
 * remaining rows, appends job names to the instruction numbers and fills the grid through a
 * WrkPlnDataGridViewControl. The user edits rows, and the up and down buttons reorder them by
 * swapping cell values between neighbouring rows. The register button validates the rows, then
 * deletes and reinserts the user's rows with fresh sequence numbers in one serializable
 * transaction and reloads the grid. The shared PostgreSQL accessor in Globals is connected, put in
 * a transaction and disconnected around each write, and dgvControl must be built by
 * CreateDataGridViewControlData before any rows are set or read.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Collections.Generic;
using System.Windows.Forms;
using static CommonClassLib.Globals;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonClassLib.Accessor.Db.Tables.PostgreSQL;
using CommonProcessLib.Types;
using CommonProcessLib.Process;
using WrkPln.Properties;
using WrkPln.Check;
using WrkPln.Static;
using WrkPln.Data;
using WrkPln.DataStorage;
using CommonProcessLib.Control.ControlData;
using WrkPln.Control;
using Globals = CommonClassLib.Globals;

namespace WrkPln
{
    public partial class WrkPlnForm : Form
    {
        public WrkPlnForm()
        {
            // Builds the controls and wires the Load, FormClosing, button and RowPostPaint
            // handlers declared in this class; everything below assumes those controls exist.
            InitializeComponent();
        }

        #region 変数
        private const int REFER_DAY_MAX = 90;               // 参照本数
        private const string DATETIME_FORMAT = "{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}";    // 日付表示形式

        private DataStorage.DataStorage BufferData = new DataStorage.DataStorage();    // DataGridViewバッファ

        //一覧操作用インスタンス
        private WrkPlnDataGridViewControl dgvControl = null;    // DataGridView操作インスタンス
        #endregion

        /// <summary>
        /// 作業予定設定画面
        /// </summary>
        private void WrkPlnForm_Load(object sender, EventArgs e)
        {
            // Any failure during loading, including the purge of finished plans, rolls back the
            // transaction, shows the message and closes the form; the finally block disconnects on
            // every path.
            try
            {
                // スクロールバー値初期化
                AutoScroll = true;
                // Resets the scroll offset to the top-left so the form opens unscrolled.
                AutoScrollPosition = new Point(0, 0);

                // タイトルに管理情報付与
                this.Text = string.Format("{0} [Rev {1}]", this.Text, InitParam.VERSION);

                // 未退場者一覧取得
                List<社員マスターTableDataSetType> staff = new List<社員マスターTableDataSetType>();
                foreach (StaffData _staff in StaffInfo.GetWithoutGoOffWorkDay())
                {
                    staff.Add(_staff.Get社員());
                }

                string stfidText = LoginUserData.getID().ToString();
                int stfid = LoginUserData.getID();
                社員マスターTableAccessor staffAccessor = new 社員マスターTableAccessor(Globals.Accessor.Db.PostgreSQL);
                string stfno = LoginUserData.getname();

                // 欄外利用者情報表示
                lblStf.Text = stfno;

                // グリッドを再描画
                Type dgvType = typeof(DataGridView);
                // DoubleBuffered is a non-public property of Control, so it is reached through
                // reflection; turning it on for the grid reduces flicker while rows repaint,
                // including the row-number painting done in RowPostPaint.
                var propertyInfo = dgvType.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                propertyInfo.SetValue(WrkPlnGridView, true, null);

                //列タイプ別コンボボックスのデータソースを初期化。
                //この処理はDataGridViewControlを初期化する時に呼ばないといけないので、
                // InitializeComponentの後に入れておく
                CreateDataGridViewControlData(0);

                // 作業が完了した作業指示書noの作業予定を削除
                DataTable dt = GetWrkPlnWrkDayNotNull(stfid);
                // The purge below removes every plan row of this user whose instruction number
                // GetWrkPlnWrkDayNotNull reports as finished; it runs before the grid is filled,
                // so finished work never appears in it.
                int rstfid = 0;
                int rseq = 0;
                作業予定設定テーブルTableAccessor wrkplnAccessor = new 作業予定設定テーブルTableAccessor(Globals.Accessor.Db.PostgreSQL);

                Globals.Accessor.Db.PostgreSQL.Connect();
                // All deletions share one serializable transaction, so either every finished row
                // is removed or, through the catch, none are.
                Globals.Accessor.Db.PostgreSQL.Transaction().Begin(IsolationLevel.Serializable);
                foreach (DataRow dataRow in dt.Rows)
                {
                    // The selected 社員id and seq columns are cast straight to int, so the query
                    // must keep returning them as integer columns; each pair identifies one plan
                    // row for DeleteByKey2.
                    rstfid = (int)dataRow["社員id"];
                    rseq = (int)dataRow["seq"];
                    wrkplnAccessor.DeleteByKey2(rstfid, rseq);
                }
                // Commit, then disconnect; the finally block disconnects again on the way out.
                Globals.Accessor.Db.PostgreSQL.Transaction().Commit();
                Globals.Accessor.Db.PostgreSQL.Disconnect();

                // データグリッドにデータを表示
                List<作業予定設定テーブルTableDataSetType> wrkPlnDatas;
                // Reads the remaining plan rows for the logged-in ID after the purge, so rows with
                // no instruction number or an unfinished one are what the grid shows.
                wrkPlnDatas = WrkPlnInfo.WrkPlnGetDatas(Int32.Parse(stfidText));
                wrkPlnDatas = AppendJobNames(wrkPlnDatas);
                SetDataGridViewData(wrkPlnDatas);
                // Puts the cursor on the first cell of the first row; this needs at least one row
                // in the grid.
                WrkPlnGridView.CurrentCell = WrkPlnGridView.Rows[0].Cells[0];
            }
            catch (Exception ex)
            {
                Globals.Accessor.Db.PostgreSQL.Transaction().Rollback();
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                // Closing from Load ends the screen after the error message instead of leaving a
                // half-filled grid open.
                Close();
            }
            finally
            {
                Globals.Accessor.Db.PostgreSQL.Disconnect();
            }
        }

        #region プライベートメソッド
        /// <summary>
        /// DateGridViewにデータをセットする。
        /// </summary>
        private void SetDataGridViewData(List<作業予定設定テーブルTableDataSetType> WrkPlnDatas)
        {
            // Exceptions are rethrown to the caller, Load or the register handler, whose catch
            // blocks show the message.
            try
            {
                foreach (作業予定設定テーブルTableDataSetType wrkPlndata in WrkPlnDatas)
                {
                    // DBから取得した値
                    object[] row;
                    // Each record becomes an object array of StaticClass.COLS_MAX cells indexed by
                    // the StaticClass IDX constants. The delete-flag cell is never set here, so it
                    // stays null, which the up and down buttons treat as not deleted and the
                    // register check converts to 0.
                    row = new object[StaticClass.COLS_MAX];
                    row[StaticClass.IDX_工程ID] = wrkPlndata.工程ID;
                    row[StaticClass.IDX_作業ID] = wrkPlndata.作業ID;

                    // 作業詳細ID is nullable; a missing value is stored as null so the combo cell is
                    // left empty rather than holding a value.
                    if (wrkPlndata.作業詳細ID.HasValue)
                    {
                        row[StaticClass.IDX_作業詳細ID] = wrkPlndata.作業詳細ID;
                    }
                    else
                    {
                        row[StaticClass.IDX_作業詳細ID] = null;
                    }

                    row[StaticClass.IDX_作業指示書No] = wrkPlndata.作業指示書No;

                    if (wrkPlndata.訪問ランクID != null)
                    {
                        // 訪問ランクID is converted to Int32, the same type the up and down buttons put
                        // back into this column after swapping.
                        row[StaticClass.IDX_訪問ランクID] = Convert.ToInt32(wrkPlndata.訪問ランクID);
                    }
                    else
                    {
                        row[StaticClass.IDX_訪問ランクID] = null;
                    }

                    // Rows are added through dgvControl rather than the grid directly, so
                    // dgvControl must already exist; Load creates it in
                    // CreateDataGridViewControlData before calling this.
                    dgvControl.Insert(0, row);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 列タイプ別コンボボックスのデータソースを初期化
        /// </summary>
        private void CreateDataGridViewControlData(int rowIndex)
        {
            // Each entry pairs a data source from GetDataCells with the grid column index it
            // feeds; only the 工程 entry passes true as the third argument.
            List<DataGridViewControlData> lstData = new List<DataGridViewControlData>();
            // 工程(コンボ)
            lstData.Add(
                new DataGridViewControlData(Data.GetDataCells.GetProductionData(), StaticClass.IDX_工程ID, true)
            );
            // 作業(コンボ)
            lstData.Add(
                new DataGridViewControlData(Data.GetDataCells.GetWorkData(), StaticClass.IDX_作業ID, false)
            );
            // 作業詳細(コンボ)
            lstData.Add(
                new DataGridViewControlData(Data.GetDataCells.GetWorkDetailData(), StaticClass.IDX_作業詳細ID, false)
            );
            // 作業指示書no(ﾃｷｽﾄ)
            lstData.Add(
                new DataGridViewControlData(Data.GetDataCells.GetWorkIndicationNoData(), StaticClass.IDX_作業指示書No, false)
            );
            // 訪問ランク(テキスト)
            lstData.Add(
                new DataGridViewControlData(Data.GetDataCells.GetVisitRankData(), StaticClass.IDX_訪問ランクID, false)
            );

            // Replaces dgvControl with a new controller over WrkPlnGridView and the row-header
            // context menu, then SetDataTable prepares it from rowIndex, which Load passes as 0.
            // SetDataGridViewData and the register handler both work through this instance.
            dgvControl = new WrkPlnDataGridViewControl(WrkPlnGridView, true, lstData, dgvRowsHeaderMenu);
            dgvControl.SetDataTable(rowIndex);
        }

        /// <summary>
        /// 作業指示書noに付随する納入先・作業会社を表示
        /// </summary>
        private List<作業予定設定テーブルTableDataSetType> AppendJobNames(List<作業予定設定テーブルTableDataSetType> DailyReportDatas)
        {
            // Changes the items in place and returns the same list; if a lookup throws, the
            // message is shown and the list comes back with only the items processed so far
            // changed.
            try
            {
                業務マスターTableDataSetType txData;
                foreach (var item in DailyReportDatas)
                {
                    // Items without an instruction number are left untouched.
                    if (!string.IsNullOrEmpty(item.作業指示書No))
                    {
                        txData = BusinessDataInfo.GetDataForWrkPln(item.作業指示書No);
                        // When the lookup returns an empty 指示書NO the instruction number is
                        // cleared; otherwise GetDataCells.AppendJobName combines it with the
                        // JOBname, and that combined text is what later fills the 作業指示書No cell.
                        if (!string.IsNullOrEmpty(txData.指示書NO))
                        {
                            item.作業指示書No = GetDataCells.AppendJobName(item.作業指示書No, txData.JOBname);
                        }
                        else
                        {
                            item.作業指示書No = string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            return DailyReportDatas;
        }
        #endregion

        #region イベント
        /// <summary>
        /// 終了ボタン押下
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Close goes through WrkPlnForm_FormClosing, so the user still gets the exit
                // confirmation.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 登録ボタン押下
        /// </summary>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            try
            {
                // 登録を続けるか、確認メッセージを表示
                string message = "作業予定データを登録しますか？";
                // Button2, the No answer, is the default, so pressing Enter on the dialog cancels
                // the save.
                DialogResult dlgResult = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk
                    , MessageBoxDefaultButton.Button2);

                if (dlgResult == DialogResult.No)
                {
                    return;
                }
                // Rows.Count counts every grid row; an empty grid ends the handler here, before
                // any checks or database work.
                int rowcount = WrkPlnGridView.Rows.Count;

                // nullチェックなど
                if (rowcount == 0)
                {
                    // 未入力行のみのため処理を抜ける
                    return;
                }


                //以下に社員ID変数
                int stfid;



                int i;
                string alertmsgproduction, alertmsgwork;
                // The loop stops at rowcount - 1, so the last grid row is never validated.
                for (i = 0; i < rowcount - 1; i++)
                {
                    // Only rows whose delete flag converts to 0 are checked; Convert.ToInt32 turns
                    // a null flag into 0, so rows loaded by SetDataGridViewData, which leave the
                    // flag null, are checked too.
                    if (Convert.ToInt32(WrkPlnGridView[StaticClass.IDX_削除フラグ, i].Value) == 0)
                    {
                        if (WrkPlnGridView[StaticClass.IDX_工程ID, i].Value == null)
                        {
                            alertmsgproduction = string.Format("工程名が入力されていません。");
                            // The first row missing 工程 or 作業 is painted ALERT_COLOR, reported, and
                            // ends the handler before the database is touched.
                            Check.Check.SetDataGridViewCellBackColor(WrkPlnGridView.Rows[i], Static.StaticClass.ALERT_COLOR);
                            MessageBox.Show(alertmsgproduction, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            return;
                        }
                        if (WrkPlnGridView[StaticClass.IDX_作業ID, i].Value == null)
                        {
                            alertmsgwork = string.Format("作業名が入力されていません。");
                            Check.Check.SetDataGridViewCellBackColor(WrkPlnGridView.Rows[i], Static.StaticClass.ALERT_COLOR);
                            MessageBox.Show(alertmsgwork, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            return;

                        }

                    }
                }



                // 利用者ID
                stfid = LoginUserData.getID();

                // 作業予定テーブルのデータを削除。
                作業予定設定テーブルTableAccessor wrkplnAccessor = new 作業予定設定テーブルTableAccessor(Globals.Accessor.Db.PostgreSQL);
                Globals.Accessor.Db.PostgreSQL.Connect();
                Globals.Accessor.Db.PostgreSQL.Transaction().Begin(IsolationLevel.Serializable);

                 // The save replaces rather than merges: DeleteByKey is called with only the staff
                 // ID inside the serializable transaction, the grid's records are inserted after
                 // it, and a failure anywhere rolls back in the catch.
                 wrkplnAccessor.DeleteByKey(stfid);
                
                // データグリッドビューのデータをクエリ別のリストに入れる
                List<作業予定設定テーブルTableDataSetType> datas = new List<作業予定設定テーブルTableDataSetType>();
                // dgvControl converts the grid rows into table records and fills the list passed
                // by ref.
                dgvControl.GetDatas(ref datas);

                // 作業予定テーブルにデータを追加。
                int index = 1;
                // Records with 工程ID 0 are skipped and use no sequence number, so SEQ stays
                // consecutive: with 工程IDs 5, 0 and 3 the first record gets SEQ 1 and the third SEQ
                // 2.
                foreach (作業予定設定テーブルTableDataSetType data in datas)
                {
                    //工程idで登録を判定(パスポートの仕様)
                    if (data.工程ID != 0)
                    {
                        // 社員ID is overwritten with the login ID, so every inserted row belongs to
                        // the current user whatever the grid held.
                        data.社員ID = stfid;
                        data.SEQ = index;
                        wrkplnAccessor.Insert(data);
                        index++;
                    }
                }
                // Commit runs only after all inserts have succeeded.
                Globals.Accessor.Db.PostgreSQL.Transaction().Commit();
                Globals.Accessor.Db.PostgreSQL.Disconnect();

                // 行クリア
                WrkPlnGridView.Rows.Clear();

                // データを再取得
                List<作業予定設定テーブルTableDataSetType> wrkPlnDatas;
                // The grid is rebuilt from the database rather than kept as edited, so it shows
                // what was stored, with job names appended again.
                wrkPlnDatas = WrkPlnInfo.WrkPlnGetDatas(Int32.Parse(CommonProcessLib.Types.LoginUserData.getID().ToString()));

                wrkPlnDatas = AppendJobNames(wrkPlnDatas);

                SetDataGridViewData(wrkPlnDatas);
                // 行の追加中に始まった編集（空の編集値）を、どの行にも書き込まずに閉じる
                WrkPlnGridView.CancelEdit();
                // Returns the cursor to the first cell, as Load does.
                WrkPlnGridView.CurrentCell = WrkPlnGridView.Rows[0].Cells[0];
                string completeMessage = string.Format("データ登録が完了しました");
                MessageBox.Show(completeMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk
                    , MessageBoxDefaultButton.Button1);

            }
            catch (Exception ex)
            {
                // Any failure from the save lands here: the transaction is rolled back and the
                // message shown, and the grid keeps its edits because it is cleared only after
                // Commit.
                Globals.Accessor.Db.PostgreSQL.Transaction().Rollback();
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                Globals.Accessor.Db.PostgreSQL.Disconnect();
            }
        }

        /// <summary>
        /// Moves the current entry up by swapping six cell values (工程, 作業, 作業詳細, 作業指示書No, 訪問ランク and
        /// the delete flag) with the row above; the rows themselves stay put, so their back colours
        /// are reset from the swapped flags.
        /// </summary>
        private void UpBtn_Click(object sender, EventArgs e)
        {
            //行ヘッダーで選ばれた行を、今の列のまま今の行にする
            if (WrkPlnGridView.SelectedRows.Count > 0)
            {
                // With full-row selection a row picked by its header can differ from the current
                // cell's row, so the current cell is first moved to the first selected row,
                // keeping its column.
                WrkPlnGridView.CurrentCell = WrkPlnGridView[WrkPlnGridView.CurrentCell.ColumnIndex, WrkPlnGridView.SelectedRows[0].Index];
            }
            //開いている編集を確定してから、セルの値を入れ替える
            WrkPlnGridView.EndEdit();
            //選択セル情報を取得
            int currentRowsNumber = WrkPlnGridView.CurrentCell.RowIndex;
            // rowNum is the index of the last grid row, which like row 0 cannot move up. Example:
            // with 4 rows rowNum is 3; current row 2 swaps with row 1, while rows 0 and 3 return
            // unchanged.
            int rowNum = WrkPlnGridView.Rows.Count - 1;

            //今の行とひとつ上の行の情報を一時保存用に退避
            object Detail_buf = null;
            object up_Detail_bufa = null;
            object Number_buf = null;
            object up_Number_bufa = null;
            object Rank_buf = null;
            object up_Rank_bufa = null;
            object deleteFlag_buf = null;
            object up_deleteFlag_bufa = null;

            // 削除フラグ比較用の値
            object notDeletedFlag = 0;

            // 選択行が0ならば
            if (currentRowsNumber == 0)
            {
                return;
            }

            if (currentRowsNumber == rowNum)
            {
                return;
            }

            //今の行を一時保存用に退避
            object Production_buf = WrkPlnGridView[StaticClass.IDX_工程ID, currentRowsNumber].Value;
            object Work_buf = WrkPlnGridView[StaticClass.IDX_作業ID, currentRowsNumber].Value;
            if (WrkPlnGridView[StaticClass.IDX_作業詳細ID, currentRowsNumber].Value != null)
            {
                // Values are normalised while buffered: detail, rank and flag go through int.Parse
                // of their text, the instruction number through ToString, and 工程 and 作業 are copied
                // as they are; a null cell stays null.
                Detail_buf = int.Parse(WrkPlnGridView[StaticClass.IDX_作業詳細ID, currentRowsNumber].Value.ToString());
            }
            if (WrkPlnGridView[StaticClass.IDX_作業指示書No, currentRowsNumber].Value != null)
            {
                Number_buf = WrkPlnGridView[StaticClass.IDX_作業指示書No, currentRowsNumber].Value.ToString();
            }
            if (WrkPlnGridView[StaticClass.IDX_訪問ランクID, currentRowsNumber].Value != null)
            {
                Rank_buf = int.Parse(WrkPlnGridView[StaticClass.IDX_訪問ランクID, currentRowsNumber].Value.ToString());
            }
            if (WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber].Value != null)
            {
                deleteFlag_buf = int.Parse(WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber].Value.ToString());
            }

            //上の行を一時保存用に退避
            object up_Production = WrkPlnGridView[StaticClass.IDX_工程ID, currentRowsNumber - 1].Value;
            object up_Work = WrkPlnGridView[StaticClass.IDX_作業ID, currentRowsNumber - 1].Value;
            if (WrkPlnGridView[StaticClass.IDX_作業詳細ID, currentRowsNumber - 1].Value != null)
            {
                up_Detail_bufa = int.Parse(WrkPlnGridView[StaticClass.IDX_作業詳細ID, currentRowsNumber - 1 ].Value.ToString());
            }
            if (WrkPlnGridView[StaticClass.IDX_作業指示書No, currentRowsNumber - 1].Value != null)
            {
                up_Number_bufa = WrkPlnGridView[StaticClass.IDX_作業指示書No, currentRowsNumber - 1].Value.ToString();
            }
            if (WrkPlnGridView[StaticClass.IDX_訪問ランクID, currentRowsNumber - 1].Value != null)
            {
                up_Rank_bufa = int.Parse(WrkPlnGridView[StaticClass.IDX_訪問ランクID, currentRowsNumber - 1].Value.ToString());
            }
            if (WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber - 1].Value != null)
            {
                up_deleteFlag_bufa = int.Parse(WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber - 1].Value.ToString());
            }

            //一時的に退避させていた今の行のデータを上の行に上げる
            WrkPlnGridView[StaticClass.IDX_工程ID, currentRowsNumber - 1].Value = Production_buf;
            WrkPlnGridView[StaticClass.IDX_作業ID, currentRowsNumber - 1].Value = Work_buf;
            WrkPlnGridView[StaticClass.IDX_作業詳細ID, currentRowsNumber - 1].Value = Detail_buf;
            WrkPlnGridView[StaticClass.IDX_作業指示書No, currentRowsNumber - 1].Value = Number_buf;
            WrkPlnGridView[StaticClass.IDX_訪問ランクID, currentRowsNumber - 1].Value = Rank_buf;
            // (上の行で)deleteFlagがnull、または0ならば、行の背景色を白色に設定。
            if (deleteFlag_buf == null || notDeletedFlag.Equals(deleteFlag_buf))
            {
                // notDeletedFlag is a boxed 0 and the buffered flag was parsed to int, so Equals
                // compares values: a flag of null or 0 paints the row white, any other value
                // DELETE_COLOR.
                WrkPlnGridView.Rows[(currentRowsNumber - 1)].DefaultCellStyle.BackColor = Color.White;
                WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber - 1].Value = deleteFlag_buf;
            }
            // (上の行で)それ以外ならば、行の背景色を灰色に設定。
            else
            {
                WrkPlnGridView.Rows[(currentRowsNumber - 1) ].DefaultCellStyle.BackColor = StaticClass.DELETE_COLOR;
                WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber - 1].Value = deleteFlag_buf;
            }


            //上の行のデータを今の行に下げる
            WrkPlnGridView[StaticClass.IDX_工程ID, currentRowsNumber].Value = up_Production;
            WrkPlnGridView[StaticClass.IDX_作業ID, currentRowsNumber].Value = up_Work;
            WrkPlnGridView[StaticClass.IDX_作業詳細ID, currentRowsNumber].Value = up_Detail_bufa;
            WrkPlnGridView[StaticClass.IDX_作業指示書No, currentRowsNumber].Value = up_Number_bufa;
            WrkPlnGridView[StaticClass.IDX_訪問ランクID, currentRowsNumber].Value = up_Rank_bufa;
            // (現在の行で)deleteFlagがnull、または0ならば行の背景を白色に設定。
            if (up_deleteFlag_bufa == null || notDeletedFlag.Equals(up_deleteFlag_bufa))
            {
                WrkPlnGridView.Rows[currentRowsNumber].DefaultCellStyle.BackColor = Color.White;
                WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber].Value = up_deleteFlag_bufa;
            }
            // (現在の行で)それ以外ならば行の背景を灰色に設定。
            else
            {
                WrkPlnGridView.Rows[currentRowsNumber].DefaultCellStyle.BackColor = StaticClass.DELETE_COLOR;
                WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber].Value = up_deleteFlag_bufa;
            }
            // The current cell follows the moved data to the row above at column 0, so repeated
            // clicks keep moving the same entry upward.
            WrkPlnGridView.CurrentCell = WrkPlnGridView.Rows[currentRowsNumber - 1].Cells[0];

        }

        /// <summary>
        /// Mirror of UpBtn_Click that swaps the current row's six cell values with the row below.
        /// </summary>
        private void DownBtn_Click(object sender, EventArgs e)
        {
            //行ヘッダーで選ばれた行を、今の列のまま今の行にする
            if (WrkPlnGridView.SelectedRows.Count > 0)
            {
                // Same header-selection adjustment as in UpBtn_Click.
                WrkPlnGridView.CurrentCell = WrkPlnGridView[WrkPlnGridView.CurrentCell.ColumnIndex, WrkPlnGridView.SelectedRows[0].Index];
            }
            //開いている編集を確定してから、セルの値を入れ替える
            WrkPlnGridView.EndEdit();
            //選択セル情報を取得
            int currentColNum = WrkPlnGridView.CurrentCell.ColumnIndex;
            int currentRowsNumber = WrkPlnGridView.CurrentCell.RowIndex;
            // Here rowNum is Rows.Count itself, and the guard below needs at least two rows after
            // the current one. Example: with 5 rows, rows 0 to 2 can move down; at row 3, 5 - 3 =
            // 2 and the handler returns, and row 4 returns too.
            int rowNum = WrkPlnGridView.Rows.Count;

            //今の行とひとつ下の行の情報を一時的に保存
            object Detail_buf = null;
            object down_Detail_bufa = null;
            object Number_buf = null;
            object down_Number_bufa = null;
            object Rank_buf = null;
            object down_Rank_bufa = null;
            object deleteFlag_buf = null;
            object down_deleteFlag_bufa = null;
            // 削除フラグ比較用の値
            object notDeletedFlag = 0;

            //予定の2行目がなしの状態
            if (rowNum - currentRowsNumber <= 2)
            {
                return;
            }

            //今の行を下の行に持っていくため、今の行を保存するための処理
            object Production_buf = WrkPlnGridView[StaticClass.IDX_工程ID, currentRowsNumber].Value;
            object Work_buf = WrkPlnGridView[StaticClass.IDX_作業ID, currentRowsNumber].Value;
            // Values are buffered with the same normalisation as in UpBtn_Click.
            if (WrkPlnGridView[StaticClass.IDX_作業詳細ID, currentRowsNumber].Value != null)
            {
                Detail_buf = int.Parse(WrkPlnGridView[StaticClass.IDX_作業詳細ID, currentRowsNumber].Value.ToString());
            }
            if (WrkPlnGridView[StaticClass.IDX_作業指示書No, currentRowsNumber].Value != null)
            {
                Number_buf = WrkPlnGridView[StaticClass.IDX_作業指示書No, currentRowsNumber].Value.ToString();
            }
            if (WrkPlnGridView[StaticClass.IDX_訪問ランクID, currentRowsNumber].Value != null)
            {
                Rank_buf = int.Parse(WrkPlnGridView[StaticClass.IDX_訪問ランクID, currentRowsNumber].Value.ToString());
            }
            if (WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber].Value != null)
            {
                deleteFlag_buf = int.Parse(WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber].Value.ToString());
            }
            //下の行を一時保存
            object down_Production = WrkPlnGridView[StaticClass.IDX_工程ID, currentRowsNumber + 1].Value;
            object down_Work = WrkPlnGridView[StaticClass.IDX_作業ID, currentRowsNumber + 1].Value;
            if (WrkPlnGridView[StaticClass.IDX_作業詳細ID, currentRowsNumber + 1].Value != null)
            {
                down_Detail_bufa = int.Parse(WrkPlnGridView[StaticClass.IDX_作業詳細ID, currentRowsNumber + 1].Value.ToString());
            }
            if (WrkPlnGridView[StaticClass.IDX_作業指示書No, currentRowsNumber + 1].Value != null)
            {
                down_Number_bufa = WrkPlnGridView[StaticClass.IDX_作業指示書No, currentRowsNumber + 1].Value.ToString();
            }
            if (WrkPlnGridView[StaticClass.IDX_訪問ランクID, currentRowsNumber + 1].Value != null)
            {
                down_Rank_bufa = int.Parse(WrkPlnGridView[StaticClass.IDX_訪問ランクID, currentRowsNumber + 1].Value.ToString());
            }
            if (WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber + 1].Value != null)
            {
                down_deleteFlag_bufa = int.Parse(WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber + 1].Value.ToString());
            }
            //一時的に退避させた今の行のデータを下の行に入れる
            WrkPlnGridView[StaticClass.IDX_工程ID, currentRowsNumber + 1].Value = Production_buf;
            WrkPlnGridView[StaticClass.IDX_作業ID, currentRowsNumber + 1].Value = Work_buf;
            WrkPlnGridView[StaticClass.IDX_作業詳細ID, currentRowsNumber + 1].Value = Detail_buf;
            WrkPlnGridView[StaticClass.IDX_作業指示書No, currentRowsNumber + 1].Value = Number_buf;
            WrkPlnGridView[StaticClass.IDX_訪問ランクID, currentRowsNumber + 1].Value = Rank_buf;
            // (下の行で)deleteFlagがnull、または0ならば、行の背景色を白色に設定。
            if (deleteFlag_buf == null || notDeletedFlag.Equals(deleteFlag_buf))
            {
                // Same colouring rule as UpBtn_Click: a null or 0 flag gives white, any other
                // value DELETE_COLOR.
                WrkPlnGridView.Rows[currentRowsNumber + 1].DefaultCellStyle.BackColor = Color.White;
                WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber + 1].Value = deleteFlag_buf;
            }
            // (下の行で)それ以外ならば、行の背景色を灰色に設定。
            else
            {
                WrkPlnGridView.Rows[currentRowsNumber + 1].DefaultCellStyle.BackColor = StaticClass.DELETE_COLOR;
                WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber + 1].Value = deleteFlag_buf;
            }

            //downに保存していた下の行のデータを今の行に入れる
            WrkPlnGridView[StaticClass.IDX_工程ID, currentRowsNumber].Value = down_Production;
            WrkPlnGridView[StaticClass.IDX_作業ID, currentRowsNumber].Value = down_Work;
            WrkPlnGridView[StaticClass.IDX_作業詳細ID, currentRowsNumber].Value = down_Detail_bufa;
            WrkPlnGridView[StaticClass.IDX_作業指示書No, currentRowsNumber].Value = down_Number_bufa;
            WrkPlnGridView[StaticClass.IDX_訪問ランクID, currentRowsNumber].Value = down_Rank_bufa;
            // (現在の行で)deleteFlagがnull、または0ならば行の背景を白色に設定。
            if (down_deleteFlag_bufa == null || notDeletedFlag.Equals(down_deleteFlag_bufa))
            {
                WrkPlnGridView.Rows[(currentRowsNumber)].DefaultCellStyle.BackColor = Color.White;
                WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber].Value = down_deleteFlag_bufa;
            }
            // (現在の行で)それ以外ならば行の背景を灰色に設定。
            else
            {
                WrkPlnGridView.Rows[(currentRowsNumber)].DefaultCellStyle.BackColor = StaticClass.DELETE_COLOR;
                WrkPlnGridView[StaticClass.IDX_削除フラグ, currentRowsNumber].Value = down_deleteFlag_bufa;
            }
            // The current cell moves down with the data, at column 0.
            WrkPlnGridView.CurrentCell = WrkPlnGridView.Rows[currentRowsNumber + 1].Cells[0];
        }

        /// <summary>
        /// ×でフォームを閉じようとした場合のイベントをトラップ
        /// </summary>
        private void WrkPlnForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // チェック回避時はとおす
                if (DialogResult == DialogResult.OK)
                {
                    // A DialogResult of OK lets the form close without asking; this file never
                    // sets it, so the exit button and the window's close box both reach the prompt
                    // below.
                    e.Cancel = false;
                    return;
                }

                // 確認メッセージを表示
                string message = lblTitle.Text.Trim() + "を終了しますか？";
                // The title label's text is trimmed of its leading full-width spaces before it
                // goes into the question, and No is the default button.
                DialogResult dlgResult = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                if (dlgResult == DialogResult.No)
                {
                    // Answering No cancels the close and keeps the form open with any unsaved
                    // edits.
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
        /// <summary>
        /// Returns the distinct 社員id, seq and 作業指示書no of the given user's plan rows whose
        /// instruction number is finished, meaning every 業務マスター row with that 集計用指示書no has both
        /// 作業終了日 and 納入終了日 set.
        /// </summary>
        public DataTable GetWrkPlnWrkDayNotNull(int stfid)
        {
            //作業予定のうち、業務マスター上で全件の作業終了日・納入終了日が入っている作業指示書noの行を取得する。

            DataTable dt = null;
            try
            {
                WrkPlnInfo.WrkPlnGetDatas(stfid);

                string addSub_from, addSub_where, addSub_Select;
                addSub_from = string.Empty;
                addSub_where = string.Empty;

                // The staff ID is an int joined into the SQL text three times: once for the outer
                // plan rows and once in each counting subquery.
                addSub_from += "from (select 作業指示書no,社員id,seq from 作業予定設定テーブル where 作業指示書no is not null and 社員id = " + stfid + ") as 作業予定設定テーブル "
                    + Environment.NewLine;
                //業務マスターより作業終了日と納入終了日が入っている集計用指示書noの行数をカウント
                addSub_from += string.Format("\t,(select del_data.集計用指示書no " + Environment.NewLine);
                addSub_from += string.Format("\tfrom  " + Environment.NewLine);
                // del_data counts, for each 集計用指示書no used by this user, the master rows that have
                // both end dates.
                addSub_from += string.Format("\t\t(select 集計用指示書no,count(*) as count" + Environment.NewLine);
                addSub_from += "\t\tfrom (select distinct 作業指示書no from 作業予定設定テーブル where 作業指示書no is not null and 社員id = "
                    + stfid + ") as 作業予定設定テーブル ,業務マスター " + Environment.NewLine;
                addSub_from += string.Format("\t\twhere 作業予定設定テーブル.作業指示書no = 業務マスター.集計用指示書no " + Environment.NewLine);
                addSub_from += string.Format("\t\tand 業務マスター.作業終了日 is not null " + Environment.NewLine);
                addSub_from += string.Format("\t\tand 業務マスター.納入終了日 is not null" + Environment.NewLine);
                addSub_from += string.Format("\t\tgroup by 集計用指示書no) as del_data" + Environment.NewLine);

                //業務マスターより作業指示書noと集計用指示書nonoから同一の指示書noの行数をカウント
                addSub_from += string.Format("\t\t,(select 集計用指示書no,count(*) as count" + Environment.NewLine);
                // all_data counts all master rows for the same numbers, and a number is finished
                // only when both counts match. Example: 3 master rows with 2 finished gives 2
                // against 3, so the number is kept; with all 3 finished it is selected; with none
                // finished it has no del_data row and is kept.
                addSub_from += "\t\tfrom (select distinct 作業指示書no from 作業予定設定テーブル where 作業指示書no is not null and 社員id = "
                    + stfid + ") as 作業予定設定テーブル ,業務マスター" + Environment.NewLine;
                addSub_from += string.Format("\t\twhere 作業予定設定テーブル.作業指示書no = 業務マスター.集計用指示書no " + Environment.NewLine);
                addSub_from += string.Format("\t\tgroup by 集計用指示書no) as all_data" + Environment.NewLine);
                addSub_from += string.Format("\twhere del_data.集計用指示書no = all_data.集計用指示書no" + Environment.NewLine);
                // del_no lists the finished numbers, and the outer where joins the plan rows to
                // it, so plan rows without an instruction number are never selected.
                addSub_from += string.Format("\tand   del_data.count = all_data.count) as del_no" + Environment.NewLine);

                addSub_where += string.Format("where 作業予定設定テーブル.作業指示書no = del_no.集計用指示書no ");

                addSub_Select = string.Format("select distinct 作業予定設定テーブル.社員id,作業予定設定テーブル.seq,作業予定設定テーブル.作業指示書no " + addSub_from + addSub_where);

                CommonProcessLib.DirectDbAccess.process.DbAccesser dbAccesser = new CommonProcessLib.DirectDbAccess.process.DbAccesser();

                // Runs the built SELECT through DbAccesser; Load reads the 社員id and seq columns of
                // the resulting DataTable.
                dt = dbAccesser.Select(addSub_Select);

                return dt;

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Paints a 1-based row number into each row header after the row is drawn, so RowIndex 0
        /// shows 1.
        /// </summary>
        private void WrkPlnGridView_RowPostPaint_1(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle headerBounds;

            // The text box starts at the row's left edge and is RowHeadersWidth - 4 wide (44 with
            // the designer's 48), so right-aligned numbers end 4 pixels before the header's edge;
            // the font and colour come from RowHeadersDefaultCellStyle.
            headerBounds = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, WrkPlnGridView.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                        WrkPlnGridView.RowHeadersDefaultCellStyle.Font, headerBounds, WrkPlnGridView.RowHeadersDefaultCellStyle.ForeColor,
                        TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }
    }
}
