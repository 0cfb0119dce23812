/*
 * Adapts the shared grid control to the parts list of a work instruction. Each time a row is
 * added, the combo box cells get their choices. Typing is enabled in those combos, and any name
 * not already among the choices is added to that cell's list. Every handler checks that the grid's
 * Tag still points to this instance, so older instances attached to the same grid do nothing.
 * GetDatas turns the base rows into detail records that are numbered in row order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonProcessLib.Control.ControlData;

namespace ProcessDirective
{
    /// <summary>
    /// 作業指示書の部品一覧（0 業務詳細ID, 1 No, 2 部品名称, 3 データ名, 4 個数, 5 材質硬度, 6 色, 7 表面処理, 8 塗装仕様, 9 手配先）。
    /// コンボボックス列には一覧に無い名前も入力でき、その名前は登録時にマスターへ追加される
    /// </summary>
    class ProcessDirectiveDataGridViewControl : CommonProcessLib.Control.DataGridViewControl.DataGridViewControl
    {
        /// <summary>
        /// The base class is built first, and then the handlers are attached. The Tag assignment
        /// makes this the instance that responds.
        /// </summary>
        public ProcessDirectiveDataGridViewControl(DataGridView target, bool isKeyDown, List<DataGridViewControlData> controlDataList)
            : base(target, isKeyDown, controlDataList)
        {
            // 画面のクリア・参照のたびに作り直されるので、一覧には最後に作ったものだけが応える
            target.Tag = this;
            target.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(target_EditingControlShowing);
            target.CellValidating += new DataGridViewCellValidatingEventHandler(target_CellValidating);
            target.RowsAdded += new DataGridViewRowsAddedEventHandler(target_RowsAdded);
            target.UserAddedRow += new DataGridViewRowEventHandler(target_UserAddedRow);
        }

        /// <summary>
        /// 新規入力用の行に入力された部品名称も、行の確定後に通知し直す（画面が部品名称の表示に使う）
        /// </summary>
        protected override bool RenotifiesText
        {
            get { return true; }
        }

        /// <summary>
        /// ユーザーが入る新規入力用の行のコンボボックスに選択肢を設定する（Mono の DataGridView は
        /// 新規入力用の行を RowsAdded なしで作る）
        /// </summary>
        private void target_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Handlers from instances replaced since this one was built return without acting.
            if (dataGridView.Tag == this)
            {
                SetDataTable(e.Row.Index);
            }
        }

        /// <summary>
        /// 追加された行のコンボボックスに選択肢を設定する
        /// </summary>
        private void target_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Fills each newly added row in the range, but only while this instance owns the grid
            // and isAddFlag is false.
            for (int i = e.RowIndex; dataGridView.Tag == this && !isAddFlag && i < e.RowIndex + e.RowCount; i++)
            {
                SetDataTable(i);
            }
        }

        private void target_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox combo = e.Control as ComboBox;
            if (dataGridView.Tag == this && combo != null)
            {
                // DropDown style lets the user type a value that is not in the list.
                // CellValidating then keeps that value.
                combo.DropDownStyle = ComboBoxStyle.DropDown;
            }
        }

        /// <summary>
        /// コンボボックス列に入力された一覧に無い名前を、そのセルの選択肢に加える
        /// </summary>
        private void target_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // A negative index means a header cell, so it is treated as not being a combo cell.
            DataGridViewComboBoxCell cell = e.RowIndex < 0 || e.ColumnIndex < 0 ? null
                : dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
            string text = Convert.ToString(e.FormattedValue);
            if (dataGridView.Tag != this || cell == null || text == "")
            {
                return;
            }
            DataTable table = cell.DataSource as DataTable;
            if (table == null)
            {
                // If the cell has no DataTable source, the text is added to its Items list, and
                // only once.
                if (!cell.Items.Contains(text)) cell.Items.Add(text);
                return;
            }
            // Single quotes are doubled so the name can sit inside the filter expression. The new
            // row sets both its first and second columns to the same text.
            if (table.Select(string.Format("{0} = '{1}'", cell.DisplayMember, text.Replace("'", "''"))).Length == 0)
            {
                table.Rows.Add(text, text);
            }
        }

        /// <summary>
        /// 入力行ごとの業務詳細（業務詳細IDは行の順番）。行は getDataGridViewDatas と同じ順に並ぶ
        /// </summary>
        public void GetDatas(ref List<業務詳細マスターTableDataSetType> datas, int 業務ID)
        {
            // The caller's list is replaced, not appended to. Detail IDs are therefore 1, 2, 3 and
            // so on in row order.
            datas = new List<業務詳細マスターTableDataSetType>();
            foreach (object[] row in base.GetDatas())
            {
                int count;
                datas.Add(new 業務詳細マスターTableDataSetType
                {
                    業務ID = 業務ID,
                    業務詳細ID = datas.Count + 1,
                    部品名称 = Text(row[2]),
                    データ名 = Text(row[3]),
                    個数 = int.TryParse(Text(row[4]), out count) ? count : (int?)null,
                    材質硬度ID = Text(row[5]),
                    色ID = Text(row[6]),
                    表面処理ID = Text(row[7]),
                    塗装仕様ID = Text(row[8]),
                    手配先ID = Text(row[9]),
                });
            }
        }

        /// <summary>
        /// null, DBNull and the empty string all map to null, so blank cells are stored as null.
        /// </summary>
        private static string Text(object value)
        {
            string text = value == null || value == DBNull.Value ? null : value.ToString();
            return text == "" ? null : text;
        }
    }
}
