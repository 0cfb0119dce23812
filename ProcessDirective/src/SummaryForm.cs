/*
 * Shows the work records for the current summary period in a grid where only the 集計日 column can be
 * edited, and writes those dates back to 業務マスター. On load, the period from SuumaryDay.GetData goes
 * to OperationMaster.GetSummaryDatas, and setDataGrid turns each record into one grid row. The two
 * validation handlers turn an empty masked date into an empty string. btnRegist_Click depends on
 * that, because it writes an empty cell as SQL NULL. Every way of closing, including the 終了
 * button, goes through the FormClosing confirmation, except after a load error.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonClassLib.Db;
using static CommonClassLib.Globals;
using CommonProcessLib.DirectDbAccess.display.task;
using CommonProcessLib.DirectDbAccess.process;
using CommonProcessLib.Process;

#endregion

namespace ProcessDirective
{
    /// <summary>
    ///     集計画面
    /// </summary>
    public partial class SummaryForm : Form
    {
        #region enum

        /// <summary>
        /// Despite its name, each member is a column position in dgvSummaryOnly. The order has to
        /// match the designer's Columns.AddRange order, because setDataGrid fills rows by these
        /// positions and the handlers compare ColumnIndex against them. Values run from 0 (指示書NO)
        /// to 20 (備考).
        /// </summary>
        private enum RowIndex
        {
            指示書NO = 0,
            得意先 = 1,
            JOBNAME,
            納入日,
            納入方法,
            内外,
            納入終了日,
            集計日,
            SAMPLE,
            DE,
            MDE,
            VI,
            MD,
            RP,
            VM,
            VC,
            PA,
            OT,
            その他,
            担当,
            備考
        }

        #endregion

        /// <summary>
        /// Equals the number of RowIndex members and columns in the grid.
        /// </summary>
        private const int ROW_NUM = 21;

        /// <summary>
        /// Holds the list from the most recent load; SummaryForm_Load replaces it.
        /// </summary>
        private List<CommonClassLib.Types.Db.Tables.PostgreSQL.業務マスターTableDataSetType> summaryData =
            new List<CommonClassLib.Types.Db.Tables.PostgreSQL.業務マスターTableDataSetType>();

        #region メソッド [SummaryForm] -- コンストラクタ

        /// <summary>
        ///     集計画面のコンストラクタ
        /// </summary>
        public SummaryForm()
        {
            InitializeComponent();
        }

        #endregion

        #region メソッド [SummaryForm_Load] -- 画面起動時処理

        /// <summary>
        ///     画面起動時処理
        /// </summary>
        private void SummaryForm_Load(object sender, EventArgs e)
        {
            try
            {
                //フォームのバージョン情報表示（Revの後に表示）
                Text = string.Format("{0} [Rev {1}]", Text, InitParam.VERSION);

                //スクロールバーの表示
                AutoScroll = true;
                AutoScrollPosition = new Point(0, 0);

                // If either end of the period is missing, the flag is set and both entries of day
                // keep their default DateTime value. They are still passed to GetSummaryDatas
                // together with the flag.
                bool noPeriodFlag = false;
                DateTime[] day = new DateTime[2];
                var suummaryDay = SuumaryDay.GetData();
                if (!suummaryDay.集計開始日.HasValue || !suummaryDay.集計終了日.HasValue)
                {
                    noPeriodFlag = true;
                }
                else
                {
                    day[0] = suummaryDay.集計開始日.Value;
                    day[1] = suummaryDay.集計終了日.Value;
                }
                // setDataGrid adds rows without clearing the grid first, so it relies on this
                // being the only load.
                summaryData = OperationMaster.GetSummaryDatas(day[0], day[1], noPeriodFlag);
                setDataGrid(summaryData);
            }
            catch (Exception ex)
            {
                // A load failure shows the message and closes the form, without the FormClosing
                // confirmation that could cancel the close.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                FormClosing -= SummaryForm_FormClosing;
                Close();
            }
        }

        #endregion

        #region メソッド [SummaryForm_FormClosing] -- フォーム終了時の処理

        /// <summary>
        ///     フォーム終了時の処理
        /// </summary>
        /// <param name="sender"></param>
        private void SummaryForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                //フォーム終了前にメッセージを表示する
                string message = LblTitle.Text.Trim() + "を終了しますか？";
                // Button2 is the default, so pressing Enter picks "No" and the close is cancelled.
                DialogResult dlgRes = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);

                //「いいえ」が押されたとき
                if (dlgRes == DialogResult.No)
                {
                    //フォーム終了をキャンセルする
                    e.Cancel = true;
                }
                else
                    e.Cancel = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region メソッド [btnRegist_Click] -- 登録ボタン処理

        /// <summary>
        ///     登録ボタン処理
        /// </summary>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            try
            {
                string instNo = "";
                // User-added rows are turned off, so a count of zero means the load returned no
                // records or failed.
                if (dgvSummaryOnly.RowCount == 0)
                {
                    string errMsg = string.Format("登録対象のデータが存在しません");
                    MessageBox.Show(errMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                    return;
                }
                // Sends one UPDATE for every row, whether or not its date was changed. If an
                // update throws partway through, the rows before it stay written, and only the
                // error message appears, not the completion message.
                for (int i = 0; i < dgvSummaryOnly.RowCount; i++)
                {
                    var dt = string.Empty;
                    string temp = "集計日 = ";
                    instNo = "";
                    // The cells hold the strings that setDataGrid put there, or the empty string
                    // set by the validation handlers.
                    instNo = (string)dgvSummaryOnly.Rows[i].Cells[(int)RowIndex.指示書NO].Value;
                    dt = (string)dgvSummaryOnly.Rows[i].Cells[(int)RowIndex.集計日].Value;
                    // An empty 集計日 cell clears the column in the database. Otherwise the cell text
                    // is quoted, with a midnight time added.
                    if (dt == "")
                    {
                        temp += "NULL";
                    }
                    else
                        temp = temp + "'" + escapeSql(dt) + " 00:00:00'";
                    var dbAccesser = new DbAccesser();
                    // Both values are inserted straight into the SQL text, so escapeSql is applied
                    // to each of them first.
                    String strSql = "UPDATE 業務マスター SET " + temp + " WHERE 指示書no = '" + escapeSql(instNo) + "'";
                    dbAccesser.UpdateData(strSql);
                }
                //登録完了メッセージ
                String strMsg = string.Format("データ登録が完了しました");
                MessageBox.Show(strMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        ///     SQL文字列リテラル用に単一引用符をエスケープ
        /// </summary>
        private static string escapeSql(string value)
        {
            // Doubles every single quote so the value stays inside its SQL literal; for example
            // A'1 becomes A''1. A null value is returned as it is.
            return value == null ? value : value.Replace("'", "''");
        }

        #endregion

        #region メソッド [btnExit_Click] -- 終了ボタン処理

        /// <summary>
        ///     終了ボタン処理
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing, so the 終了 button also asks for confirmation.
                Close();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region イベント [dgvSummaryOnly_CellValidating] -- DataGridView CellValidatingイベント

        /// <summary>
        ///     dgvSummaryOnlyのCellValidatingイベント
        /// </summary>
        private void dgvSummaryOnly_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            //集計日
            if (e.ColumnIndex == (int)RowIndex.集計日)
            {
                // Checks only the 集計日 column, since every other column is read-only.
                PrcDrctvCommon tmpPrcDrctv = new PrcDrctvCommon();
                if (!tmpPrcDrctv.checkDateTime(e.FormattedValue.ToString()))
                {
                    // Cancelling keeps the focus in the cell until the user enters a value that
                    // passes checkDateTime.
                    e.Cancel = true;
                }
                // "    /  /" is the text the "0000/00/00" mask gives when no digit has been
                // entered. This check runs even when checkDateTime has already failed.
                if (e.FormattedValue.ToString().Equals("    /  /"))
                {
                    dgvSummaryOnly.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                }
            }
        }

        #endregion

        #region イベント [dgvSummaryOnly_CellValidated] -- DataGridView CellValidatedイベント

        /// <summary>
        ///     dgvSummaryOnlyのCellValidatedイベント
        /// </summary>
        private void dgvSummaryOnly_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            //集計日
            if (e.ColumnIndex == (int)RowIndex.集計日 &&
                dgvSummaryOnly.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Equals("    /  /"))
            {
                // Runs again after the commit in case the stored value is still the blank mask
                // text. btnRegist_Click treats only an exact empty string as NULL.
                dgvSummaryOnly.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
            }
        }

        #endregion

        /// <summary>
        ///     業務データをデータグリッドビューに表示
        /// </summary>
        private void setDataGrid(List<CommonClassLib.Types.Db.Tables.PostgreSQL.業務マスターTableDataSetType> datas)
        {
            // Builds one object array per record in column order. Dates are stored as text from
            // getWithoutTimeDate, and a missing date becomes "".
            var proc = new PrcDrctvCommon();
            foreach (CommonClassLib.Types.Db.Tables.PostgreSQL.業務マスターTableDataSetType data in datas)
            {
                // A missing 担当者ID is passed as 0, and a missing 顧客ID likewise becomes 0 in the
                // call below.
                int cPIC = 0;

                if (data.担当者ID.HasValue)
                {
                    cPIC = data.担当者ID.Value;
                }
                CommonProcessLib.Types.ClientPersonInChargeData cIP = ClientPersonInCharge.GetCIPDatas(data.顧客ID ?? 0, cPIC);

                var datarow = new object[ROW_NUM];
                datarow[(int)RowIndex.指示書NO] = data.指示書NO;
                // 得意先 is left null when the record has no customer ID or when no 顧客 record comes
                // back for it.
                if (data.顧客ID.HasValue)
                {
                    CommonProcessLib.Types.ClientData dataClient = Client.GetData(data.顧客ID.Value);
                    CommonClassLib.Types.Db.Tables.PostgreSQL.顧客マスターTableDataSetType shopData = dataClient.Get顧客();
                    if (shopData != null)
                    {
                        datarow[(int)RowIndex.得意先] = shopData.会社名;
                    }
                }
                datarow[(int)RowIndex.JOBNAME] = data.JOBname;
                string dtDeliveryDate = "";
                if (data.最終納入日.HasValue)
                {
                    dtDeliveryDate = proc.getWithoutTimeDate(data.最終納入日.Value);
                }
                datarow[(int)RowIndex.納入日] = dtDeliveryDate;

                datarow[(int)RowIndex.納入方法] = data.納入方法;
                datarow[(int)RowIndex.内外] = data.内製or外注;
                datarow[(int)RowIndex.DE] = data.区分３_3Dデザイン;
                datarow[(int)RowIndex.MDE] = data.区分３_3D機構設計;
                datarow[(int)RowIndex.VI] = data.区分３_3Dvivid;
                datarow[(int)RowIndex.MD] = data.区分３_3D;
                datarow[(int)RowIndex.RP] = data.区分３_光造形;
                datarow[(int)RowIndex.VM] = data.区分３_注型;
                datarow[(int)RowIndex.VC] = data.区分３_注型品;
                datarow[(int)RowIndex.PA] = data.区分３_塗装;
                datarow[(int)RowIndex.OT] = data.区分３_その他;
                // The その他 column shows 区分３ itself, while the columns from DE to OT show its
                // sub-flags.
                datarow[(int)RowIndex.その他] = data.区分３;

                string user = "";
                if (cIP.Get顧客担当者() != null)
                {
                    user = cIP.Get顧客担当者().氏名;
                }

                datarow[(int)RowIndex.担当] = user;
                datarow[(int)RowIndex.備考] = data.備考;
                // This is the check box column, so it receives the サンプル value directly.
                datarow[(int)RowIndex.SAMPLE] = data.サンプル;

                string dtTransactionDate = "";
                if (data.納入終了日.HasValue)
                {
                    dtTransactionDate = proc.getWithoutTimeDate(data.納入終了日.Value);
                }
                datarow[(int)RowIndex.納入終了日] = dtTransactionDate;

                string sumDateDisp = "";
                if (data.集計日.HasValue)
                {
                    sumDateDisp = proc.getWithoutTimeDate(data.集計日.Value);
                }
                // An empty string here is written back as NULL on registration unless the user
                // enters a date.
                datarow[(int)RowIndex.集計日] = sumDateDisp;
                // Rows.Add(object[]) fills the cells by position, which is why the array is
                // indexed through RowIndex.
                dgvSummaryOnly.Rows.Add(datarow);
            }
        }
    }
}
