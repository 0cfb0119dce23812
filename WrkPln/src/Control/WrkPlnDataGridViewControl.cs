/*
 * Sets up a work-plan grid whose combo-box columns cascade from left to right, adds a copy, paste
 * and delete menu to the row headers, and turns the grid rows into table records. Choosing a
 * process filters the work column's data table and empties the four columns to its right. Choosing
 * a work filters the detail column by process and work, and the judgment division fetched for that
 * pair decides which of the instruction-number and visit-rank columns are set up again or cleared.
 * ChangedData runs from CellValueChanged and also from the editing combo box's
 * SelectedIndexChanged, which is attached when an editor shows and detached at CellEndEdit, so the
 * cascade can run before an edit commits. Deleting a committed row only toggles a flag column and
 * recolors the row, and GetDatas leaves flagged rows out when it builds records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using WrkPln.Check;
using WrkPln.Data;
using WrkPln.Static;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonProcessLib.Control.ControlData;

namespace WrkPln.Control
{
    /// <summary>
    /// 作業予定設定 DataGridView
    /// </summary>
    class WrkPlnDataGridViewControl : CommonProcessLib.Control.DataGridViewControl.DataGridViewControl
    {
        /// <summary>
        /// Ctrl + C
        /// </summary>
        private const int IDX_CONTEXT_MENU_STRIP_COPY = 0;

        /// <summary>
        /// Ctrl + V
        /// </summary>
        private const int IDX_CONTEXT_MENU_STRIP_PASTE = 1;

        /// <summary>
        /// Delete
        /// </summary>
        private const int IDX_CONTEXT_MENU_STRIP_DELET = 2;

        /// <summary>
        /// The grid passed to the constructor. Most handlers and helpers read and write this
        /// instance directly; the validating and deleting handlers cast their sender instead.
        /// </summary>
        private DataGridView target = null;

        /// <summary>
        /// The instruction-number value last accepted by validation. ChangedData sets it to null,
        /// and in some branches then to an empty string, before it empties that column.
        /// </summary>
        protected object CellValidatingObject;
        /// <summary>
        /// コンボボックスコントロール
        /// </summary>
        private DataGridViewComboBoxEditingControl dataGridViewComboBox;

        /// <summary>
        /// The row-header menu. Its items must be in the order of the three index constants: copy
        /// at 0, paste at 1, delete at 2. The constructor indexes Items directly, so a menu with
        /// fewer than three items throws there.
        /// </summary>
        private ContextMenuStrip dgvRowsHeaderMenu = null;

        /// <summary>
        /// 新しいオブジェクトを作成する
        /// </summary>
        /// <param name="target"></param>
        /// <param name="IsKeyDown"></param>
        /// <param name="controlDataList"></param>
        public WrkPlnDataGridViewControl(DataGridView target, bool IsKeyDown, List<DataGridViewControlData> controlDataList, ContextMenuStrip dgvRowsHeaderMenu)
            : base(target, IsKeyDown, controlDataList)
        {
            // The base constructor has already received the same grid. This class keeps its own
            // reference because its handlers use it directly.
            this.target = target;
            this.isAddFlag = false;
            // CellValueChanged drives the cascade through ChangedData and also gives each edited
            // row the header menu.
            this.target.CellValueChanged += new DataGridViewCellEventHandler(target_CellValueChanged);
            this.target.CellValidating += new DataGridViewCellValidatingEventHandler(target_CellValidating);
            this.target.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(target_EditingControlShowing);
            // RowsAdded and UserAddedRow both call SetDataTable, so the new-entry row can be
            // prepared more than once, and the override has to tolerate repeated calls for one
            // row.
            this.target.RowsAdded += new DataGridViewRowsAddedEventHandler(target_RowsAdded);
            this.target.UserAddedRow += new DataGridViewRowEventHandler(target_UserAddedRow);
            // The handler always cancels the grid's own removal. It toggles the delete flag
            // instead, or removes a row that has no process by itself.
            this.target.UserDeletingRow += new DataGridViewRowCancelEventHandler(target_UserDeletingRow);
            this.target.CellEndEdit += new DataGridViewCellEventHandler(target_CellEndEdit);
            this.target.CellLeave += new DataGridViewCellEventHandler(target_CellLeave);
            // With a handler attached, invalid cell values show this class's message instead of
            // the grid's default error dialog.
            this.target.DataError += new DataGridViewDataErrorEventHandler(target_DataError);

            this.dgvRowsHeaderMenu = dgvRowsHeaderMenu;
            // The enabled state of the items is worked out again each time the menu opens, from
            // the current cell and the selection.
            this.dgvRowsHeaderMenu.Opened += new EventHandler(dgvRowsHeaderMenu_Opened);
            this.dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_COPY].Click += new EventHandler(WrkPlnDataGridViewControl_CopyClick);
            this.dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_PASTE].Click += new EventHandler(WrkPlnDataGridViewControl_PasteClick);
            this.dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_DELET].Click += new EventHandler(WrkPlnDataGridViewControl_DeleteClick);
        }

        /// <summary>
        /// ヘッダーコンテキストメニュー表示処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvRowsHeaderMenu_Opened(object sender, EventArgs e)
        {
            // All items are disabled when there is no current cell or the current row has no
            // process value, as on the blank new-entry row. Otherwise they are enabled whenever at
            // least one row is selected, whether that is one row or several.
            try
            {
                //行が無ければ処理を抜ける
                if (this.target.CurrentCell == null || this.target.Rows[this.target.CurrentCell.RowIndex].Cells[StaticClass.IDX_工程ID].Value == null)
                {
                    foreach (ToolStripItem item in this.dgvRowsHeaderMenu.Items)
                    {
                        item.Enabled = false;
                    }
                    return;
                }

                //非選択時は何もさせない
                if (this.target.SelectedRows.Count == 0)
                {
                    foreach (ToolStripItem item in this.dgvRowsHeaderMenu.Items)
                    {
                        item.Enabled = false;
                    }
                }
                else if (this.target.SelectedRows.Count == 1)
                {
                    foreach (ToolStripItem item in this.dgvRowsHeaderMenu.Items)
                    {
                        item.Enabled = true;
                    }
                }
                else
                {
                    foreach (ToolStripItem item in this.dgvRowsHeaderMenu.Items)
                    {
                        item.Enabled = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                // If an exception occurs, the items are left enabled rather than disabled, and
                // then the error is shown.
                foreach (ToolStripItem item in this.dgvRowsHeaderMenu.Items)
                {
                    item.Enabled = true;
                }

                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// データグリッドビューヘッダーのメニューからペーストをクリックされたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WrkPlnDataGridViewControl_PasteClick(object sender, System.EventArgs e)
        {
            try
            {
                // Paste reuses the base class's Ctrl+V key handling through a synthetic key event,
                // so pasting from the menu and from the keyboard take the same path.
                KeyEventArgs eventArgs = new KeyEventArgs(Keys.V | Keys.Control);

                // The row count before the paste marks where the new rows start. For example, with
                // 3 rows before and 5 after, rows 3 and 4 receive the header menu.
                int cnt = this.target.RowCount;
                base.target_KeyDown(this.target, eventArgs);
                
                //ペーストで追加された行にヘッダーメニューを設定しとく
                for (int i = cnt; i < this.target.RowCount; i++)
                {
                    this.target.Rows[i].HeaderCell.ContextMenuStrip = this.dgvRowsHeaderMenu;
                }

                // 追加行にフォーカスを合わせる
                if (this.target.Rows.Count > 1)
                {
                    // Rows.Count - 2 skips the last row, which is the new-entry row when the grid
                    // allows adding. For example, with 5 rows, focus moves to column 0 of row 3.
                    this.target.CurrentCell = this.target[0, this.target.Rows.Count - 2];
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// データグリッドビューヘッダーのメニューからコピーをクリックされたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WrkPlnDataGridViewControl_CopyClick(object sender, System.EventArgs e)
        {
            try
            {
                // Copy also goes through the base class's Ctrl+C key handling, so the copied
                // content is whatever that handler takes from the selection.
                KeyEventArgs eventArgs = new KeyEventArgs(Keys.C | Keys.Control);

                base.target_KeyDown(this.target, eventArgs);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 削除が押された場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WrkPlnDataGridViewControl_DeleteClick(object sender, System.EventArgs e)
        {
            try
            {
                DataGridViewRowCancelEventArgs cancelArgs;
                // Each selected row goes through the same handler as the grid's delete key. A menu
                // delete therefore flags each unflagged selected row and restores each one that is
                // already flagged.
                foreach (DataGridViewRow row in this.target.SelectedRows)
                {
                    cancelArgs = new DataGridViewRowCancelEventArgs(row);
                    this.target_UserDeletingRow(this.target, cancelArgs);
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void target_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The sender is cast to a grid, so every caller must pass the grid; the menu path
                // passes the target itself.
                DataGridView dgv = (DataGridView)sender;
                //セルが[0][0]で行数が1以上で最終行でかつ行が削除される場合、行の値を0にしてデリートへ
                if (dgv.CurrentCell.ColumnIndex == StaticClass.IDX_工程ID && dgv.Rows.Count > 1 && e.Row.Cells[StaticClass.IDX_工程ID].Value == null)
                {
                    // A row left without a process is removed instead of being marked.
                    int index = e.Row.Index;
                    // The index is saved before RemoveAt because a row that has been removed no
                    // longer reports its position in the grid.
                    e.Row.Cells[StaticClass.IDX_工程ID].Value = 0;
                    dgv.Rows.RemoveAt(index);

                    // 新規で追加された行の一つ上の行の選択を解除
                    if (dgv.Rows.Count > 1 && index > 0)
                    {
                        // After the removal, index refers to the row that followed the removed
                        // one. For example, removing row 2 of 4 deselects row 1 and focuses column
                        // 0 of the former row 3, which is now row 2.
                        dgv.Rows[index - 1].Selected = false;
                        // エラーが発生するのでフォーカスを合わせなおす(ただし2行目以後の場合のみ)
                        dgv.CurrentCell = dgv[0, index];
                    }
                    // The return still runs the finally block, so the grid's own removal is
                    // cancelled and the row is not removed a second time.
                    return;
                }

                // A null flag converts to 0, so a row that was never flagged takes the else branch
                // and becomes flagged. A second delete on a flagged row clears the flag and the
                // gray background.
                int dFlg = Convert.ToInt32(e.Row.Cells[StaticClass.IDX_削除フラグ].Value);
                if (dFlg == 1)
                {
                    e.Row.Cells[StaticClass.IDX_削除フラグ].Value = 0;
                    e.Row.DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
                }
                else
                {

                    e.Row.DefaultCellStyle.BackColor = StaticClass.DELETE_COLOR;
                    e.Row.Cells[StaticClass.IDX_削除フラグ].Value = 1;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
            finally 
            {
                // Cancelling in finally means the grid never removes the row itself, even after an
                // exception. Flagged rows stay visible and are left out only in GetDatas.
                e.Cancel = true;
            }

        }

        private void target_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // The message shows the row and column indexes from the event along with the message
            // of the exception the grid raised for that cell.
            string errorMessage = string.Format(
               "(Row:{0}, Cor:{1}) のセルでエラーが発生しました。\r\n" +
               "説明: {2}", e.RowIndex, e.ColumnIndex, e.Exception.Message);
            MessageBox.Show(errorMessage);
        }

        /// <summary>
        /// 行が追加されたらデーター保持のオブジェクトを追加する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void target_RowsAdded(object sender, EventArgs e)
        {
            try
            {
                // The handler is declared with EventArgs, so this cast recovers the row index and
                // count of the added rows.
                DataGridViewRowsAddedEventArgs addedArgs = (DataGridViewRowsAddedEventArgs)e;

                // Prepares each row the event names.
                for (int i = addedArgs.RowIndex; i < addedArgs.RowIndex + addedArgs.RowCount; i++)
                {
                    // For example, RowIndex 4 with RowCount 2 prepares rows 4 and 5, each through
                    // this class's SetDataTable override.
                    SetDataTable(i);
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 新規入力用の行を使えるようにする（行の確定後に作られる新規入力用の行には、
        /// Mono は RowsAdded を通知しない）
        /// </summary>
        private void target_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // This also reaches the override, so the new row's instruction-number cell is emptied
            // like that of any other added row.
            SetDataTable(e.Row.Index);
        }

        /// <summary>
        /// データが更新されたことを通知するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void target_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // 不正な値にて作られるイベントを防ぐ
                if (e.ColumnIndex >= 0)
                {
                    // Negative column indexes, as for header cells, are skipped. Otherwise the
                    // cascade runs, and the edited row's header gets the context menu, so any row
                    // a user has changed offers copy, paste and delete.
                    ChangedData(sender, e.RowIndex, e.ColumnIndex);

                    this.target.Rows[e.RowIndex].HeaderCell.ContextMenuStrip = this.dgvRowsHeaderMenu;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 値が入力されたときのイベントに使用する。
        /// 入力された値が、プルダウン内に存在しない場合は、エラーメッセージを表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void target_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Only the instruction-number column is checked. The other listed columns and the
                // default case pass without any check.
                switch (e.ColumnIndex)
                {
                    case StaticClass.IDX_作業指示書No:
                        DataGridView dGridView = (DataGridView)sender;
                        DataGridViewCell cell = dGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)cell;

                        // FormattedValue is the text the user typed. Because this column's editor
                        // is switched to DropDown style, free text can arrive here.
                        string s = e.FormattedValue.ToString();

                        // Text that is not among the combo items keeps the user in the cell by
                        // cancelling. Empty text is the exception: it passes, so the cell can be
                        // left blank.
                        if (!comboCell.Items.Contains(e.FormattedValue))
                        {
                            if (!string.IsNullOrEmpty(s))
                            {
                                e.Cancel = true;
                            }
                        }
                        else
                        {
                            this.CellValidatingObject = e.FormattedValue;
                            // The matched item is written now so that CellValueChanged fires
                            // before the user leaves the cell (the grid commits the edit itself).
                            dGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.CellValidatingObject;
                        }
                        break;
                    case StaticClass.IDX_工程ID:
                        break;
                    case StaticClass.IDX_作業ID:
                        break;
                    case StaticClass.IDX_作業詳細ID:
                        break;
                    case StaticClass.IDX_訪問ランクID:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK,
                   MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 編集コントロールが表示されるときに発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void target_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The cursor is saved here so that the finally block puts it back even when setup
            // fails.
            Cursor oldCursor = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (e.Control is DataGridViewComboBoxEditingControl)
                {
                    DataGridView dGridView = (DataGridView)sender;
                    // Only the instruction-number column gets the editable DropDown style and a
                    // 21-character limit. Other combo columns keep their default style.
                    if (dGridView.CurrentCell.OwningColumn.Name.Equals(dGridView.Columns[StaticClass.IDX_作業指示書No].Name))
                    {
                        DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)e.Control;
                        //最大入力数
                        cb.MaxLength = 21;
                        cb.DropDownStyle = ComboBoxStyle.DropDown;
                    }

                    // Every combo editor, not only the instruction-number one, is remembered and
                    // subscribed. Choosing an item in any combo column therefore runs ChangedData
                    // before the edit commits.
                    dataGridViewComboBox = (DataGridViewComboBoxEditingControl)e.Control;

                    dataGridViewComboBox.SelectedIndexChanged +=
                        new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
                }
            }
            catch (Exception Ex)
            { MessageBox.Show(Ex.Message); }
            finally
            { Cursor.Current = oldCursor; }
        }

        private void target_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The grid reuses its editing control between edits. Without this removal, each edit
            // would add another subscription and ChangedData would run once per earlier edit.
            // Clearing the field also ends the pending-value fallback in ChangedData.
            if (dataGridViewComboBox != null)
            {
                //イベントを破棄
                dataGridViewComboBox.SelectedIndexChanged -=
                    new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
                dataGridViewComboBox = null;
            }
        }

        /// <summary>
        /// セルから離れたタイミングで呼び出されるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void target_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// 値が変更されたときの処理
        /// </summary>
        /// <param name="RowIndex"></param>
        /// <param name="ColIndex"></param>
        private void ChangedData(object sender, int RowIndex, int ColIndex)
        {
            // Failures are rethrown instead of shown, so each caller, CellValueChanged or the
            // combo handler, reports the error itself.
            try
            {
                // 工程ID
                if (ColIndex == StaticClass.IDX_工程ID)
                {
                    // 変更を行った行
                    DataGridViewComboBoxCell dstCell = (DataGridViewComboBoxCell)this.target.Rows[RowIndex].Cells[StaticClass.IDX_工程ID];

                    // 工程IDによって変更される「作業ID」セル
                    DataGridViewComboBoxCell changeWorkIdCell = (DataGridViewComboBoxCell)this.target.Rows[RowIndex].Cells[StaticClass.IDX_作業ID];

                    //不正な値でも値が入ってしまうので消す。
                    this.DeleteComboBoxCell(RowIndex, StaticClass.IDX_作業ID);

                    // 作業セルを空にしてから
                    changeWorkIdCell.Value = null;

                    // データセットの絞込み条件を変更して
                    this.SetComboBoxCellAuto(RowIndex, StaticClass.IDX_作業ID);

                    // Order matters here: the work cell's items are removed and its value nulled,
                    // and only after SetComboBoxCellAuto runs is the filter set on whatever table
                    // the cell then has as DataSource.
                    string processId = string.Empty;
                    // A new-entry row's cell reads as empty until its edit is committed, so the
                    // process chosen in its drop-down is taken from there.
                    object process = dstCell.Value;
                    if (process == null && this.target.CurrentCell == dstCell && dataGridViewComboBox != null)
                    {
                        process = dataGridViewComboBox.SelectedValue;
                    }
                    // When the process is cleared, the work cell stays empty and unfiltered, and
                    // the lower columns are cleared below.
                    if (process != null)
                    {
                        processId = process.ToString();

                        DataTable dt = (DataTable)changeWorkIdCell.DataSource;
                        // The filter is written unquoted as column = value. For example, process 3
                        // keeps only work rows whose process ID is 3 in the drop-down.
                        dt.DefaultView.RowFilter = string.Format("{0} = {1}",
                            工程マスターTableFieldsType.工程ID.Name, processId);
                    }

                    // Detail, instruction number and visit rank are emptied whether or not a
                    // process was found, so a process change always leaves the four columns to its
                    // right empty.
                    this.DeleteComboBoxCell(RowIndex, StaticClass.IDX_作業詳細ID);
                    this.target.Rows[RowIndex].Cells[StaticClass.IDX_作業詳細ID].Value = null;

                    #region 不正な値のチェック
                    // 作業セルを空にしたので、↓の行にて値によってイベントが発生しダイアログが表示されるので空文字を設定しておく
                    CellValidatingObject = null;

                    this.DeleteComboBoxCell(RowIndex, StaticClass.IDX_作業指示書No);
                    this.target.Rows[RowIndex].Cells[StaticClass.IDX_作業指示書No].Value = null;

                    this.DeleteComboBoxCell(RowIndex, StaticClass.IDX_訪問ランクID);
                    this.target.Rows[RowIndex].Cells[StaticClass.IDX_訪問ランクID].Value = null;
                    #endregion
                }


                #region 作業ID
                // 作業ID
                else if (ColIndex == StaticClass.IDX_作業ID)
                {
                    // 入力された値を取得
                    string key = string.Empty;
                    // A null or empty work value leaves the columns to its right as they are, so
                    // clearing the work ID does not cascade.
                    if (this.target.Rows[RowIndex].Cells[ColIndex].Value == null)
                    {
                        return;
                    }
                    key = this.target.Rows[RowIndex].Cells[ColIndex].Value.ToString();

                    // 工程IDを取得
                    DataGridViewComboBoxCell changeProcessIdCell = (DataGridViewComboBoxCell)this.target.Rows[RowIndex].Cells[StaticClass.IDX_工程ID];

                    // 作業IDに値が入っているか。入っていない場合は処理を抜けます
                    if (string.IsNullOrEmpty(key))
                    {
                        return;
                    }

                    // 作業詳細IDのプルダウンを初期化する。
                    // 作業詳細名
                    DataGridViewComboBoxCell workDetailIdCell = (DataGridViewComboBoxCell)this.target.Rows[RowIndex].Cells[StaticClass.IDX_作業詳細ID];
                    workDetailIdCell.Value = null;
                    this.SetComboBoxCellAuto(RowIndex, StaticClass.IDX_作業詳細ID);
                    //テーブル絞込み条件設定
                    DataTable workDetailTable = (DataTable)workDetailIdCell.DataSource;
                    // The detail filter uses both the process and the work. For example, process 2
                    // with work 5 keeps only detail rows for that pair, including the blank
                    // int.MaxValue row that GetWorkDetailData adds for each work.
                    DataView workView = workDetailTable.DefaultView;

                    // 条件設定
                    workView.RowFilter = string.Format("{0} = {1} And {2} = {3}"
                        , 作業詳細マスターTableFieldsType.工程ID.Name, changeProcessIdCell.Value.ToString()
                        , 作業詳細マスターTableFieldsType.作業ID.Name, key);

                    //判定区分からコンボボックスの使用可能非可能を設定
                    //工程IDと作業IDを使用してDBから判定区分を取得
                    string judgmentDivision = Check.Check.GetJudgmentDivision(int.Parse(changeProcessIdCell.Value.ToString()), int.Parse(key));

                    // The judgment division decides the later columns. ZERO empties the
                    // instruction number and the visit rank. ONE empties both and sets up the
                    // instruction-number list again. TWO empties the instruction number and sets
                    // up the visit-rank list. Any other value throws, and the caller reports it.
                    if (Check.Check.DIVISION_ZERO.Equals(judgmentDivision))
                    {
                        CellValidatingObject = null;

                        this.DeleteComboBoxCell(RowIndex, StaticClass.IDX_作業指示書No);
                        this.target.Rows[RowIndex].Cells[StaticClass.IDX_作業指示書No].Value = null;

                        this.DeleteComboBoxCell(RowIndex, StaticClass.IDX_訪問ランクID);
                        this.target.Rows[RowIndex].Cells[StaticClass.IDX_訪問ランクID].Value = null;
                    }
                    else if (Check.Check.DIVISION_ONE.Equals(judgmentDivision))
                    {
                        this.DeleteComboBoxCell(RowIndex, StaticClass.IDX_作業指示書No);
                        // Only the last assignment counts: CellValidatingObject ends as an empty
                        // string in the ONE and TWO branches and as null in the ZERO branch.
                        this.CellValidatingObject = null;
                        this.CellValidatingObject = string.Empty;
                        this.target.Rows[RowIndex].Cells[StaticClass.IDX_作業指示書No].Value = null;
                        this.SetComboBoxCellAuto(RowIndex , StaticClass.IDX_作業指示書No);

                        this.DeleteComboBoxCell(RowIndex, StaticClass.IDX_訪問ランクID);
                        this.target.Rows[RowIndex].Cells[StaticClass.IDX_訪問ランクID].Value = null;

                    }
                    else if (Check.Check.DIVISION_TWO.Equals(judgmentDivision))
                    {
                        this.CellValidatingObject = null;
                        this.DeleteComboBoxCell(RowIndex, StaticClass.IDX_作業指示書No);
                        this.CellValidatingObject = string.Empty;
                        this.target.Rows[RowIndex].Cells[StaticClass.IDX_作業指示書No].Value = null;

                        this.SetComboBoxCellAuto(RowIndex, StaticClass.IDX_訪問ランクID);
                        this.target.Rows[RowIndex].Cells[StaticClass.IDX_訪問ランクID].Value = null;
                    }
                    else 
                    {
                        string msg = string.Format("不正な判定区分:{0}を取得しました", judgmentDivision);
                        throw new Exception(msg);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public override void SetDataTable(int rowIndex)
        {
            try
            {
                // The base class prepares the row first, and then this override empties the row's
                // instruction-number cell, so every prepared row starts with that column blank.
                // Errors are shown rather than thrown, so one failing row does not stop the
                // RowsAdded loop.
                base.SetDataTable(rowIndex);

                this.target.Rows[rowIndex].Cells[StaticClass.IDX_作業指示書No].Value = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// セルの値が変更されたタイミングで呼び出されるメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The row and column come from the grid's current cell, which is the cell being edited
            // while this handler is attached. Each selection in the drop-down runs the cascade
            // once.
            DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)sender;
            //判定区分の為のイベントハンドラ
            int colIndex = this.target.CurrentCell.ColumnIndex;
            int rowIndex = this.target.CurrentCell.RowIndex;

            try
            {
                this.ChangedData(sender, rowIndex, colIndex);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK,
                   MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// データテーブルに変換
        /// </summary>
        /// <param name="object_dat"></param>
        /// <returns></returns>
        private 作業予定設定テーブルTableDataSetType ConvertToObjectData(object[] oriData)
        {
            try
            {
                // Builds one record from a row's cell values by column index. Parse errors
                // propagate to GetDatas and then to its caller.
                作業予定設定テーブルTableDataSetType returnData = new 作業予定設定テーブルTableDataSetType();

                //工程ID
                if (oriData[StaticClass.IDX_工程ID] != null)
                {
                    returnData.工程ID = int.Parse(oriData[StaticClass.IDX_工程ID].ToString());
                }

                //作業ID
                if (oriData[StaticClass.IDX_作業ID] != null && !string.IsNullOrEmpty(oriData[StaticClass.IDX_作業ID].ToString()))
                {
                    returnData.作業ID = int.Parse(oriData[StaticClass.IDX_作業ID].ToString());
                }

                //作業詳細ID
                if (oriData[StaticClass.IDX_作業詳細ID] != null && !string.IsNullOrEmpty(oriData[StaticClass.IDX_作業詳細ID].ToString()))
                {
                    // int.MaxValue is the ID that GetWorkDetailData gives the blank detail choice,
                    // so choosing that choice stores a null detail ID; any other value such as 12
                    // is stored as 12.
                    if (Convert.ToInt32(oriData[StaticClass.IDX_作業詳細ID]) != int.MaxValue)
                    {
                        if (oriData[StaticClass.IDX_作業詳細ID] != null)
                        {
                            returnData.作業詳細ID = int.Parse(oriData[StaticClass.IDX_作業詳細ID].ToString());
                        }
                        else
                        {
                            returnData.作業詳細ID = null;
                        }
                    }
                    else
                    {
                        //空白の選択肢はnullとする
                        returnData.作業詳細ID = null;
                    }
                }
                else
                {
                    returnData.作業詳細ID = null;
                }

                //作業指示書No
                if (oriData[StaticClass.IDX_作業指示書No] != null && !string.IsNullOrWhiteSpace(oriData[StaticClass.IDX_作業指示書No].ToString()))
                {
                    // The combo text is the number followed by the job name in parentheses, as
                    // built by AppendJobName. Cutting at the first '(' keeps only the number, so
                    // 'A123(Job)' becomes 'A123'.
                    string workIndicationNo = oriData[StaticClass.IDX_作業指示書No].ToString();

                    //末尾の(
                    int idx = workIndicationNo.IndexOf("(");
                    //残らないように末尾の（をとおる文字列要素をRemove
                    if (idx >= 0)
                    {
                        workIndicationNo = workIndicationNo.Remove(idx);
                    }

                    returnData.作業指示書No = workIndicationNo;
                }
                else
                {
                    // This branch includes the blank ' ' choice that GetWorkIndicationNoData
                    // appends, because IsNullOrWhiteSpace counts it as empty; it is stored as
                    // null.
                    returnData.作業指示書No = null;
                }

                //訪問ランクID
                if (oriData[StaticClass.IDX_訪問ランクID] != null)
                {
                    // The visit rank is kept as the text of the cell value and is not parsed as a
                    // number.
                    returnData.訪問ランクID = oriData[StaticClass.IDX_訪問ランクID].ToString();
                }
                else
                {
                    returnData.訪問ランクID = null;
                }
                
                return returnData;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// データを取得する
        /// </summary>
        /// <param name="Datas"></param>
        public void GetDatas(ref List<作業予定設定テーブルTableDataSetType> Datas)
        {
            try
            {
                // The ref argument is replaced with a new list, so the caller's list is discarded
                // and not appended to.
                Datas = new List<作業予定設定テーブルTableDataSetType>();

                // 削除フラグが「1」入っているものは除く
                int DFlg = 1;
                
                // The base class returns the rows as arrays, and these arrays are indexed by the
                // column constants.
                List<object[]> dataSet = base.GetDatas();

                foreach (var row in dataSet)
                {
                    作業予定設定テーブルTableDataSetType oItem;
                
                    // A null flag counts as not deleted, and the row is converted. A flag of 1
                    // skips the row. Any other flag value is also converted.
                    if (row[StaticClass.IDX_削除フラグ] == null)
                    {
                        oItem = new 作業予定設定テーブルTableDataSetType();
                    }
                    else if (Convert.ToInt32(row[StaticClass.IDX_削除フラグ]) == DFlg)
                    {
                        continue;
                    }

                    Datas.Add(this.ConvertToObjectData(row));
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
