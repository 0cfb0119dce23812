/*
 * Drives the work-plan screen end to end. Each test seeds plan rows for one staff member, opens
 * WrkPlnForm logged in as that member and works its grid through edits, row-header clicks, menu
 * items and buttons. It then checks the grid and the rows saved in 作業予定設定テーブル. The constructor and
 * Dispose both call Cleanup, so every test starts and ends on the same 94xxx master rows whatever
 * the previous test left. UI actions run inside Dialogs.Answer, which answers message boxes in
 * turn and returns their texts, and Saved and Rows render database and grid in one slash-separated
 * shape so they compare directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonClassLib;
using Tests.Support;
using WrkPln;
using Xunit;

namespace Tests.P004
{
    /// <summary>
    /// WrkPln (004): the work-plan screen driven through WrkPlnForm and its grid control, against
    /// PostgreSQL with this part's own rows (ids 94xxx).
    /// </summary>
    public class WrkPlnTests : IDisposable
    {
        /// <summary>
        /// Staff id for the login, the plan rows and the cleanup; it must match the 94001 written
        /// into the SQL below.
        /// </summary>
        private const int Staff = 94001;

        public WrkPlnTests()
        {
            // Cleanup runs first so rows left by an interrupted run cannot clash with the inserts
            // that follow.
            Cleanup();
            TestEnvironment.Sql("INSERT INTO 社員マスター (社員id, 氏名, 権限コード) VALUES (94001, '予定太郎', '0')");
            TestEnvironment.Sql("INSERT INTO 工程マスター (工程id, 工程名, 送信区分) VALUES (94001, '設計94', '0'), (94002, '製造94', '0')");
            // 判定区分: work 1 "1" (work order), 2 "2" (visit rank), 3 "0", 4 an unknown value
            TestEnvironment.Sql("INSERT INTO 作業マスター (工程id, 作業id, 作業名, 判定区分, 送信区分) VALUES (94001, 1, '図面94', '1', '0')," +
                " (94001, 2, '訪問94', '2', '0'), (94001, 3, '雑務94', '0', '0'), (94001, 4, '不明94', '9', '0'), (94002, 1, '加工94', '1', '0')");
            // Details 1 and 2 belong to work 1 of 工程 94001, the work the detail-list assertions
            // pick.
            TestEnvironment.Sql("INSERT INTO 作業詳細マスター (工程id, 作業id, 作業詳細id, 作業詳細名, 送信区分) VALUES (94001, 1, 1, '詳細A94', '0'), (94001, 1, 2, '詳細B94', '0')");
            // Rank 94001 is the one entry expected in the rank list when a work with 判定区分 "2" is
            // chosen.
            TestEnvironment.Sql("INSERT INTO 訪問ランクマスター (訪問ランクid, 訪問ランク名) VALUES (94001, 'R94A')");
            // A940: all finished; B940: open; C940: one finished, one open; R94A: a rank name
            TestEnvironment.Sql("INSERT INTO 業務マスター (業務id, 指示書no, 集計用指示書no, jobname, 作業終了日, 納入終了日) VALUES" +
                " (94001, 'A940-1', 'A940', 'JobA', now(), now()), (94002, 'A940-2', 'A940', 'JobA2', now(), now())," +
                " (94003, 'B940-1', 'B940', 'JobBB', now(), NULL), (94004, 'C940-1', 'C940', 'JobC', now(), now())," +
                " (94005, 'C940-2', 'C940', 'JobC2', NULL, NULL), (94006, 'R94A', 'R94A', 'rank', NULL, NULL)");
        }

        /// <summary>
        /// Runs even after a failed assertion, so forms a test left open are closed before the
        /// seeded rows go.
        /// </summary>
        public void Dispose()
        {
            // ToList copies the open-form list first, because closing a form takes it out of
            // Application.OpenForms while the loop is still running.
            foreach (Form form in Application.OpenForms.Cast<Form>().OfType<WrkPlnForm>().ToList())
            {
                form.DialogResult = DialogResult.OK;
                form.Close();
                form.Dispose();
            }
            Cleanup();
            // Start is called here without a staff id, unlike Open, which passes Staff.
            TestEnvironment.Start();
        }

        /// <summary>
        /// Children are deleted before parents: plans, then 業務 and ranks, then details, works and
        /// processes, and the staff row last. Each delete is limited to the 94xxx range or staff
        /// 94001, so rows of other parts are untouched.
        /// </summary>
        private static void Cleanup()
        {
            TestEnvironment.Sql("DELETE FROM 作業予定設定テーブル WHERE 社員id = 94001");
            TestEnvironment.Sql("DELETE FROM 業務マスター WHERE 業務id BETWEEN 94000 AND 94999");
            TestEnvironment.Sql("DELETE FROM 訪問ランクマスター WHERE 訪問ランクid BETWEEN 94000 AND 94999");
            TestEnvironment.Sql("DELETE FROM 作業詳細マスター WHERE 工程id BETWEEN 94000 AND 94999");
            TestEnvironment.Sql("DELETE FROM 作業マスター WHERE 工程id BETWEEN 94000 AND 94999");
            TestEnvironment.Sql("DELETE FROM 工程マスター WHERE 工程id BETWEEN 94000 AND 94999");
            TestEnvironment.Sql("DELETE FROM 社員マスター WHERE 社員id = 94001");
        }

        private static void AddPlan(int seq, int process, int work, int? detail, string no, string rank)
        {
            TestEnvironment.Sql("INSERT INTO 作業予定設定テーブル (社員id, seq, 工程id, 作業id, 作業詳細id, 作業指示書no, 訪問ランクid)" +
                " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", Staff, seq, process, work, detail, no, rank);
        }

        /// <summary>
        /// The saved plan as "seq:工程/作業/詳細/指示書no/ランク", read without changing the login.
        /// </summary>
        private static List<string> Saved()
        {
            // A separate connection from Globals.Accessor is used, so the staff logged in by Open
            // is left as it is.
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // ORDER BY seq makes the list order the saved order, which the reorder tests rely
                // on. Example: seq 4, 工程 94001, 作業 2, rank 94001, no detail or number becomes
                // "4:94001/2///94001".
                return db.Fill("SELECT * FROM 作業予定設定テーブル WHERE 社員id = @p0 ORDER BY seq", Staff).Rows.Cast<DataRow>()
                    .Select(r => string.Format("{0}:{1}/{2}/{3}/{4}/{5}", r["seq"], r["工程id"], r["作業id"], r["作業詳細id"], r["作業指示書no"], r["訪問ランクid"]))
                    .ToList();
            }
        }

        /// <summary>
        /// Logs in as Staff, shows a new form and returns the texts of any dialogs shown while it
        /// loads.
        /// </summary>
        private static WrkPlnForm Open(out List<string> messages)
        {
            TestEnvironment.Start(Staff);
            var form = new WrkPlnForm();
            messages = Dialogs.Answer(() => { form.Show(); Application.DoEvents(); });
            // The extra DoEvents lets messages posted during Show run before the test touches the
            // grid.
            Application.DoEvents();
            return form;
        }

        private static DataGridView Grid(Form form)
        {
            // Searches all nested controls; Single throws unless exactly one control has that
            // name.
            return (DataGridView)form.Controls.Find("WrkPlnGridView", true).Single();
        }

        private static List<string> Click(Form form, string button, params DialogResult[] answers)
        {
            // The answers go to the dialogs the click opens, in order, and the texts of those
            // dialogs are returned.
            return Dialogs.Answer(() => { ((Button)form.Controls.Find(button, true).Single()).PerformClick(); Application.DoEvents(); }, answers);
        }

        /// <summary>
        /// Chooses a value in a cell's drop-down as the user does: edit, select, leave the edit.
        /// </summary>
        private static List<string> Pick(DataGridView grid, int row, int col, object value)
        {
            return Dialogs.Answer(() =>
            {
                // Making the cell current and calling BeginEdit(true) creates the drop-down editor
                // the cast below needs, so this helper only works on combo-box columns.
                grid.CurrentCell = grid[col, row];
                grid.BeginEdit(true);
                var combo = (ComboBox)grid.EditingControl;
                // A null value clears the selection; a bound list takes an id through
                // SelectedValue (94001 for a 工程), an unbound list the display item itself, such as
                // "C940(JobC2)".
                if (value == null) { combo.SelectedIndex = -1; combo.SelectedIndex = -1; }
                else if (combo.DataSource != null) combo.SelectedValue = value;
                else combo.SelectedItem = value;
                // EndEdit commits the choice so the grid's handlers see it; the tests read the
                // dependent cells' lists only after this commit.
                grid.EndEdit();
                Application.DoEvents();
            });
        }

        private static void MenuClick(DataGridView grid, int row, int item)
        {
            // Unlike HeaderMenuClick, the item is clicked without the menu being shown, after the
            // row is made current and the only selected row. The tests use items 0 and 1 to copy
            // and paste and item 2 for the delete mark.
            grid.CurrentCell = grid[0, row];
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
            grid.Rows[row].HeaderCell.ContextMenuStrip.Items[item].PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Selects the row by a click on its header and presses Delete, as the grid receives them.
        /// </summary>
        private static void PressDelete(DataGridView grid, int row)
        {
            // The left click on the header selects the row, so the Delete key then acts on that
            // row; pressed on a row already marked, it removes the mark.
            GridInput.ClickRowHeader(grid, row, MouseButtons.Left);
            Dialogs.Answer(() => GridInput.Press(grid, Keys.Delete));
        }

        /// <summary>
        /// Right-clicks the row's header as the grid receives the mouse and clicks an item of the menu that opens.
        /// </summary>
        private static void HeaderMenuClick(DataGridView grid, int row, int item)
        {
            // The menu is fetched before the click so the test can assert that the right-click
            // really opened it.
            ContextMenuStrip menu = grid.Rows[row].HeaderCell.ContextMenuStrip;
            GridInput.ClickRowHeader(grid, row, MouseButtons.Right);
            Assert.True(menu.Visible);
            menu.Items[item].PerformClick();
            // Closing the menu and pumping messages leaves no open menu or pending work for the
            // next step.
            menu.Close();
            Application.DoEvents();
        }

        private static List<string> Rows(DataGridView grid)
        {
            // The new-entry row is skipped and the first five cells (工程, 作業, 詳細, 指示書no, ランク) are
            // joined, null as empty. Raw values are read, so the 作業 cell gives its id 1, not its
            // name.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join("/", r.Cells.Cast<DataGridViewCell>().Take(5).Select(c => Convert.ToString(c.Value)))).ToList();
        }

        private static List<object> Items(DataGridView grid, int row, int col)
        {
            // Items of an unbound combo cell; the 指示書no column is filled this way, with entries
            // such as "B940(JobBB)".
            return ((DataGridViewComboBoxCell)grid[col, row]).Items.Cast<object>().ToList();
        }

        private static List<int> ListIds(DataGridView grid, int row, int col)
        {
            // A bound cell holds a DataTable; its DefaultView is read so any row filter on it
            // applies, and the first column is taken as the id. A cell with no table gives an
            // empty list.
            var table = ((DataGridViewComboBoxCell)grid[col, row]).DataSource as DataTable;
            return table == null ? new List<int>() : table.DefaultView.Cast<DataRowView>().Select(v => Convert.ToInt32(v[0])).ToList();
        }

        [Fact]
        public void Open_PurgesFinishedOrdersAndShowsPlanInSeqOrder()
        {
            AddPlan(1, 94001, 1, 1, "A940", null);
            AddPlan(2, 94001, 1, null, "B940", null);
            AddPlan(3, 94001, 1, 2, "C940", null);
            AddPlan(4, 94001, 2, null, null, "94001");

            List<string> messages;
            var form = Open(out messages);

            // Loading removes a plan row and yet no dialog is expected.
            Assert.Empty(messages);
            Assert.Contains("[Rev " + Globals.InitParam.VERSION + "]", form.Text);
            Assert.Equal("予定太郎", form.Controls.Find("lblStf", true).Single().Text);
            // A940 is finished in every 業務マスター row; C940 still has an open one
            Assert.Equal(new[] { "2:94001/1//B940/", "3:94001/1/2/C940/", "4:94001/2///94001" }, Saved());
            // Only seq 1 went, and the others keep seq 2 to 4, so the purge does not renumber. A
            // number is shown with the jobname of an open 業務マスター row: C940 gets JobC2, not the
            // finished JobC.
            Assert.Equal(new[] { "94001/1//B940(JobBB)/", "94001/1/2/C940(JobC2)/", "94001/2///94001" }, Rows(Grid(form)));
            // Column 1 holds the 作業 id 1 while its formatted value is the work's name.
            Assert.Equal("図面94", Grid(form)[1, 0].FormattedValue);
        }

        [Fact]
        public void EnterRow_ListsFollowProcessAndWork_UnknownNumberRefused()
        {
            List<string> messages;
            var grid = Grid(Open(out messages));

            // 工程 chosen and the 作業 cell clicked straight after: its drop-down lists that 工程's 作業 only
            Assert.Empty(Dialogs.Answer(() =>
            {
                grid.CurrentCell = grid[0, 0];
                grid.BeginEdit(true);
                ((ComboBox)grid.EditingControl).SelectedValue = 94001;
                grid.CurrentCell = grid[1, 0];
                grid.BeginEdit(true);
            }));
            // Checked while the 作業 cell is still in edit: the list already holds only 工程 94001's
            // works 1 to 4, not work 1 of 94002.
            Assert.Equal(new[] { 1, 2, 3, 4 }, ((ComboBox)grid.EditingControl).Items.Cast<DataRowView>().Select(v => Convert.ToInt32(v[0])));
            Application.DoEvents();
            // After DoEvents the cell's own DataSource view holds the same four ids.
            Assert.Equal(new[] { 1, 2, 3, 4 }, ListIds(grid, 0, 1));
            Assert.Empty(Pick(grid, 0, 1, 1));
            // Work 1's details 1 and 2 plus one entry with id int.MaxValue; sorted because the
            // order is not asserted.
            Assert.Equal(new[] { 1, 2, int.MaxValue }, ListIds(grid, 0, 2).OrderBy(i => i));
            var numbers = Items(grid, 0, 3);
            Assert.Contains("B940(JobBB)", numbers);
            Assert.Contains("C940(JobC2)", numbers);
            // A940 is left out as finished; R94A is left out too although its 業務 row is open, and
            // that number equals a rank name.
            Assert.DoesNotContain(numbers, n => n.ToString().StartsWith("A940") || n.ToString().StartsWith("R94A"));
            // Work 1 has 判定区分 "1", so the rank list stays empty.
            Assert.Empty(ListIds(grid, 0, 4));

            grid.CurrentCell = grid[3, 0];
            grid.BeginEdit(true);
            // An unknown number is refused: moving to column 4 leaves the current cell in column
            // 3, and that cell's value stays null.
            grid.EditingControl.Text = "ZZZ999";
            Dialogs.Answer(() => grid.CurrentCell = grid[4, 0]);
            Assert.Equal(3, grid.CurrentCell.ColumnIndex);
            Assert.Null(grid[3, 0].Value);
        }

        [Fact]
        public void JudgmentDivision_DecidesNumberOrRankList()
        {
            List<string> messages;
            var grid = Grid(Open(out messages));
            Pick(grid, 0, 0, 94001);

            // Each work picked re-decides which of the two lists, 指示書no or ランク, is filled;
            // switching back and forth shows the other list is emptied every time.
            Pick(grid, 0, 1, 2);
            Assert.Contains(94001, ListIds(grid, 0, 4));
            Assert.Empty(Items(grid, 0, 3));

            Pick(grid, 0, 1, 1);
            Assert.NotEmpty(Items(grid, 0, 3));
            Assert.Empty(ListIds(grid, 0, 4));

            Pick(grid, 0, 1, 3);
            Assert.Empty(Items(grid, 0, 3));
            Assert.Empty(ListIds(grid, 0, 4));

            // The unknown value 9 gives a message, returned by Pick, instead of a list.
            Assert.Contains("不正な判定区分:9を取得しました", Pick(grid, 0, 1, 4));
        }

        [Fact]
        public void WorkList_LeavesOutWorksWhoseSendFlagIsNotZero()
        {
            // Work 5 is valid in every other column but has 送信区分 '1', so the list must still be
            // works 1 to 4.
            TestEnvironment.Sql("INSERT INTO 作業マスター (工程id, 作業id, 作業名, 判定区分, 送信区分) VALUES (94001, 5, '旧作業94', '0', '1')");
            List<string> messages;
            var grid = Grid(Open(out messages));

            Pick(grid, 0, 0, 94001);

            Assert.Equal(new[] { 1, 2, 3, 4 }, ListIds(grid, 0, 1));
        }

        [Fact]
        public void Register_ReplacesPlanWithGridRowsInOrder()
        {
            AddPlan(1, 94001, 1, 1, "B940", null);
            AddPlan(2, 94001, 2, null, null, "94001");
            List<string> messages;
            var form = Open(out messages);
            var grid = Grid(form);
            // Rows 0 and 1 come from the plan, so row 2 is the new-entry row; filling it makes row
            // 3 the next new-entry row.
            Pick(grid, 2, 0, 94002);
            Pick(grid, 2, 1, 1);
            Pick(grid, 2, 3, "C940(JobC2)");
            // the next new row has its lists too
            Pick(grid, 3, 0, 94001);
            Pick(grid, 3, 1, 3);

            // Yes answers the confirmation and OK the completion message.
            var texts = Click(form, "btnRegist", DialogResult.Yes, DialogResult.OK);

            Assert.Equal(new[] { "作業予定データを登録しますか？", "データ登録が完了しました" }, texts);
            // seq is rewritten from grid order as 1 to 4, and numbers are saved without the
            // jobname, so "C940(JobC2)" is stored as C940.
            var saved = new[] { "1:94001/1/1/B940/", "2:94001/2///94001", "3:94002/1//C940/", "4:94001/3///" };
            Assert.Equal(saved, Saved());
            // the reloaded plan shows every row as saved, so 登録 right after saves the same
            Assert.Equal(new[] { "94001/1/1/B940(JobBB)/", "94001/2///94001", "94002/1//C940(JobC2)/", "94001/3///" }, Rows(grid));
            Assert.Equal("データ登録が完了しました", Click(form, "btnRegist", DialogResult.Yes, DialogResult.OK).Last());
            Assert.Equal(saved, Saved());

            // No at the confirmation saves nothing
            MenuClick(grid, 0, 2);
            // Menu item 2 has just marked row 0 for deletion; answering No means the mark is never
            // saved, so all four rows remain.
            Click(form, "btnRegist", DialogResult.No);
            Assert.Equal(4, Saved().Count);
        }

        [Fact]
        public void Register_RowWithoutWorkTurnsRedAndNothingIsSaved()
        {
            AddPlan(1, 94001, 1, 1, "B940", null);
            List<string> messages;
            var form = Open(out messages);
            var grid = Grid(form);
            Pick(grid, 1, 0, 94001);

            var texts = Click(form, "btnRegist", DialogResult.Yes, DialogResult.OK);

            // Row 1 has 工程 94001 but no 作業; the check turns it red and stops before anything is
            // written, so only the seeded row remains.
            Assert.Equal("作業名が入力されていません。", texts.Last());
            Assert.Equal(Color.Red, grid.Rows[1].DefaultCellStyle.BackColor);
            Assert.Equal(new[] { "1:94001/1/1/B940/" }, Saved());
        }

        [Fact]
        public void DeleteMark_GreyRowsAreLeftOutAndCanBeUnmarked()
        {
            AddPlan(1, 94001, 1, 1, "B940", null);
            AddPlan(2, 94001, 3, null, null, null);
            AddPlan(3, 94001, 2, null, null, "94001");
            List<string> messages;
            var form = Open(out messages);
            var grid = Grid(form);

            // Row 0 is marked with Delete and row 1 through item 2 of its header menu; both turn
            // gray.
            PressDelete(grid, 0);
            HeaderMenuClick(grid, 1, 2);
            Assert.Equal(new[] { Color.Gray, Color.Gray }, new[] { grid.Rows[0].DefaultCellStyle.BackColor, grid.Rows[1].DefaultCellStyle.BackColor });
            // Delete on a marked row removes the mark and the colour returns to Color.Empty;
            // marking never takes rows out of the grid.
            PressDelete(grid, 0);
            Assert.Equal(Color.Empty, grid.Rows[0].DefaultCellStyle.BackColor);
            Assert.Equal(3, Rows(grid).Count);

            Click(form, "btnRegist", DialogResult.Yes, DialogResult.OK);

            // Only the gray row with work 3 is left out; the rank row, seq 3 before, is saved as
            // seq 2.
            Assert.Equal(new[] { "1:94001/1/1/B940/", "2:94001/2///94001" }, Saved());
        }

        [Fact]
        public void DeleteMark_OnRowWithoutProcessRemovesThatRowOnly()
        {
            AddPlan(1, 94001, 1, 1, "B940", null);
            AddPlan(2, 94001, 3, null, null, null);
            List<string> messages;
            var grid = Grid(Open(out messages));
            // Row 2 gets a 工程 and then loses it, leaving a filled row without 工程 above the
            // new-entry row.
            Pick(grid, 2, 0, 94002);
            Pick(grid, 2, 0, null);

            // On a row without 工程 the delete mark removes the row instead of turning it gray; the
            // two plan rows stay.
            MenuClick(grid, 2, 2);

            Assert.Equal(new[] { "94001/1/1/B940(JobBB)/", "94001/3///" }, Rows(grid));
        }

        [Fact]
        public void UpDown_MoveCurrentRowAndSeqFollows()
        {
            AddPlan(1, 94001, 1, 1, "B940", null);
            AddPlan(2, 94001, 3, null, null, null);
            AddPlan(3, 94001, 2, null, null, "94001");
            AddPlan(4, 94002, 1, null, "B940", null);
            List<string> messages;
            var form = Open(out messages);
            var grid = Grid(form);

            // the entry is selected by its row header; two clicks in a row move it past rows of
            // another 工程, which keep their cells
            GridInput.ClickRowHeader(grid, 3, MouseButtons.Left);
            // Starting order A(94001/1), B(94001/3), C(94001/2), D(94002/1); two Up clicks move D
            // to index 1, giving A, D, B, C.
            Click(form, "UpBtn");
            Click(form, "UpBtn");
            Assert.Equal(1, grid.CurrentCell.RowIndex);
            grid.CurrentCell = grid[0, 0];
            // Down on row 0 swaps it with row 1: D, A, B, C.
            Click(form, "DownBtn");
            // the last data row does not move below the new-entry row
            grid.CurrentCell = grid[0, 3];
            // Row 3 is the last data row, so Down leaves the order as it is, and 登録 saves it as
            // seq 1 to 4.
            Click(form, "DownBtn");
            Click(form, "btnRegist", DialogResult.Yes, DialogResult.OK);

            Assert.Equal(new[] { "1:94002/1//B940/", "2:94001/1/1/B940/", "3:94001/3///", "4:94001/2///94001" }, Saved());
        }

        [Fact]
        public void CopyPaste_PastedRowIsSavedAsNewRow()
        {
            AddPlan(1, 94001, 1, 1, "B940", null);
            List<string> messages;
            var form = Open(out messages);
            var grid = Grid(form);

            // Item 0 then item 1 on row 0 copy and paste it, giving two identical rows.
            MenuClick(grid, 0, 0);
            MenuClick(grid, 0, 1);
            Assert.Equal(2, Rows(grid).Count);
            Click(form, "btnRegist", DialogResult.Yes, DialogResult.OK);

            // The pasted row is saved with the next seq, 2.
            Assert.Equal(new[] { "1:94001/1/1/B940/", "2:94001/1/1/B940/" }, Saved());
        }

        [Fact]
        public void Exit_AsksAndNoKeepsTheWindow()
        {
            List<string> messages;
            var form = Open(out messages);

            // No keeps the form open, and only the one confirmation is shown.
            var texts = Click(form, "btnExit", DialogResult.No);
            Assert.Single(texts);
            Assert.EndsWith("を終了しますか？", texts[0]);
            Assert.True(form.Visible);

            // Yes closes the form.
            Click(form, "btnExit", DialogResult.Yes);
            Assert.False(form.Visible);
        }
    }
}
