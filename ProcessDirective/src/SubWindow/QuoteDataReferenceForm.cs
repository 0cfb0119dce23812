/*
 * Modal dialog that lists the rows of the quote management table and lets the user pick one quote.
 * The rows are loaded when the dialog opens, through a connection that is always closed
 * afterwards. Choosing a quote by button or double-click stores its quote number in QuoteNum and
 * closes the dialog. Closing any other way leaves QuoteNum empty, and the caller takes that to
 * mean no choice was made.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CommonClassLib;
using CommonClassLib.Db;

namespace ProcessDirective.SubWindow
{
    /// <summary>
    /// 見積一覧画面：見積管理テーブルの見積から1件を選ぶ
    /// </summary>
    public class QuoteDataReferenceForm : Form
    {
        private readonly DataGridView dgvQuote = new DataGridView();
        private readonly Button btnSelect = new Button();
        private readonly Button btnBack = new Button();

        /// <summary>
        /// 選んだ見積の見積番号（選ばずに閉じたときは空）
        /// </summary>
        public string QuoteNum { get; private set; } = string.Empty;

        /// <summary>
        /// The whole layout is built in code, and the anchors let the grid grow with the window
        /// while the buttons stay at the bottom right.
        /// </summary>
        public QuoteDataReferenceForm()
        {
            Text = "見積一覧画面";
            ClientSize = new Size(760, 460);
            StartPosition = FormStartPosition.CenterParent;

            dgvQuote.Location = new Point(12, 12);
            dgvQuote.Size = new Size(736, 390);
            dgvQuote.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvQuote.ReadOnly = true;
            dgvQuote.AllowUserToAddRows = false;
            dgvQuote.AllowUserToDeleteRows = false;
            dgvQuote.MultiSelect = false;
            dgvQuote.RowHeadersVisible = false;
            dgvQuote.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvQuote.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // The column name "会社名" differs from its header "得意先". The lookup by name further down
            // uses "見積番号".
            dgvQuote.Columns.Add("見積番号", "見積番号");
            dgvQuote.Columns.Add("見積発行日", "見積発行日");
            dgvQuote.Columns.Add("会社名", "得意先");
            dgvQuote.Columns.Add("見積内容", "見積内容");
            dgvQuote.Columns.Add("状態", "状態");
            // A double-click on a header row, where RowIndex is -1, is ignored. Any other
            // double-click acts like the select button.
            dgvQuote.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btnSelect_Click(s, e); };

            btnSelect.Text = "選択";
            btnSelect.Location = new Point(560, 414);
            btnSelect.Size = new Size(90, 32);
            btnSelect.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSelect.Click += btnSelect_Click;

            btnBack.Text = "戻る";
            btnBack.Location = new Point(658, 414);
            btnBack.Size = new Size(90, 32);
            btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Going back closes the dialog without touching QuoteNum, so it stays empty.
            btnBack.Click += (s, e) => Close();

            Controls.Add(dgvQuote);
            Controls.Add(btnSelect);
            Controls.Add(btnBack);
            Load += QuoteDataReferenceForm_Load;
        }

        private void QuoteDataReferenceForm_Load(object sender, EventArgs e)
        {
            // dba starts as null so that finally can tell whether the object was ever created
            // before disconnecting.
            DBAccess dba = null;
            try
            {
                dba = new DBAccess(Globals.InitParam);
                dba.Connect();
                foreach (DataRow row in dba.Select見積管理テーブル())
                {
                    // A null issue date is shown as empty, and other dates as yyyy/MM/dd. Status
                    // flag "1" shows as registered, and any other value shows as blank.
                    dgvQuote.Rows.Add(row["見積番号"].ToString(),
                                      row.IsNull("見積発行日") ? "" : ((DateTime)row["見積発行日"]).ToString("yyyy/MM/dd"),
                                      row["会社名"].ToString(),
                                      row["見積内容"].ToString(),
                                      row["状態フラグ"].ToString() == "1" ? "指示書登録済" : "");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (dba != null) dba.Disconnect();
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the list is empty, so the user is prompted instead.
            if (dgvQuote.CurrentRow == null)
            {
                MessageBox.Show("見積を選択してください。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The cast holds because every cell was added as a string when the list was loaded.
            QuoteNum = (string)dgvQuote.CurrentRow.Cells["見積番号"].Value;
            Close();
        }

        /// <summary>
        /// 画面を隠す
        /// </summary>
        public void HideForm()
        {
            Hide();
        }
    }
}
