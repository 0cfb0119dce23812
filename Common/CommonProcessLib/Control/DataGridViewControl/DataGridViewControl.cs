/*
 * Wraps one DataGridView to add row filling, per-column combo box choices, Ctrl+C/Ctrl+V row
 * copying, event-raising deletion and value extraction, with several Mono DataGridView
 * workarounds. The constructor wires the grid events, swaps combo column templates for
 * ComboBoxCell and then cleans existing rows. Combo cells keep the item's value member as their
 * value: ComboBoxCell and FixTextValue turn committed display text back into values, while
 * CellFormatting and GetDisplayText map values to names through the cell's DataTable. Add and
 * Insert set isAddFlag while they call SetDataTable and then fill the cells from the left.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CommonProcessLib.Control.ControlData;
using CommonProcessLib.Control.Data;

namespace CommonProcessLib.Control.DataGridViewControl
{
    /// <summary>
    /// 一覧（DataGridView）の操作：行の追加・挿入、コンボボックス列の選択肢、コピー・貼り付け、値の取り出し。
    /// 各画面の一覧操作クラスの基底
    /// </summary>
    public class DataGridViewControl
    {
        /// <summary>
        /// 操作する一覧
        /// </summary>
        protected DataGridView dataGridView;

        /// <summary>
        /// 列ごとの選択肢
        /// </summary>
        protected List<DataGridViewControlData> controlDataList;

        /// <summary>
        /// 行の追加中（Add・Insert・貼り付け）は true
        /// </summary>
        protected bool isAddFlag;

        /// <summary>
        /// Ctrl+C でコピーした行の値（List&lt;object[]&gt;、行順）
        /// </summary>
        protected object copyBuffer = new List<object[]>();

        /// <summary>
        /// 削除の印を付けた行の ID（登録時に消す）
        /// </summary>
        protected List<int> deleteBuffer = new List<int>();

        /// <summary>
        /// 新しいオブジェクトを作成する
        /// </summary>
        /// <param name="target">操作する一覧</param>
        /// <param name="isKeyDown">Ctrl+C / Ctrl+V でコピー・貼り付けするか</param>
        /// <param name="controlDataList">列ごとの選択肢</param>
        public DataGridViewControl(DataGridView target, bool isKeyDown, List<DataGridViewControlData> controlDataList)
        {
            dataGridView = target;
            // A null list becomes an empty one, so every later lookup can enumerate
            // controlDataList without a null check.
            this.controlDataList = controlDataList ?? new List<DataGridViewControlData>();
            if (isKeyDown)
            {
                dataGridView.KeyDown += new KeyEventHandler(target_KeyDown);
            }
            // Runs for every grid, even when isKeyDown is false, so the grid's own Delete handling
            // is always turned off.
            UseDeleteKey(dataGridView);
            dataGridView.MouseUp += new MouseEventHandler(target_MouseUp);
            dataGridView.CellValueChanged += new DataGridViewCellEventHandler(target_CellValueChanged);
            dataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(target_CellFormatting);
            dataGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(target_EditingControlShowing);
            dataGridView.CellEndEdit += new DataGridViewCellEventHandler(target_CellEndEdit);
            // Templates are swapped before the cleanup so that the rebuilt new-entry row already
            // uses ComboBoxCell. Rows that already exist keep the cells they were created with.
            UseComboBoxCells();
            RemoveBlankRows();
        }

        /// <summary>
        /// 編集で確定される表示文字列を、選んだ項目（入力した名前はその名前の項目）の値に戻すコンボボックスの
        /// セル。一覧に無い名前は名前のまま返す。値が変わらなければ元の値をそのまま返す（Mono の DataGridView
        /// は変更の無い編集も確定し、値の変更を通知するため）
        /// </summary>
        private class ComboBoxCell : DataGridViewComboBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
                System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
            {
                // Empty text commits null rather than an empty string.
                string text = formattedValue as string;
                object parsed = text;
                DataTable table = DataSource as DataTable;
                ComboBox combo = DataGridView == null ? null : DataGridView.EditingControl as ComboBox;
                if (string.IsNullOrEmpty(text))
                {
                    parsed = null;
                }
                else if (combo != null && combo.DataSource != null && combo.DataSource == DataSource && DataGridView.CurrentCell == this && combo.SelectedIndex >= 0)
                {
                    // The editing combo's selection is used only when that combo is editing this
                    // very cell with the same DataSource and has an item selected, so a selection
                    // belonging to another cell is never taken.
                    parsed = combo.SelectedValue;
                }
                else if (table != null && table.Columns.Contains(ValueMember) && table.Columns.Contains(DisplayMember))
                {
                    // Finds the item by display name, searching the filtered DefaultView first and
                    // then every row, so a name that appears in several rows resolves to the
                    // visible one. An unmatched name is returned as text.
                    DataRow found = table.DefaultView.Cast<DataRowView>().Select(view => view.Row).Concat(table.Rows.Cast<DataRow>())
                        .FirstOrDefault(row => Convert.ToString(row[DisplayMember]) == text);
                    parsed = found == null ? text : found[ValueMember];
                }
                // Returns the existing Value when the parsed value is equal to it or has the same
                // text (e.g. Value 3 and parsed "3"), so an unchanged edit leaves the value as it
                // is.
                return SameValue(parsed, Value) ? Value : parsed;
            }
        }

        /// <summary>
        /// コンボボックスの列のセルを ComboBoxCell にし、新規入力用の行を作り直す
        /// </summary>
        private void UseComboBoxCells()
        {
            bool changed = false;
            foreach (DataGridViewComboBoxColumn column in dataGridView.Columns.OfType<DataGridViewComboBoxColumn>())
            {
                DataGridViewComboBoxCell template = (DataGridViewComboBoxCell)column.CellTemplate;
                if (!(template is ComboBoxCell))
                {
                    // Only DisplayStyle and FlatStyle are carried over from the old template;
                    // other template settings are not.
                    column.CellTemplate = new ComboBoxCell { DisplayStyle = template.DisplayStyle, FlatStyle = template.FlatStyle };
                    changed = true;
                }
            }
            if (changed && dataGridView.AllowUserToAddRows)
            {
                // Turning AllowUserToAddRows off and on discards and recreates the new-entry row,
                // which would otherwise keep the old template's cell type.
                dataGridView.AllowUserToAddRows = false;
                dataGridView.AllowUserToAddRows = true;
            }
        }

        /// <summary>
        /// 編集を始めるコンボボックスでは、セルの値の項目を選んでおく（値が無ければ選択なし）
        /// </summary>
        private void target_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox combo = e.Control as ComboBox;
            DataGridViewComboBoxCell cell = dataGridView.CurrentCell as DataGridViewComboBoxCell;
            // Leaves non-combo editors as they are, and also combo cells that have no bound list
            // or no value member.
            if (combo == null || cell == null || cell.DataSource == null || string.IsNullOrEmpty(cell.ValueMember))
            {
                return;
            }
            if (cell.Value == null || cell.Value == DBNull.Value)
            {
                // An empty cell opens with no item selected instead of the list's first item.
                combo.SelectedIndex = -1;
                combo.SelectedIndex = -1;
            }
            else
            {
                // Selects the item whose value member equals the cell value.
                combo.SelectedValue = cell.Value;
            }
        }

        /// <summary>
        /// Treats DBNull as null and also matches values whose ToString texts agree, so int 3
        /// equals "3" and null equals DBNull, but null does not equal "".
        /// </summary>
        private static bool SameValue(object a, object b)
        {
            a = a == DBNull.Value ? null : a;
            b = b == DBNull.Value ? null : b;
            return Equals(a, b) || (a != null && b != null && a.ToString() == b.ToString());
        }

        /// <summary>
        /// コンボボックスの編集で表示文字列が値として確定された場合（Mono の DataGridView）は、
        /// 選んだ項目の値に直す。空の文字列は null にする
        /// </summary>
        private void target_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index −1 and are skipped; non-combo cells pass null, which
            // FixTextValue ignores.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                FixTextValue(dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell);
            }
        }

        /// <summary>
        /// Rewrites only string values. "" becomes null, and text in a combo whose value column is
        /// not string-typed becomes the matching item's value. That value is taken from the editing
        /// combo's selection when it is editing this cell, or else found by display name, and
        /// unmatched text becomes null. A string-typed value column leaves the text as it is.
        /// </summary>
        private void FixTextValue(DataGridViewComboBoxCell cell)
        {
            string text = cell == null ? null : cell.Value as string;
            if (text == null)
            {
                return;
            }
            if (text.Length == 0)
            {
                cell.Value = null;
                return;
            }
            DataTable table = cell.DataSource as DataTable;
            if (table == null || !table.Columns.Contains(cell.ValueMember) || !table.Columns.Contains(cell.DisplayMember)
                || table.Columns[cell.ValueMember].DataType == typeof(string))
            {
                return;
            }
            ComboBox combo = dataGridView.EditingControl as ComboBox;
            if (combo != null && combo.DataSource == table && dataGridView.CurrentCell == cell && combo.SelectedIndex >= 0)
            {
                cell.Value = combo.SelectedValue;
                return;
            }
            DataRow found = table.DefaultView.Cast<DataRowView>().Select(view => view.Row).Concat(table.Rows.Cast<DataRow>())
                .FirstOrDefault(row => Convert.ToString(row[cell.DisplayMember]) == text);
            // This assignment raises CellValueChanged again; when the result is null or not a
            // string, the re-entered call returns at its first check.
            cell.Value = found == null ? null : found[cell.ValueMember];
        }

        /// <summary>
        /// DataSource を持つコンボボックスのセルは、値に対応する表示名を表示する
        /// </summary>
        private void target_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Empty values keep the grid's normal formatting.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Value == null || e.Value == DBNull.Value)
            {
                return;
            }
            DataGridViewComboBoxCell combo = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
            if (combo != null && combo.DataSource is DataTable)
            {
                // Shows the item's display name for the stored value, or empty text when no item
                // has that value; FormattingApplied stops the grid from formatting it again.
                e.Value = GetDisplayText(combo);
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// 新規入力用の行の編集が終わると、その行が確定されることがある（Mono の DataGridView は
        /// 何も選ばなくても確定し、確定中の値の変更の通知ではまだ行から値が読めない）。後で、確定した
        /// 値をもう一度入れて変更を通知し直し、空の行は除く
        /// </summary>
        private void target_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only the new-entry row is handled, and only once the grid has a window handle,
            // because BeginInvoke needs one.
            if (e.RowIndex >= 0 && e.RowIndex < dataGridView.Rows.Count && dataGridView.Rows[e.RowIndex].IsNewRow
                && dataGridView.IsHandleCreated)
            {
                int rowIndex = e.RowIndex;
                int columnIndex = e.ColumnIndex;
                // The indexes are copied into locals and the work is posted to the message queue,
                // so it runs after the grid has finished committing the row and the row's values
                // can be read.
                dataGridView.BeginInvoke(new MethodInvoker(() => AfterNewRowEdit(rowIndex, columnIndex)));
            }
        }

        /// <summary>
        /// 新規入力用の行に入力された文字列の値も、行の確定後に変更を通知し直すか
        /// </summary>
        protected virtual bool RenotifiesText
        {
            // Subclasses return true to renotify string values too; by default only non-string
            // values are renotified.
            get { return false; }
        }

        private void AfterNewRowEdit(int rowIndex, int columnIndex)
        {
            // Skips the renotification when the row is gone or is still the new-entry row, i.e.
            // nothing was committed.
            if (rowIndex < dataGridView.Rows.Count && !dataGridView.Rows[rowIndex].IsNewRow)
            {
                DataGridViewCell cell = dataGridView.Rows[rowIndex].Cells[columnIndex];
                object value = cell.Value;
                if (value != null && value != DBNull.Value && (!(value is string) || RenotifiesText))
                {
                    // Clearing first makes the second assignment a real change, so
                    // CellValueChanged is raised with the value now readable from the committed
                    // row.
                    cell.Value = null;
                    cell.Value = value;
                }
            }
            // Runs even when nothing was renotified, so a committed row that was left empty is
            // removed.
            RemoveBlankRows();
        }

        /// <summary>
        /// コンボボックスの表示文字列の値を直し、見える全セルが空（null・DBNull・""）の行（新規入力用の行を除く）を除く
        /// </summary>
        private void RemoveBlankRows()
        {
            // Walks from the bottom so that RemoveAt does not shift rows that are still to be
            // checked.
            for (int i = dataGridView.Rows.Count - 1; i >= 0; i--)
            {
                DataGridViewRow row = dataGridView.Rows[i];
                if (row.IsNewRow)
                {
                    continue;
                }
                foreach (DataGridViewComboBoxCell cell in row.Cells.OfType<DataGridViewComboBoxCell>())
                {
                    // Text values are fixed first, so a combo cell holding unmatched text becomes
                    // null and can make the row count as blank.
                    FixTextValue(cell);
                }
                // Hidden columns are ignored, so a row whose only value sits in a hidden column,
                // such as an ID, still counts as blank and is removed.
                if (row.Cells.Cast<DataGridViewCell>().All(cell => !cell.OwningColumn.Visible || cell.Value == null || cell.Value == DBNull.Value || "".Equals(cell.Value)))
                {
                    dataGridView.Rows.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Ctrl+C：選択行の値をコピーバッファへ。Ctrl+V：コピーバッファの行を末尾に追加する
        /// </summary>
        protected void target_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key combination that includes Ctrl passes, e.g. Ctrl+Shift+C also copies.
            if ((e.Modifiers & Keys.Control) != Keys.Control)
            {
                return;
            }
            if (e.KeyCode == Keys.C)
            {
                // SelectedRows follow selection order, so the rows are sorted by index. Each array
                // holds the values of every column, hidden ones included, and the new-entry row is
                // left out.
                copyBuffer = dataGridView.SelectedRows.Cast<DataGridViewRow>()
                    .Where(row => !row.IsNewRow).OrderBy(row => row.Index).Select(GetValues).ToList();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.V)
            {
                // copyBuffer must hold a List<object[]>, or this cast throws InvalidCastException.
                // The buffer is not emptied, so the same rows can be pasted repeatedly.
                foreach (object[] values in (List<object[]>)copyBuffer)
                {
                    // Rows are appended at the end in copied order, each through Add with a
                    // shallow clone of its array.
                    Add((object[])values.Clone());
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// 一覧の AllowUserToDeleteRows が真なら、Delete：選択行ごとに UserDeletingRow を通知し、取り消されなかった
        /// 行を消して UserDeletedRow を通知する（Mono の DataGridView は通知せずに選択行を消すため、一覧自身には消させない）
        /// </summary>
        public static void UseDeleteKey(DataGridView grid)
        {
            // Captures the setting at call time and then turns it off, so the grid never deletes
            // rows itself. Later changes to AllowUserToDeleteRows do not reach this handler, and a
            // second call on the same grid captures false and adds a handler that never deletes.
            bool allowUserToDeleteRows = grid.AllowUserToDeleteRows;
            grid.AllowUserToDeleteRows = false;
            grid.KeyDown += (sender, e) =>
            {
                // KeyData must be exactly Delete, so Shift+Delete and Ctrl+Delete do nothing here.
                if (e.KeyData == Keys.Delete && allowUserToDeleteRows)
                {
                    DeleteSelectedRows(grid);
                }
            };
        }

        /// <summary>
        /// 一覧の選択行（新規入力用の行を除く）を下の行から、UserDeletingRow で取り消されなかったものだけ消し、
        /// UserDeletedRow を通知する
        /// </summary>
        private static void DeleteSelectedRows(DataGridView grid)
        {
            // The selection is copied to a list before any removal, and rows go from the highest
            // index down so that removals do not shift the rows still to be handled.
            foreach (DataGridViewRow row in grid.SelectedRows.Cast<DataGridViewRow>()
                .Where(row => !row.IsNewRow).OrderByDescending(row => row.Index).ToList())
            {
                DataGridViewRowCancelEventArgs args = new DataGridViewRowCancelEventArgs(row);
                // A UserDeletingRow handler can set Cancel to keep that row while the other
                // selected rows are still deleted.
                RaiseGridEvent(grid, "OnUserDeletingRow", args);
                if (!args.Cancel)
                {
                    grid.Rows.Remove(row);
                    // UserDeletedRow is raised after the row has left the grid.
                    RaiseGridEvent(grid, "OnUserDeletedRow", new DataGridViewRowEventArgs(row));
                }
            }
        }

        private static void RaiseGridEvent(DataGridView grid, string method, EventArgs e)
        {
            // Calls DataGridView's non-public instance method of that name by reflection so that
            // subscribers to the matching event are notified. If no such method is found,
            // GetMethod returns null and Invoke throws NullReferenceException.
            typeof(DataGridView).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(grid, new object[] { e });
        }

        /// <summary>
        /// 行ヘッダーの右クリック：その行を現在の行にして、行ヘッダーのメニューを出す
        /// （Mono の DataGridView は行ヘッダーの ContextMenuStrip を出さないため）
        /// </summary>
        private void target_MouseUp(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dataGridView.HitTest(e.X, e.Y);
            if (e.Button != MouseButtons.Right || hit.Type != DataGridViewHitTestType.RowHeader
                || dataGridView.Rows[hit.RowIndex].HeaderCell.ContextMenuStrip == null)
            {
                return;
            }
            DataGridViewRow row = dataGridView.Rows[hit.RowIndex];
            // Keeps the current column when there is one, otherwise uses the first visible column,
            // so the current cell moves to the clicked row without changing column.
            dataGridView.CurrentCell = row.Cells[dataGridView.CurrentCell != null ? dataGridView.CurrentCell.ColumnIndex
                : dataGridView.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index];
            // Selects the clicked row as well, then opens its header menu at the mouse position
            // relative to the grid.
            row.Selected = true;
            row.HeaderCell.ContextMenuStrip.Show(dataGridView, e.Location);
        }

        /// <summary>
        /// 行を使えるようにする（IsAutoSet の列に選択肢を設定する）
        /// </summary>
        public virtual void SetDataTable(int rowIndex)
        {
            // Called for each new row before its values are set; subclasses override it to prepare
            // rows their own way.
            foreach (DataGridViewControlData data in controlDataList)
            {
                if (data.IsAutoSet)
                {
                    SetComboBoxCellAuto(rowIndex, data.ColumnIndex);
                }
            }
        }

        /// <summary>
        /// 列の選択肢を差し替え、IsAutoSet なら全行のセルに設定し直す
        /// </summary>
        public void SetControlDataListForCols(DataGridViewControlData data)
        {
            // Removes any earlier choices for that column, so the column has exactly one entry
            // after this call.
            controlDataList.RemoveAll(item => item.ColumnIndex == data.ColumnIndex);
            controlDataList.Add(data);
            if (data.IsAutoSet)
            {
                // Rows.Count includes the new-entry row, so that row gets the new choices too.
                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    SetComboBoxCellAuto(i, data.ColumnIndex);
                }
            }
        }

        /// <summary>
        /// セルに列の選択肢を設定する。2列以上の一覧はセルごとの複製を DataSource に
        /// （1列目が値、2列目が表示名）、1列の一覧は値を Items に入れる
        /// </summary>
        public void SetComboBoxCellAuto(int rowIndex, int columnIndex)
        {
            // Uses the first entry for the column; nothing happens when the column has no entry or
            // the cell is not a combo cell.
            DataGridViewControlData data = controlDataList.FirstOrDefault(item => item.ColumnIndex == columnIndex);
            DataGridViewComboBoxCell cell = dataGridView.Rows[rowIndex].Cells[columnIndex] as DataGridViewComboBoxCell;
            if (data == null || cell == null)
            {
                return;
            }
            // Each cell gets its own copy of the table, so filtering one cell's DefaultView
            // affects only that cell.
            DataTable table = data.DataTable.Copy();
            // The old DataSource and Items are cleared first so that a cell switching between the
            // two forms keeps nothing from the other.
            cell.DataSource = null;
            cell.Items.Clear();
            if (table.Columns.Count > 1)
            {
                // With columns (ID, Name, Note), values come from ID and names from Name; further
                // columns are ignored.
                cell.ValueMember = table.Columns[0].ColumnName;
                cell.DisplayMember = table.Columns[1].ColumnName;
                cell.DataSource = table;
            }
            else
            {
                // With a single column, value and display text are the same item, taken from
                // column 0.
                cell.ValueMember = "";
                cell.DisplayMember = "";
                foreach (DataRow row in table.Rows)
                {
                    cell.Items.Add(row[0]);
                }
            }
        }

        /// <summary>
        /// セルの選択肢を外す
        /// </summary>
        public void DeleteComboBoxCell(int rowIndex, int columnIndex)
        {
            DataGridViewComboBoxCell cell = dataGridView.Rows[rowIndex].Cells[columnIndex] as DataGridViewComboBoxCell;
            if (cell == null)
            {
                return;
            }
            // Only the choices are removed; the cell value stays, and GetDisplayText then shows it
            // as plain text.
            cell.DataSource = null;
            cell.Items.Clear();
        }

        /// <summary>
        /// 末尾に行を追加し、値を列順に入れる
        /// </summary>
        /// <returns>追加した行の番号</returns>
        public int Add(object[] values)
        {
            // isAddFlag is true while the row is created and filled, so value-change handlers can
            // tell these changes from user edits. The finally block clears it even if setting a
            // value throws.
            isAddFlag = true;
            try
            {
                // Rows.Add puts the row before the new-entry row and returns its index.
                int rowIndex = dataGridView.Rows.Add();
                SetRow(rowIndex, values);
                return rowIndex;
            }
            finally
            {
                isAddFlag = false;
            }
        }

        /// <summary>
        /// 行番号の位置に行を挿入し、値を列順に入れる
        /// </summary>
        public void Insert(int rowIndex, object[] values)
        {
            isAddFlag = true;
            try
            {
                dataGridView.Rows.Insert(rowIndex, 1);
                SetRow(rowIndex, values);
            }
            finally
            {
                isAddFlag = false;
            }
        }

        /// <summary>
        /// 行を用意してから値を左の列から入れる（値の変更で、後ろの列の選択肢が決まる）
        /// </summary>
        private void SetRow(int rowIndex, object[] values)
        {
            // Choices are set before any value, so a combo value assigned next already has its
            // items.
            SetDataTable(rowIndex);
            // Extra values beyond the column count are ignored, and cells without a value are left
            // untouched; e.g. 5 values on 3 columns fill columns 0 to 2.
            for (int i = 0; i < values.Length && i < dataGridView.ColumnCount; i++)
            {
                dataGridView.Rows[rowIndex].Cells[i].Value = values[i];
            }
        }

        /// <summary>
        /// 削除バッファを空にする
        /// </summary>
        public void FormatDeleteBuffer()
        {
            // Nothing in this class adds to deleteBuffer; here it is only emptied.
            deleteBuffer.Clear();
        }

        /// <summary>
        /// 全行を消す
        /// </summary>
        public void DeleteRowAll()
        {
            // Leaves copyBuffer and deleteBuffer as they are.
            dataGridView.Rows.Clear();
        }

        /// <summary>
        /// 全行の選択状態を設定する
        /// </summary>
        public void Selecteds(bool selected)
        {
            // The new-entry row is included.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                row.Selected = selected;
            }
        }

        /// <summary>
        /// 入力行（新規入力用の行を除く）ごとの、全列のセルの値
        /// </summary>
        public List<object[]> GetDatas()
        {
            // One array per row, in column index order with hidden columns included; the cells
            // hold raw values, so null or DBNull may appear.
            return dataGridView.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Select(GetValues).ToList();
        }

        /// <summary>
        /// 入力行（新規入力用の行を除く）ごとの、全列のセルの値と表示文字列
        /// </summary>
        public List<DataGridViewData[]> getDataGridViewDatas()
        {
            // Covers the same rows as GetDatas, with each value paired with display text from
            // GetDisplayText.
            return dataGridView.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow)
                .Select(row => getDataGridViewData(row.Index)).ToList();
        }

        /// <summary>
        /// 行の全列のセルの値と表示文字列
        /// </summary>
        public DataGridViewData[] getDataGridViewData(int rowIndex)
        {
            return dataGridView.Rows[rowIndex].Cells.Cast<DataGridViewCell>()
                .Select(cell => new DataGridViewData(cell.Value, GetDisplayText(cell))).ToArray();
        }

        protected static object[] GetValues(DataGridViewRow row)
        {
            // Shared by Ctrl+C and GetDatas; the array holds the cell values themselves, not
            // copies of them.
            return row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value).ToArray();
        }

        /// <summary>
        /// セルの表示文字列（空のセルは ""。DataSource を持つコンボボックスは値に対応する表示名）
        /// </summary>
        private static string GetDisplayText(DataGridViewCell cell)
        {
            if (cell.Value == null || cell.Value == DBNull.Value)
            {
                return "";
            }
            DataGridViewComboBoxCell combo = cell as DataGridViewComboBoxCell;
            DataTable table = combo == null ? null : combo.DataSource as DataTable;
            if (table != null && table.Columns.Contains(combo.ValueMember) && table.Columns.Contains(combo.DisplayMember))
            {
                // 絞り込み中の一覧を先に探す（作業IDなどは工程ごとの番号のため）
                DataRow found = table.DefaultView.Cast<DataRowView>().Select(view => view.Row).Concat(table.Rows.Cast<DataRow>())
                    .FirstOrDefault(row => Convert.ToString(row[combo.ValueMember]) == Convert.ToString(cell.Value));
                // Values are compared as text, so int 3 finds a row whose value is "3"; no match
                // gives "".
                return found == null ? "" : Convert.ToString(found[combo.DisplayMember]);
            }
            if (combo != null)
            {
                // Combo cells filled through Items show the value's own text.
                return Convert.ToString(cell.Value);
            }
            // Other cells use FormattedValue, so column formats apply.
            return Convert.ToString(cell.FormattedValue);
        }
    }
}
