/*
 * Progress dialog that starts the Excel export on a separate thread once shown. That thread reads
 * each user's report rows over the target range, builds a process-ID-to-color map from the color
 * and process masters, and hands both to DailyReportExcelOutPut with this form's progress bar. The
 * exporter calls progressBar, progressBarMax and formClose, which use Invoke to run on the UI
 * thread. The Cancel button only sets the exporter's cancel flag; any error is shown in a message
 * box and the form closes when the thread ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using CommonClassLib.Types;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using static CommonClassLib.Globals;

using CommonControlsLib.Controls;

using CommonProcessLib.Process;


namespace DailyReportOutput
{
	public class DailyReportOutputProgressForm : Form
    {
        //
        // フィールド変数定義
        //
        private delegate void AsyncCall(int value);
        /// <summary>
        /// Delegates let the worker re-enter these methods on the UI thread through Invoke.
        /// </summary>
        private delegate void AsyncMaxCall(int value);
       
        private delegate void FormClose();

        private System.ComponentModel.IContainer components;

        private CustomGroupBox grpAll;
        private CustomLabel lblProgress;
        private Button btnCancel;
        private ProgressBar barProgress;

        //
        // クラス変数定義
        //
        protected string targetUser;
        /// <summary>
        /// Inclusive range; OutputReport queries from the start date's midnight to 23:59:59 on the
        /// end date.
        /// </summary>
        protected Range<DateTime> targetDates = new Range<DateTime>();
        /// <summary>
        /// Each user becomes one key in the report data; a repeated 社員ID makes Dictionary.Add
        /// throw.
        /// </summary>
        protected List<社員マスターTableDataSetType> users;

        /// <summary>
        /// Null until OutputReport creates it on the worker thread, so a Cancel click before that
        /// ends in btnCancel_Click's catch.
        /// </summary>
        private DailyReportExcelOutPut excelOutPut;


        //
        // クラスコンストラクタ
        //
        protected DailyReportOutputProgressForm()
		{
            InitializeComponent();
		}


        //
        // スレッド実行メソッド
        //
        public void progressBar(int value)
        {
            if (barProgress.InvokeRequired)
            {
                AsyncCall pAsyncCall = new AsyncCall(progressBar);
                Invoke(pAsyncCall,value);
                return;
            }
            barProgress.Value += value;
        }

        public void progressBarMax(int value)
        {
            if (barProgress.InvokeRequired)
            {
                AsyncMaxCall pAsyncCall = new AsyncMaxCall(progressBarMax);
                Invoke(pAsyncCall,value);
                return;
            }
            barProgress.Maximum = value;
        }


        /// <summary>
        /// Called from the worker's finally so the dialog closes on success, error and cancel
        /// alike.
        /// </summary>
        public void formClose()
        {
            if (this.InvokeRequired)
            {
                FormClose pCallBack = new FormClose(formClose);
                this.Invoke(pCallBack);
                return;
            }
            
            this.Close();
        }


        //
        // クラスコンストラクタ
        //
        public DailyReportOutputProgressForm(string targetUser, List<社員マスターTableDataSetType> users, Range<DateTime> targetDates)
        {
            InitializeComponent();

            this.targetUser = targetUser;
            this.users = users;
            this.targetDates = targetDates;
        }


        //
        // デリゲートメソッド
        //
        private void DailyReportOutputProgressForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                // リビジョンをタイトルにセット
                this.Text = string.Format("{0} [Rev {1}]", this.Text, InitParam.VERSION);

                barProgress.Value = 0;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
		}


		private void DailyReportOutputProgressForm_FormClosing(object sender, FormClosingEventArgs e)
		{
		}


        //
        // Button
        //
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                
                excelOutPut.SetIsCancel();

                // The dialog stays until the worker has stopped: its finally closes it (formClose).
            }
           
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Runs on the thread started in the Shown handler; all work and errors stay inside it, and
        /// the finally always closes the form.
        /// </summary>
        protected void OutputReport()
        {
            try
            {
                try
                {
                    // 検索対象までの最終日時を調整する
                    DateTime end_date = new DateTime(targetDates.End.Year, targetDates.End.Month, targetDates.End.Day, 23, 59, 59);

                
                    // 日報データを取得する
	                Dictionary<int, List<日報データテーブルTableDataSetType>> dictionaryDatas = new Dictionary<int,List<日報データテーブルTableDataSetType>>();

                    foreach (社員マスターTableDataSetType user in this.users)
                    {
                        List<日報データテーブルTableDataSetType> dataSetList = new List<日報データテーブルTableDataSetType>();
                        dataSetList = DailyReportDataInfo.GetDatasBy(user.社員ID, this.targetDates.Start.Date, end_date);
                        dictionaryDatas.Add(user.社員ID, dataSetList);
                    }


                    SortedList<int, 色マスターTableDataSetType> dictionaryColor = new SortedList<int,色マスターTableDataSetType>();

                    {
                        // Uses the same section argument "0" as the exporter's color lookup.
                        List<色マスターTableDataSetType> colors = CommonProcessLib.Process.Color.GetDataBySection("0");

                        List<工程マスターTableDataSetType> workMasters = CommonProcessLib.Process.WorkMasterInfo.GetDatas();


                        SortedList<string, 色マスターTableDataSetType> sortedList_colors = new SortedList<string,色マスターTableDataSetType>();

                        foreach (色マスターTableDataSetType color in colors)
                        {
                            // Keyed by 色ID so the loop below visits colors in sorted ID order; a
                            // repeated 色ID makes Add throw.
                            sortedList_colors.Add(color.色ID, color);
                        }

                        // Iterates color IDs in sorted order. Each color is mapped to every
                        // process in the master that uses it; colors that no process uses get no
                        // entry.
                        foreach (string colorId in sortedList_colors.Keys)
                        {
                            色マスターTableDataSetType color = sortedList_colors[colorId];

                            for (int i = 0; i < workMasters.Count; i++)
                            {
                                工程マスターTableDataSetType workMaster = workMasters[i];

                                if (workMaster.色ID == color.色ID)
                                {
                                    // Keyed by 工程ID; the exporter later looks up every report row
                                    // by this key, so a process without a color fails at export
                                    // time.
                                    dictionaryColor.Add(workMaster.工程ID, color);
                                }
                            }
                        }

                        // Stops before any Excel work when no process has a matching color.
                        if (dictionaryColor.Count == 0)
                        {
                            string messageText = string.Format("色マスターより色情報が存在しない為、処理を中断しました。\r\nデータを追加してください");

                            throw new Exception(messageText);
                        }

                        // The daily window is 08:00 to 23:59, so grid row 5 stands for 08:00 and
                        // later times are clamped to 23:59.
                        excelOutPut = new DailyReportExcelOutPut(dictionaryDatas, dictionaryColor, this.barProgress, targetDates, this.targetUser, TimeSpan.FromHours(08), new TimeSpan(23, 59, 0), this);

                        // The returned flag is not checked; only exceptions reach the message box
                        // below.
                        excelOutPut.OutPutData();
                    }                    
                }
         
                catch (Exception ex)
                {
                    // Every failure, including cancellation, is shown as an error box from the
                    // worker thread.
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                this.formClose();
            }
        }


        private void DailyReportOutputProgressForm_Shown(object sender, EventArgs e)
        {
            // A new Thread is a foreground thread by default, so the process stays alive until
            // OutputReport returns.
            Thread thread = new Thread(OutputReport);

            thread.Start();
        }


        //
        // クラスメソッド
        //
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Layout: ControlBox is false, so the dialog has no title-bar close button and Cancel is
        /// the only user control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DailyReportOutputProgressForm));
            this.grpAll = new CommonControlsLib.Controls.CustomGroupBox();
            this.barProgress = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new CommonControlsLib.Controls.CustomLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAll
            // 
            this.grpAll.BackColor = System.Drawing.Color.LightBlue;
            this.grpAll.Controls.Add(this.barProgress);
            this.grpAll.Controls.Add(this.lblProgress);
            this.grpAll.Controls.Add(this.btnCancel);
            this.grpAll.Location = new System.Drawing.Point(4, -1);
            this.grpAll.Name = "grpAll";
            this.grpAll.Size = new System.Drawing.Size(388, 209);
            this.grpAll.TabIndex = 5;
            this.grpAll.TabStop = false;
            // 
            // barProgress
            // 
            this.barProgress.Location = new System.Drawing.Point(39, 73);
            this.barProgress.Name = "barProgress";
            this.barProgress.Size = new System.Drawing.Size(311, 23);
            this.barProgress.TabIndex = 6;
            // 
            // lblProgress
            // 
            this.lblProgress.ClearTextWithCleared = false;
            this.lblProgress.Emphasis = false;
            this.lblProgress.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblProgress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblProgress.Location = new System.Drawing.Point(36, 47);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.NormalForeColor = System.Drawing.Color.Black;
            this.lblProgress.Size = new System.Drawing.Size(66, 23);
            this.lblProgress.TabIndex = 9;
            this.lblProgress.Text = "出力中...";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(145, 133);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(98, 41);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "中止";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DailyReportOutputProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(396, 214);
            this.ControlBox = false;
            this.Controls.Add(this.grpAll);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DailyReportOutputProgressForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "日報出力画面";
            this.Load += new System.EventHandler(this.DailyReportOutputProgressForm_Load);
            this.Shown += new System.EventHandler(this.DailyReportOutputProgressForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DailyReportOutputProgressForm_FormClosing);
            this.grpAll.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}
