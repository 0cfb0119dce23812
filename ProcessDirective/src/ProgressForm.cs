/*
 * Shows in-progress job records in a grid and lets the user edit only the work end date and
 * delivery end date, then writes those two dates back to 業務マスター. On load, the records from
 * OperationMaster.GetProgresDatas become one grid row each through setDataGrid, which also looks
 * up the customer name and the customer contact's name. The two date cells are checked while
 * editing, and a blank mask is reset to an empty string, which the register button turns into SQL
 * NULL. Every close, whether from the exit button or the window itself, passes through a yes/no
 * confirmation in ProgressForm_FormClosing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonProcessLib.Types;
using CommonControlsLib.Controls;
using CommonProcessLib.DirectDbAccess.process;
using System.Diagnostics;

namespace ProcessDirective
{
    /// <summary>
    /// 進行中の画面
    /// </summary>
    public partial class ProgressForm : Form
    {
        // 指定した行を取得するための列挙体
        private enum RowIndex
        {            
                /// <summary>
                /// Values are column positions in dgvProgress and must follow the order of
                /// Columns.AddRange in InitializeComponent; if either side is reordered,
                /// setDataGrid and btnRegist_Click read and write the wrong cells.
                /// </summary>
                指示書NO = 0,
                得意先 = 1,
                JOBNAME = 2,
                納入日 = 3,
                納入方法 = 4,
                内外 = 5,
                作業終了日 = 6,
                納入終了日 = 7,
                DE = 8,
                MDE = 9,
                VI = 10,
                MD = 11,
                RP = 12,
                VM = 13,
                VC = 14,
                PA = 15,
                OT = 16,
                その他 = 17,
                担当 = 18,
                備考 = 19,
                SAMPLE = 20,
                集計日 = 21,
        }

        /// <summary>
        /// Pads the year to four digits and the month and day to two, the same shape as the
        /// 0000/00/00 mask on the editable date columns.
        /// </summary>
        private const string DATETIME_FORMAT = "{0:D4}/{1:D2}/{2:D2}";
        /// <summary>
        /// Length of each row array built in setDataGrid; it equals the grid's column count and the
        /// highest RowIndex value plus one, so adding a column means changing both.
        /// </summary>
        private const int ROW_NUM = 22;

        /// <summary>
        /// Replaced by the records loaded in ProgressForm_Load; the grid rows are built from it in
        /// list order.
        /// </summary>
        private List<業務マスターTableDataSetType> progressData = new List<業務マスターTableDataSetType>();

        //
        // フォーム　固定処理
        //

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProgressForm()
        {
            InitializeComponent();
        }

        // フォーム起動
        private void ProgressForm_Load(object sender, EventArgs e)
        {
            try
            {
                // バージョン設定
                this.Text = string.Format("{0} [Rev {1}]", this.Text, CommonClassLib.Globals.InitParam.VERSION);

                //水平スクロール設定
                this.AutoScroll = true;
                this.AutoScrollPosition = new System.Drawing.Point(0, 0);

                progressData = CommonProcessLib.Process.OperationMaster.GetProgresDatas();

                setDataGrid(progressData);
            }
            catch (Exception p_error)
            {
                // If loading fails, the error is shown and the form closes instead of showing an
                // empty grid, without the exit confirmation that could cancel the close.
                MessageBox.Show(p_error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.FormClosing -= ProgressForm_FormClosing;
                this.Close();
            }
        }

        // フォームが閉じる時
        private void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // 確認メッセージを表示
                string msg = this.LblTitle.Text.Trim() + "を終了しますか？";

                // 確認メッセージで"いいえ"を押したらキャンセルフラグを立てる
                DialogResult ret;

                // Button2 makes No the default, so pressing Enter keeps the form open.
                ret = MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);

                if (ret == DialogResult.No)
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
            catch (Exception p_error)
            {
                // If showing the prompt throws, e.Cancel is left as it came in.
                MessageBox.Show(p_error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }

        //
        // 各ボタンクリック時の処理
        //

        // 「登録」ボタン
        private void btnRegist_Click(object sender, EventArgs e)
        {
            try
            {
                string drctvid = "";

                // Users cannot add rows, so this is zero only when GetProgresDatas returned no
                // records.
                if (this.dgvProgress.RowCount == 0)
                {
                    var dataError = string.Format("登録対象のデータが存在しません");
                    MessageBox.Show(dataError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Every row is written, edited or not. Each row gets its own DbAccesser and
                // UpdateData call, so if one throws, earlier rows have already been sent, the loop
                // stops and the completion message is skipped.
                for (int i = 0; i < this.dgvProgress.RowCount; i++)
                {
                    string wrkenddate = string.Empty;
                    string dliveenddate = string.Empty;

                    string updatewrkenddate = "作業終了日 = ";
                    string updatedliveenddate = "納入終了日 = ";
                    drctvid = "";

                    // 指示書IDをキーにして更新する
                    drctvid = (string)dgvProgress.Rows[i].Cells[(int)RowIndex.指示書NO].Value;

                    wrkenddate = (string)dgvProgress.Rows[i].Cells[(int)RowIndex.作業終了日].Value;
                    // An empty cell, from setDataGrid for a null date or from the validation
                    // handlers for a blank mask, is stored as NULL; otherwise the masked text gets
                    // a midnight time appended and is quoted.
                    if (wrkenddate == "")
                    {
                        updatewrkenddate += "NULL";
                    }
                    else
                    {
                        updatewrkenddate += "'" + EscapeSql(wrkenddate) + " 00:00:00'";
                    }

                    dliveenddate = (string)dgvProgress.Rows[i].Cells[(int)RowIndex.納入終了日].Value;

                    if (dliveenddate == "")
                    {
                        updatedliveenddate += "NULL";
                    }
                    else
                    {
                        updatedliveenddate += "'" + EscapeSql(dliveenddate) + " 00:00:00'";
                    }

                    // 業務マスター更新クラス
                    DbAccesser dba = new DbAccesser();
                    string sql;

                    // SQL文を作成して、更新ﾒｿｯﾄﾞを呼び出し
                    sql = "UPDATE 業務マスター SET " + updatewrkenddate + "," + updatedliveenddate + " WHERE 指示書no = '" + EscapeSql(drctvid) + "'";

                    dba.UpdateData(sql);

                    
                }

                var message = string.Format("データ登録が完了しました");
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

            }
            catch (Exception p_error)
            {
                MessageBox.Show(p_error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        // SQL文字列リテラル用にシングルクォートをエスケープする
        private static string EscapeSql(string value)
        {
            // Doubling each quote keeps it inside the SQL literal: it's becomes it''s. A null
            // input returns null.
            return value == null ? null : value.Replace("'", "''");
        }

        // 「終了」ボタン
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing, so the confirmation prompt decides whether the form
                // really closes.
                this.Close();
            }
            catch (Exception p_error)
            {
                MessageBox.Show(p_error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        // データ検証
        private void dgvProgress_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only these two date columns are editable in the designer, so only they are checked.
            if (e.ColumnIndex == (int)RowIndex.作業終了日 || e.ColumnIndex == (int)RowIndex.納入終了日)
            {
                //空白かどうかを判定

                PrcDrctvCommon comm = new PrcDrctvCommon();

                if (!comm.checkDateTime(e.FormattedValue.ToString()))
                {
                    // Cancelling keeps the user in the cell until checkDateTime accepts the text.
                    e.Cancel = true;
                }

                // This is the text of the 0000/00/00 mask with no digits entered; it is reset to
                // an empty string so registration writes NULL. The check runs whether or not the
                // cell was cancelled above.
                if (e.FormattedValue.ToString().Equals("    /  /"))
                {
                    this.dgvProgress.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                }
            }
        }

        // データ検証後
        private void dgvProgress_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == (int)RowIndex.作業終了日 || e.ColumnIndex == (int)RowIndex.納入終了日)
            {
                // Checks the committed cell value as well, so a blank mask that reached Value is
                // still stored as an empty string before registration reads it.
                if (this.dgvProgress.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Equals("    /  /"))
                {
                    this.dgvProgress.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                }

            }
        }

        /// <summary>
        /// 画面にデータを表示する
        /// </summary>
        /// <param name="datas"></param>
        private void setDataGrid(List<業務マスターTableDataSetType> datas)
        {
            // Appends one row per record to whatever rows already exist, without clearing the
            // grid.
            PrcDrctvCommon common = new PrcDrctvCommon();

            foreach (業務マスターTableDataSetType data in datas)
            {
                int index= 0;

                // 顧客担当者マスターからデータを取得する
                if (data.担当者ID != null)
                {
                    // A missing contact ID becomes 0, and in the next call a missing customer ID
                    // becomes 0; the result's Get顧客担当者 is null-checked below before its name is
                    // read.
                    index = (int)data.担当者ID;
                }

               ClientPersonInChargeData cipData =  CommonProcessLib.Process.ClientPersonInCharge.GetCIPDatas(data.顧客ID ?? 0, index);

                object[] items = new object[ROW_NUM];

                items[(int)RowIndex.指示書NO] = data.指示書NO;

                // 顧客マスター
                if (data.顧客ID != null)
                {
                    // With no customer ID, or no client record returned, the 得意先 cell stays null
                    // and shows blank.
                    ClientData cData = CommonProcessLib.Process.Client.GetData((int)data.顧客ID);

                    顧客マスターTableDataSetType clientData = cData.Get顧客();

                    if (clientData != null)
                    {
                        items[(int)RowIndex.得意先] = clientData.会社名;
                    }
                }
                items[(int)RowIndex.JOBNAME] = data.JOBname;

                string delivery = "";

                if (data.最終納入日 != null)
                {
                    // Dates are shown through getWithoutTimeDate; a null date becomes an empty
                    // string.
                    delivery = common.getWithoutTimeDate((DateTime)data.最終納入日);
                }

                items[(int)RowIndex.納入日] = delivery;

                items[(int)RowIndex.納入方法] = data.納入方法;
                items[(int)RowIndex.内外] = data.内製or外注;
                items[(int)RowIndex.DE] = data.区分３_3Dデザイン;
                items[(int)RowIndex.MDE] = data.区分３_3D機構設計;
                items[(int)RowIndex.VI] = data.区分３_3Dvivid;
                items[(int)RowIndex.MD] = data.区分３_3D;
                items[(int)RowIndex.RP] = data.区分３_光造形;
                items[(int)RowIndex.VM] = data.区分３_注型;
                items[(int)RowIndex.VC] = data.区分３_注型品;
                items[(int)RowIndex.PA] = data.区分３_塗装;
                items[(int)RowIndex.OT] = data.区分３_その他;
                items[(int)RowIndex.その他] = data.区分３;

                string clientPersonInChage = "";

                if (cipData.Get顧客担当者() != null)
                {
                    clientPersonInChage = cipData.Get顧客担当者().氏名;
                }
                items[(int)RowIndex.担当] = clientPersonInChage;
                items[(int)RowIndex.備考] = data.備考;
                items[(int)RowIndex.SAMPLE] = data.サンプル;

                string salessummaryDate = "";

                if (data.集計日 != null)
                {
                    salessummaryDate = common.getWithoutTimeDate((DateTime)data.集計日);
                }

                items[(int)RowIndex.集計日] = salessummaryDate;

                // 作業終了日
                string wrkenddate = "";
                // The two editable date cells must start as strings, because btnRegist_Click casts
                // them back with (string); an empty string here writes NULL if the row is
                // registered unchanged.
                if (data.作業終了日 != null)
                {
                    wrkenddate = common.getWithoutTimeDate((DateTime)data.作業終了日);
                }

                items[(int)RowIndex.作業終了日] = wrkenddate;

                // 納品終了日
                string dleiveryenddate = "";
                if (data.納入終了日 != null)
                {
                    dleiveryenddate = common.getWithoutTimeDate((DateTime)data.納入終了日);
                }

                items[(int)RowIndex.納入終了日] = dleiveryenddate;

                // Rows.Add fills the cells in column order, so each value lands in the column its
                // RowIndex position names.
                this.dgvProgress.Rows.Add(items);
            }
        }
    }
}
