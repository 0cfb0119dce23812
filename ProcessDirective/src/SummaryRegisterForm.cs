/*
 * Lets the user look up 業務マスター rows either by the day they were entered or by 指示書No, edit their
 * 区分３ counts, flags and aggregation fields in a grid, and write every row back. searchBtn_Click
 * fetches rows through OperationMaster, and setDataGrid copies each record into a cell array laid
 * out by RowIndex. btnRegist_Click then walks the grid; for each row it calls getSQL, which builds
 * an UPDATE and fills the shared sqlValues array, and passes both to DbAccesser.UpdateData.
 * RowIndex must follow the column order the designer adds to dgvSummaryRegist, because reading and
 * writing both address cells by that index. Key handlers limit numeric cells to digits and
 * backspace.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonProcessLib.DirectDbAccess.process;
using static CommonClassLib.Globals;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonControlsLib.Controls;
using ProcessDirective;
using CommonProcessLib.Process;

namespace ProcessDirective
{
    /// <summary>
    /// 集計用登録画面
    /// </summary>
    public partial class SummaryRegisterForm : Form
    {
        /// <summary>
        /// 業務マスターDataSet
        /// </summary>
        List<業務マスターTableDataSetType> sumRegData = new List<業務マスターTableDataSetType>();

        /// <summary>
        /// DataGrid列定義
        /// </summary>
        private enum RowIndex
        {
            /// <summary>指示書No</summary>
            指示書NO = 0,
            /// <summary>DESIGN</summary>
            DESIGN,
            /// <summary>MEC DESIGN</summary>
            MEC_DESIGN,
            /// <summary>SCANNING</summary>
            SCANNING,
            /// <summary>MEDELING</summary>
            MEDELING,
            /// <summary>光造形</summary>
            光造形,
            /// <summary>シリコン型</summary>
            シリコン型,
            /// <summary>注型品</summary>
            注型品,
            /// <summary>塗装</summary>
            塗装,
            /// <summary>その他数量</summary>
            その他数量,
            /// <summary>その他名称</summary>
            その他名称,
            /// <summary>検収後無償</summary>
            検収後無償,
            /// <summary>内製造形無</summary>
            内製造形無,
            /// <summary>サンプル</summary>
            サンプル,
            /// <summary>内製注型無</summary>
            内製注型無,
            /// <summary>集計用指示書NO</summary>
            集計用指示書NO,
            /// <summary>内製or外注</summary>
            内製外注
        };

        /// <summary>
        /// Number of cells in one grid row. 内製外注 is the last member, at index 16, so this is 17,
        /// matching the 17 columns added to the grid.
        /// </summary>
        private const int ROW_NUM = (int)RowIndex.内製外注 + 1;

        /// <summary>
        /// 集計用登録画面のコンストラクタ
        /// </summary>
        public SummaryRegisterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 集計用登録画面オープン時の処理
        /// </summary>
        /// <param name="sender">SummaryRegisterFormオブジェクト</param>
        /// <param name="e">EventArgsオブジェクト</param>
        private void SummaryRegisterForm_Load(object sender, EventArgs e)
        {
            try
            {
                // バージョン情報付加
                this.Text = string.Format("{0} [Rev {1}]",
                                          this.Text,
                                          InitParam.VERSION);

                // 画面表示位置の再設定
                this.AutoScroll = true;
                // AutoScroll is enabled first and the position reset after it, so the form opens
                // showing its top-left corner.
                this.AutoScrollPosition = new System.Drawing.Point(0, 0);
                // Replaces the fixed value set in the designer, so a date search starts from the
                // current day.
                dtpInputDay.Value = DateTime.Now;
            }
            catch (Exception ex)
            {
                // エラーメッセージ
                MessageBox.Show(ex.Message,
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);

                // 強制終了
                this.Close();
            }
        }

        /// <summary>
        /// 集計用登録画面終了前処理
        /// </summary>
        /// <param name="sender">集計用登録画面オブジェクト</param>
        /// <param name="e">FormClosingEventArgsオブジェクト</param>
        private void SummaryRegisterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // 業務終了確認メッセージ
                string msg = LblTitle.Text.Trim() + "を終了しますか？";
                // The second button (No) is the default, so pressing Enter keeps the form open.
                // This prompt also runs when btnExit_Click calls Close and when the error path in
                // searchBtn_Click does.
                DialogResult result = MessageBox.Show(
                                            msg,
                                            Application.ProductName,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Asterisk,
                                            MessageBoxDefaultButton.Button2);

                // Setting Cancel keeps the form open; any answer other than No lets it close.
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
            catch (Exception ex)
            {
                // エラーメッセージ
                MessageBox.Show(ex.Message,
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 登録
        /// </summary>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            try
            {
                //データが存在しなかったら
                if (dgvSummaryRegist.RowCount == 0)
                {
                    // 登録対象のデータが存在しませんメッセージ
                    string msg = string.Format("登録対象のデータが存在しません");
                    MessageBox.Show(msg,
                                    Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }

                //行数のループ

                int intRowCount;
                string strUpdateSQL;
                DbAccesser DbAccess;

                // AllowUserToAddRows is off, so RowCount holds only data rows. Every row shown is
                // updated, including rows the user left unchanged, and a new DbAccesser is created
                // for each row.
                for (intRowCount = 0; intRowCount < dgvSummaryRegist.RowCount; intRowCount++)
                {
                    //更新用のSQL分を格納
                    strUpdateSQL = getSQL(intRowCount); 
                    DbAccess = new DbAccesser();
                    // sqlValues is read here, so getSQL must run first for the same row. If getSQL
                    // throws, for example on a non-numeric count, the loop stops and the catch
                    // shows the message; the rows before it have already been passed to
                    // UpdateData.
                    DbAccess.UpdateData(strUpdateSQL, sqlValues);
                }

                //格納完了のメッセージ
                string msg2 = string.Format("データ登録が完了しました");
                MessageBox.Show(msg2,
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                // エラーメッセージ
                MessageBox.Show(ex.Message,
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }     

        /// <summary>
        /// getSQL が作った SQL の値（@p0 …）
        /// </summary>
        private object[] sqlValues;

        /// <summary>
        /// 1行分の業務マスター更新SQLを作り、値を sqlValues に置く
        /// </summary>
        /// <param name="rowIndex">行番号</param>
        /// <returns>更新SQL</returns>
        private string getSQL(int rowIndex)
        {
            // Cells are addressed by casting RowIndex members, which relies on the designer's
            // column order. A column moved in the designer would send its value to the wrong
            // parameter.
            DataGridViewCellCollection cells = dgvSummaryRegist.Rows[rowIndex].Cells;
            Func<RowIndex, object> count = col =>
            {
                string text = Convert.ToString(cells[(int)col].Value);
                // A blank count cell becomes null rather than zero. Any other text goes through
                // int.Parse, so "12" becomes 12, while text such as "1a" or a number outside the
                // int range throws. Convert.ToString turns a null cell value into "", so an
                // untouched empty cell also yields null.
                return text == "" ? null : (object)int.Parse(text);
            };
            // Text, checkbox and combo cells are passed on unchanged, as whatever object the cell
            // holds.
            Func<RowIndex, object> value = col => cells[(int)col].Value;

            // An entry's position in this array is its parameter number. Entries 0 to 15 feed the
            // SET list in order, and the last, 指示書NO at index 16, feeds @p16 in the WHERE clause.
            // Adding a column means inserting its value here and renumbering the placeholders
            // after it, both together.
            sqlValues = new object[]
            {
                count(RowIndex.DESIGN), count(RowIndex.MEC_DESIGN), count(RowIndex.SCANNING), count(RowIndex.MEDELING),
                count(RowIndex.光造形), count(RowIndex.シリコン型), count(RowIndex.注型品), count(RowIndex.塗装),
                count(RowIndex.その他数量), value(RowIndex.その他名称),
                value(RowIndex.検収後無償), value(RowIndex.内製造形無), value(RowIndex.サンプル), value(RowIndex.内製注型無),
                value(RowIndex.集計用指示書NO), value(RowIndex.内製外注),
                value(RowIndex.指示書NO),
            };
            // Values are sent as parameters rather than spliced into the SQL text. Columns pair up
            // as in setDataGrid: the シリコン型 cell goes to 区分３_注型, その他数量 to 区分３_その他 and その他名称 to 区分３.
            // A row that is read in and saved unchanged therefore writes back the same fields.
            return "UPDATE 業務マスター SET 区分３_3dデザイン = @p0, 区分３_3d機構設計 = @p1, 区分３_3dvivid = @p2, 区分３_3d = @p3, "
                 + "区分３_光造形 = @p4, 区分３_注型 = @p5, 区分３_注型品 = @p6, 区分３_塗装 = @p7, 区分３_その他 = @p8, 区分３ = @p9, "
                 + "検収後無償 = @p10, 内製造形なし = @p11, サンプル = @p12, 内製注型なし = @p13, 集計用指示書no = @p14, 内製or外注 = @p15 "
                 + "WHERE 指示書no = @p16";
        }

        /// <summary>
        /// 終了ボタン押下
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                // エラーメッセージ
                MessageBox.Show(ex.Message,
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 指示書集計データ取得SQL呼出イベントハンドラ
        /// </summary>
        private void searchBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing first makes each search replace the grid contents rather than add to
                // them.
                dgvSummaryRegist.Rows.Clear();

                // ラジオボタン：入力日にチェックがある場合
                if (inputDayRadioBtn.Checked)
                {
                    DateTime getDate = dtpInputDay.Value.Value;

                    // The bounds cover the whole chosen day. The date is rendered with the current
                    // culture's short date pattern ("d"), then joined as text to the first and
                    // last second of that day. The time of day shown in the picker is discarded.
                    string getDateFrom = getDate.ToString("d") + " 00:00:00";
                    string getDateTo = getDate.ToString("d") + " 23:59:59";

                    // 入力日指定で取得
                    sumRegData = OperationMaster.GetInputDayDatas(getDateFrom, getDateTo);
                }
                else
                {
                    // 指示書No指定で取得
                    sumRegData = OperationMaster.GetDirectionNoDatas(txtDirectionsNo.Text);
                }
                // 指示書集計DataGrid設定メソッド
                setDataGrid(sumRegData);
            }
            catch (Exception ex)
            {
                // エラーメッセージ
                MessageBox.Show(ex.Message,
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);

                // 強制終了
                this.Close();
            }
        }

        /// <summary>
        /// 取得したデータをDataGridにセットする
        /// </summary>
        /// <param name="datas">指示書集計</param>
        private void setDataGrid(List<業務マスターTableDataSetType> datas)
        {
            PrcDrctvCommon cmn = new PrcDrctvCommon();
            object[] row;

            // Each record becomes one grid row. An empty list leaves the grid empty, which
            // btnRegist_Click then reports as having nothing to register.
            foreach (業務マスターTableDataSetType data in datas)
            {
                // Slots are filled by RowIndex, so the order of the assignments below does not
                // matter, only the index each value is written to.
                row = new object[ROW_NUM];
                row[(int)RowIndex.指示書NO] = data.指示書NO;
                row[(int)RowIndex.DESIGN] = data.区分３_3Dデザイン;
                row[(int)RowIndex.MEC_DESIGN] = data.区分３_3D機構設計;
                row[(int)RowIndex.SCANNING] = data.区分３_3Dvivid;
                row[(int)RowIndex.MEDELING] = data.区分３_3D;
                row[(int)RowIndex.光造形] = data.区分３_光造形;
                row[(int)RowIndex.シリコン型] = data.区分３_注型;
                row[(int)RowIndex.注型品] = data.区分３_注型品;
                row[(int)RowIndex.塗装] = data.区分３_塗装;
                row[(int)RowIndex.その他名称] = data.区分３;
                row[(int)RowIndex.その他数量] = data.区分３_その他;
                row[(int)RowIndex.検収後無償] = data.検収後無償;
                row[(int)RowIndex.内製造形無] = data.内製造形なし;
                row[(int)RowIndex.サンプル] = data.サンプル;
                row[(int)RowIndex.内製注型無] = data.内製注型なし;
                row[(int)RowIndex.集計用指示書NO] = data.集計用指示書NO;
                row[(int)RowIndex.内製外注] = data.内製or外注;

                this.dgvSummaryRegist.Rows.Add(row);
            }
        }

        /// <summary>
        /// Only this radio button is wired. Because both buttons share customGroupBox1, checking
        /// 入力日 unchecks this one and still fires this handler, which then takes the else branch.
        /// Exactly one search input is enabled at a time, matching the branch searchBtn_Click
        /// takes.
        /// </summary>
        private void directionNoRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (this.directionNoRadioBtn.Checked)
            {
                this.txtDirectionsNo.Enabled = true;
                this.dtpInputDay.Enabled = false;
            }
            else
            {
                this.dtpInputDay.Enabled = true;
                this.txtDirectionsNo.Enabled = false;
            }
        }

        #region イベントサンプル

        /// <summary>
        /// キーが押下された時に発生する
        /// </summary>
        private void dgvSummaryRegist_KeyPress(
            object sender, KeyPressEventArgs e)
        {
            // Character codes 48 to 57 are the digits '0' to '9', and 8 is backspace. Any other
            // key, including a minus sign or decimal point, is marked handled so it never reaches
            // the cell. getSQL's int.Parse relies on this filtering of typed input. The designer
            // also attaches this handler to the grid itself.
            if (e.KeyChar < 48 || e.KeyChar > 57)
            {
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// DataGridView に表示されている編集用のコントロールが
        /// 表示される時に発生
        /// </summary>
        private void dgvSummaryRegist_EditingControlShowing(
            object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text cells produce a DataGridViewTextBoxEditingControl, so checkbox and combo
            // columns skip this branch. 指示書NO is read-only and never opens an editor.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                // イベントの発生元のオブジェクトを取得
                DataGridView dgv = (DataGridView)sender;

                // The grid reuses one editing control across cells, so the handler is removed
                // before it may be added again. Without the removal, each edit would add another
                // subscription, and the free-text columns would keep the digit filter from an
                // earlier numeric cell. Removing with a new delegate instance works because
                // delegates compare equal by target and method.
                DataGridViewTextBoxEditingControl tb =
                    (DataGridViewTextBoxEditingControl)e.Control;

                //KeyPressイベントハンドラを削除
                tb.KeyPress -= new KeyPressEventHandler(dgvSummaryRegist_KeyPress);

                // 編集されているのがその他名称と集計用指示書NO以外の時
                if (dgv.CurrentCell.ColumnIndex != (int)RowIndex.その他名称 &&
                    dgv.CurrentCell.ColumnIndex != (int)RowIndex.集計用指示書NO)
                {
                    //IMEモードを無効に設定
                    tb.ImeMode = ImeMode.Disable;
                    //KeyPressイベントハンドラを追加
                    tb.KeyPress += new KeyPressEventHandler(dgvSummaryRegist_KeyPress);
                }else
                {
                    //IMEモードを無効に設定しない
                    tb.ImeMode = ImeMode.NoControl;
                }
            }
        }
        #endregion
    }
}
