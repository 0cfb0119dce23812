/*
 * Dialog that splits one daily report row into consecutive time segments. The source row's start
 * and end times are parsed once. The grid starts with a single segment that ends at the source
 * end, and the user adds rows, each with an 作業指示書No and an end time. On OK the rows are checked in
 * order: each segment starts where the previous one ended, and the last must end exactly at the
 * source end. Only then is SpritData replaced and the dialog closed with OK; on any error it stays
 * open with SpritData unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonProcessLib.Control.Data;
using CommonProcessLib.CustomControl.DataGridViewMaskedTextBox;
using DailyReportRegister.Objects;
using DailyReportRegister.Types;

namespace DailyReportRegister.SubForm
{
    /// <summary>
    /// 分割画面。日報1件の時間帯を前から順に区切り、区切りごとに作業指示書Noを選ぶ。
    /// 工程・作業・作業詳細・訪問ランクは分割元のまま。OK で SpritData に区切りを順に入れる
    /// </summary>
    public class SpritForm : Form
    {
        /// <summary>
        /// Used both to display times and to build the segment start and end strings, so seconds
        /// are always dropped.
        /// </summary>
        private const string DATETIME_FORMAT = "yyyy/MM/dd HH:mm";
        /// <summary>
        /// These match the order in which InitializeComponent adds the columns.
        /// </summary>
        private const int COL_WORK_INDICATION_NO = 0;
        private const int COL_END = 1;

        /// <summary>
        /// The full source row, indexed by IDs; only the .value and .code of a few columns are
        /// read.
        /// </summary>
        private readonly DataGridViewData[] rowData;
        private readonly DateTime startDate;
        private readonly DateTime endDate;

        private DataGridView gridSprit;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 区切り（キーは 1 からの順番）
        /// </summary>
        public SortedDictionary<int, SelectSpritBuffer> SpritData { get; private set; }

        /// <param name="rowData">分割元の行（日報データグリッドの全列）</param>
        public SpritForm(DataGridViewData[] rowData)
        {
            this.rowData = rowData;
            // DateTime.Parse throws here if the source times are empty or unreadable, and the form
            // is never created.
            this.startDate = DateTime.Parse(rowData[IDs.COLUMN_INDEX_BEGINING].value);
            this.endDate = DateTime.Parse(rowData[IDs.COLUMN_INDEX_ENDING].value);
            this.SpritData = new SortedDictionary<int, SelectSpritBuffer>();
            // Has to come after the fields above, because the label text is built from rowData,
            // startDate and endDate.
            InitializeComponent();

            // 分割元と同じ終了時刻の区切り1つから始める
            string workIndicationNo = rowData[IDs.COLUMN_INDEX_WORK_INDICATION_NO].value;
            DataGridViewComboBoxColumn colWorkIndicationNo = (DataGridViewComboBoxColumn)gridSprit.Columns[COL_WORK_INDICATION_NO];
            // The choices come from WrkPln.Data.GetDataCells.
            colWorkIndicationNo.Items.AddRange(WrkPln.Data.GetDataCells.GetWorkIndicationNoDataForList().ToArray());
            // A combo cell whose value is not among its Items raises a DataError, so the source No
            // is added if the list lacks it.
            if (!colWorkIndicationNo.Items.Contains(workIndicationNo))
            {
                colWorkIndicationNo.Items.Add(workIndicationNo);
            }
            // A single segment from the source start to the source end, which the user shortens
            // and then extends with new rows.
            gridSprit.Rows.Add(workIndicationNo, endDate.ToString(DATETIME_FORMAT));
        }

        /// <summary>
        /// Builds the controls in code; the combo column must be added first and the time column
        /// second to match the COL_ constants.
        /// </summary>
        private void InitializeComponent()
        {
            Label lblSource = new Label();
            lblSource.AutoSize = true;
            lblSource.Location = new Point(12, 12);
            lblSource.Text = string.Format("分割元：{0}　{1} ～ {2}", rowData[IDs.COLUMN_INDEX_WORK_INDICATION_NO].value,
                startDate.ToString(DATETIME_FORMAT), endDate.ToString(DATETIME_FORMAT));

            gridSprit = new DataGridView();
            gridSprit.Location = new Point(12, 36);
            gridSprit.Size = new Size(460, 200);
            gridSprit.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridSprit.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = "作業指示書No", FillWeight = 60F });
            gridSprit.Columns.Add(new DataGridViewMaskedTextBoxColumn { HeaderText = "終了時刻", Mask = "0000/00/00 00:00", FillWeight = 40F });

            btnOK = new Button { Text = "分割", Location = new Point(296, 246), Size = new Size(85, 31) };
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button { Text = "キャンセル", Location = new Point(387, 246), Size = new Size(85, 31), DialogResult = DialogResult.Cancel };

            this.Text = "分割";
            this.ClientSize = new Size(484, 289);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new System.Windows.Forms.Control[] { lblSource, gridSprit, btnOK, btnCancel });
        }

        /// <summary>
        /// 区切りを確かめて SpritData に入れる。各区切りは前の区切りの終了時刻（最初は分割元の開始時刻）から始まり、
        /// 最後の区切りは分割元の終了時刻で終わる
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Built in a local first, so a failed check returns early and leaves SpritData as it
            // was.
            SortedDictionary<int, SelectSpritBuffer> datas = new SortedDictionary<int, SelectSpritBuffer>();
            // Each row's segment starts where the previous row ended, beginning at the source
            // start.
            DateTime start = startDate;
            foreach (DataGridViewRow row in gridSprit.Rows)
            {
                // The blank row the grid keeps for new entries is skipped, so it never counts as a
                // segment.
                if (row.IsNewRow)
                {
                    continue;
                }
                string workIndicationNo = Convert.ToString(row.Cells[COL_WORK_INDICATION_NO].Value);
                DateTime end;
                if (string.IsNullOrWhiteSpace(workIndicationNo))
                {
                    ShowError(string.Format("{0} 行目の作業指示書Noを選択してください。", row.Index + 1));
                    return;
                }
                // Each end must fall after its segment start and no later than the source end. For
                // a 09:00–17:00 source, the rows 12:00 then 11:00 fail at row 2, because 11:00 is
                // not after 12:00.
                if (!DateTime.TryParse(Convert.ToString(row.Cells[COL_END].Value), out end) || end <= start || end > endDate)
                {
                    ShowError(string.Format("{0} 行目の終了時刻は {1} より後、{2} までにしてください。",
                        row.Index + 1, start.ToString(DATETIME_FORMAT), endDate.ToString(DATETIME_FORMAT)));
                    return;
                }

                SelectSpritBuffer buffer = new SelectSpritBuffer();
                // Process, work, detail and rank are copied from the source for every segment;
                // only the No and the times differ.
                buffer.Production = ToID(rowData[IDs.COLUMN_INDEX_PROCESS].code);
                buffer.Work = ToID(rowData[IDs.COLUMN_INDEX_WORK].code);
                buffer.WorkDetail = ToID(rowData[IDs.COLUMN_INDEX_DETAIL].code);
                buffer.Rank = ToID(rowData[IDs.COLUMN_INDEX_VISIT_RANK].code);
                buffer.WorkIndicationNo = workIndicationNo;
                buffer.StartDate = start.ToString(DATETIME_FORMAT);
                buffer.EndDate = end.ToString(DATETIME_FORMAT);
                // Keys run 1, 2, 3… in grid order, because Count grows by one with each add.
                datas.Add(datas.Count + 1, buffer);
                start = end;
            }
            // The segments must cover the whole source time. With 09:00–17:00 and rows ending
            // 12:00 and 16:00, start ends at 16:00 and is rejected; with no rows at all, start is
            // still the source start.
            if (start != endDate)
            {
                ShowError(string.Format("最後の終了時刻は分割元の終了時刻 {0} にしてください。", endDate.ToString(DATETIME_FORMAT)));
                return;
            }

            // SpritData is replaced only after every row has passed the checks.
            SpritData = datas;
            // Setting DialogResult closes a dialog shown with ShowDialog and reports OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Null, DBNull and empty text give null; any other value goes to Convert.ToInt32, which
        /// throws on text that is not a number.
        /// </summary>
        private static int? ToID(object code)
        {
            if (code == null || code == DBNull.Value || string.IsNullOrEmpty(code.ToString()))
            {
                return null;
            }
            return Convert.ToInt32(code);
        }

        /// <summary>
        /// Shows the message with an error icon; the dialog stays open so the user can correct the
        /// rows.
        /// </summary>
        private void ShowError(string message)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
    }
}
