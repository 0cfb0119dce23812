/*
 * Runs the work-instruction menu window. Each visible button opens one sub-form modally, and
 * closing the menu by any route ends this thread's message loop. Every handler catches exceptions
 * and shows the message in an error box instead of letting them escape the event. On load,
 * InitParam.VERSION is appended to the title set by the designer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ProcessDirective.SubWindow;

using static CommonClassLib.Globals;

namespace ProcessDirective
{
    /// <summary>
    /// 作業指示書メニュー画面クラス
    /// </summary>
    public partial class ProcessDirectiveMenuForm : Form
    {
        /// <summary>
        /// 作業指示書メニュー画面クラスのコンストラクタ
        /// </summary>
        public ProcessDirectiveMenuForm()
        {
            // Creates the designer controls and wires the Load, FormClosing and button Click
            // handlers.
            InitializeComponent();
        }
        
        #region フォームのイベント
        /// <summary>
        /// フォームロードイベント
        /// </summary>
        /// <param name="sender">イベント発生部品</param>
        /// <param name="e">EventArgs</param>
        private void ProcessDirectiveMenuForm_Load(object sender, EventArgs e)
        {
            try
            {
                // タイトル再設定(タイトルにバージョンを付加)
                this.Text = string.Format("{0} [Rev {1}]", this.Text, InitParam.VERSION);

                // 画面サイズ制御
                this.AutoScroll = true;
                // Turns on scrolling and starts at the top-left, so all buttons can still be
                // reached if the window is smaller than its layout.
                this.AutoScrollPosition = new Point(0, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                // A load failure closes the menu, and the FormClosing handler then ends the
                // message loop.
                Close();
                return;
            }
        }
        /// <summary>
        /// フォームが閉じられるときのイベント
        /// </summary>
        /// <param name="sender">イベント発生部品</param>
        /// <param name="e">FormClosingEventArgs</param>
        void ProcessDirectiveMenuForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ExitThread stops this thread's message loop, so closing the menu, whether from
            // btnBack, a load error or the title bar, ends the UI loop here and does not return to
            // another window.
            try
            {
                // プロセスを終了
                Application.ExitThread();
                Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region コントロルのイベント
         /// <summary>
        /// 作業指示書画面を開く
        /// </summary>
        /// <param name="sender">イベント発生部品</param>
        /// <param name="e">EventArgs</param>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            try
            {
                // Modal, so the menu is blocked until the entry form closes. Each click creates a
                // fresh form, so no input carries over between openings; it is disposed when it closes.
                using (RegisterForm registerForm = new RegisterForm())
                    registerForm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnRegistForSummary_Click(object sender, EventArgs e)
        {
            try
            {
                // Follows the same modal pattern as btnRegist and opens the order-count and cost
                // summary registration form.
                using (SummaryRegisterForm summaryRegisterForm = new SummaryRegisterForm())
                    summaryRegisterForm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// 進行中一覧を開く
        /// </summary>
        /// <param name="sender">イベント発生部品</param>
        /// <param name="e">EventArgs</param>
        private void btnProgress_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the in-progress list modally and disposes it once it closes.
                using (ProgressForm progressForm = new ProgressForm())
                    progressForm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnSummary_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the summary-day list modally and disposes it once it closes.
                using (SummaryForm summaryForm = new SummaryForm())
                    summaryForm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// フォームを閉じる
        /// </summary>
        /// <param name="sender">イベント発生部品</param>
        /// <param name="e">EventArgs</param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing, which exits the thread's message loop.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        /// <summary>
        /// Handles the hidden button1: it creates a QuoteDataReferenceForm and calls its HideForm.
        /// The designer sets the button invisible, so it cannot be clicked in normal use.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            QuoteDataReferenceForm quoteDataReferenceForm = new QuoteDataReferenceForm();
            quoteDataReferenceForm.HideForm();
        }
    }
}
