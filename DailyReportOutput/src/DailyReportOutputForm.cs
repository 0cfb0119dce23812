/*
 * Builds a one-week daily-report export screen. On load, the staff dropdown is filled, an extra
 * "全員" entry is added, and the logged-in user is preselected. The Output button clears the temp
 * folder and works out the Monday-to-Sunday week around the chosen date. It then resolves one
 * staff member or all of them and hands the work to a modal progress form. Every way of closing
 * the form goes through the confirmation in FormClosing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using CommonClassLib;
using CommonClassLib.Types;
using CommonClassLib.Types.Db;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using System.Windows.Forms;
using System.Data;
using CommonProcessLib.Control.Operation;
using CommonProcessLib.Types;
using CommonProcessLib.Process;

namespace DailyReportOutput {
	public partial class DailyReportOutputForm : Form {

		#region コンストラクタ

		public DailyReportOutputForm() {
			InitializeComponent();
		}

		#endregion

		#region フォームロード

		private void DailyReportOutputForm_Load(object sender, EventArgs e) {
			try {
				this.Text = string.Format("{0} [Rev {1}]", this.Text, Globals.InitParam.VERSION);
				this.AutoScroll = true;
				this.AutoScrollPosition = new Point(0, 0);

				// クリア
				this.grpAll.Clear();

				// 社員名ドロップダウンリスト設定
				List<社員マスターTableDataSetType> ds = new List<社員マスターTableDataSetType>();
				foreach (StaffData data in StaffInfo.GetWithoutGoOffWorkDay()) {
					ds.Add(data.Get社員());
				}
                // This entry's ID of Int32.MaxValue is the marker that btnOutput_Click checks to
                // mean "all staff", so no real staff ID may take that value.
                ds.Add(new 社員マスターTableDataSetType(
                    社員ID: Int32.MaxValue,
                    氏名: "全員"
                    ));
				this.drpTargetUser.Create(ds.ToArray(), false);

				// 編集中の社員を初期表示
				string id = LoginUserData.getID().ToString();
				// The user is preselected only when their ID appears in the list built above.
				if (this.drpTargetUser.ItemExist(id)) {
					this.drpTargetUser.ItemSelect(id);
				}

				// 権限コードが「1」以外ならば、「社員名」ドロップダウンを非活性
				if(!LoginUserData.StaffData.Get社員情報().権限コード.Equals("1")){
					// Users whose authority code is not "1" can only export reports for the entry
					// preselected above.
					this.drpTargetUser.Enabled = false;
				}

				// 初期値
				this.dtpTargetDate.Value = DateTime.Now;

			} catch (Exception ex) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				// Close runs DailyReportOutputForm_FormClosing, so even a load failure asks for
				// confirmation.
				this.Close();
			}
		}

		/// <summary>
		/// KeyPreview is set in the designer, so the form sees Enter before the focused control.
		/// ProcessTabKey(true) then moves focus to the next control.
		/// </summary>
		private void DailyReportOutputForm_KeyDown(object sender, KeyEventArgs e) {
			try {
				// Enterキー押下
				if(e.KeyCode == Keys.Return) {
					// Tabキーを押下したことにする
					this.ProcessTabKey(true);
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}

		private void DailyReportOutputForm_FormClosing(object sender, FormClosingEventArgs e) {
			try {
				string msg = this.LblTitile.Text.Trim() + "を終了しますか？";
				DialogResult result = MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
				if (result == DialogResult.Yes) {
					// Yes ends the message loop of the whole UI thread, not just this form.
					Application.ExitThread();
					Dispose();
                } else {
                    // Cancelling keeps the form open, including when the close came from btnBack
                    // or from a load failure.
                    e.Cancel = true;
                }

			} catch (Exception ex) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}

		#endregion

        #region ボタン

        private void btnOutput_Click(object sender, EventArgs e) {
            try {
                // TEMPの日報ファイルは削除
                string tempDirPath = Directory.GetCurrentDirectory() + FixedNumber.FixedNumberClass.FILE_PATH_TEMP;
                // The null check covers a folder with no files, or one that FileOperation.GetFiles
                // cannot read.
                string[] tempFilePaths = FileOperation.GetFiles(tempDirPath);
                if (tempFilePaths != null) {
                    foreach (string path in tempFilePaths) {
                        FileOperation.Delete(path);
                    }
                }

                // 指定日
                DateTime targetDate = this.dtpTargetDate.Value.Value;

                // 指定日より一週間
                Range<DateTime> weekRange = new Range<DateTime>();
                // With Sunday = 0 and Monday = 1, a Wednesday (3) gives -2, the Monday two days
                // earlier. A Sunday gives +1, which the next line turns into -6, so Sunday belongs
                // to the week that starts six days before it.
                int mondayOffset = (int)DayOfWeek.Monday - (int)targetDate.DayOfWeek;
                if (mondayOffset > 0) { mondayOffset -= 7; }
                weekRange.Start = targetDate.AddDays(mondayOffset);
                // End is always the Sunday six days after Start.
                weekRange.End = targetDate.AddDays(mondayOffset).AddDays(6);

                // 確認ダイアログ
                string msg = string.Format("■  {0}の{1}～{2}の日報を出力します。", this.drpTargetUser.SelectedItem.Name, weekRange.Start.ToString("MM月dd日"), weekRange.End.ToString("MM月dd日"));
                DialogResult result = MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                
                // もし、確認でOKなら次へ
                if (result == DialogResult.OK) {
                    // 対象社員
                    List<社員マスターTableDataSetType> targetStaffList = new List<社員マスターTableDataSetType>();
                    // 「全員」が選択されたら全社員をセットする
                    int drpTargetUserId = Convert.ToInt32(this.drpTargetUser.SelectedItem.Id);
                    // This is the sentinel entry added in the Load handler.
                    if (drpTargetUserId.Equals(Int32.MaxValue)) {
                        // All staff are taken from StaffInfo.GetDatas(), not from the filtered
                        // list that fills the dropdown.
                        foreach (var data in StaffInfo.GetDatas()) {
                            targetStaffList.Add(data.Get社員());
                        }
                    } else {
                        StaffData staffData = StaffInfo.GetData(drpTargetUserId);
                        targetStaffList.Add(staffData.Get社員());
                    }
                    // プログレスウインドウを呼ぶ
                    using (DailyReportOutputProgressForm form = new DailyReportOutputProgressForm(this.drpTargetUser.SelectedItem.Name,targetStaffList, weekRange)) {
                        // The progress form is modal, and the using block disposes it once it
                        // closes.
                        form.ShowDialog();
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region btnBackがクリックされた場合

        private void btnBack_Click(object sender, EventArgs e) {
			// This goes through the FormClosing confirmation, and Yes ends the thread's message
			// loop.
			this.Close();
		}

		#endregion


	}
}
