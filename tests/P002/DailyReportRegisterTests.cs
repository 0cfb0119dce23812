/*
 * Tests the daily-report registration screen through its real form. Each test seeds reports for
 * the base class's staff member, opens the screen and queries a date range. It then edits the grid
 * through its cells, context menu, keys and the split dialog, presses 登録 and checks both the grid
 * and the rows in 日報データテーブル, 工数マスター and 工数詳細マスター. Edit and Pick change cells the way a user does,
 * starting an edit and then leaving or ending it, so the grid's own checks and list refills run.
 * Every helper that acts on the form returns the message texts it caused, so a refusal is asserted
 * through its message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonControlsLib.Controls;
using DailyReportRegister.SubForm;
using Tests.Support;
using Xunit;

namespace Tests.P002
{
    /// <summary>
    /// DailyReportRegister (002): one test per job of the daily-report screen, driven through the
    /// form, its grid control and ActionEntry as the program joins them.
    /// </summary>
    public class DailyReportRegisterTests : P002Base
    {
        // grid columns: 工程, 作業, 作業詳細, 作業指示書No, 訪問ランク, 開始, 終了, 工数ID, 削除, 日跨ぎ
        private const int PROCESS = 0, WORK = 1, DETAIL = 2, ORDER = 3, START = 5, END = 6, ID = 7, STATUS = 8, NEXT_DAY = 9;
        /// <summary>
        /// The first text of every 登録 click; the tests answer it Yes.
        /// </summary>
        private const string Confirm = "日報データを登録しますか？";
        /// <summary>
        /// The second text when saving succeeds, so a good register returns exactly Confirm then
        /// Saved, and a refusal puts its message at index 1.
        /// </summary>
        private const string Saved = "データ登録が完了しました";

        private static long Reports()
        {
            // Counts every report of the base staff member, seeded ones included.
            return Count("SELECT count(*) FROM 日報データテーブル WHERE 社員id = @p0", Staff);
        }

        private static object[] Ids(Form form)
        {
            // Loaded or saved rows hold their 工数ID as a string; rows not yet saved hold null, so
            // null marks new, copied or split rows.
            return Grid(form).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[ID].Value).ToArray();
        }

        [Fact]
        public void Open_ShowsTheScreenForTheLoggedInUser()
        {
            var form = Open();
            Assert.Equal("日報登録閲覧画面 [Rev 1.0.0]", form.Text);
            CustomComboBox name = Find<CustomComboBox>(form, "drpName");
            Assert.Equal(Staff.ToString(), name.SelectedItem.Id);
            Assert.False(name.Enabled);
            // The production list starts with a blank entry whose id is "".
            Assert.Equal("", Find<CustomComboBox>(form, "drpProduction").Items.Cast<CustomComboBoxItemType>().First().Id);
            Assert.Equal(0, Grid(form).Rows.Count);
            // 登録 stays disabled while the grid is empty.
            Assert.False(Find<Button>(form, "btnRegist").Enabled);

            // 権限コード "1" may look at other staff members
            Sql("UPDATE 社員マスター SET 権限コード = '1' WHERE 社員id = @p0", Staff);
            // A second window is opened after the change, because the authority is read when the
            // screen opens.
            Assert.True(Find<CustomComboBox>(Open(), "drpName").Enabled);
        }

        [Fact]
        public void Open_RefusesADayChangeTimeThatIsNotHHMM()
        {
            // Three digits, not four-digit HHMM: the screen shows the error, then asks whether to
            // close, which is answered No.
            SetChangeTime("500");
            var texts = Dialogs.Answer(() => Open(), DialogResult.OK, DialogResult.No);
            Assert.StartsWith("システム情報マスターの日付変更時刻に不備があります", texts[0]);
            Assert.Equal("日報登録閲覧画面を終了しますか？", texts[1]);
        }

        [Fact]
        public void Pickup_FillsTheGridWithTheBusinessDays()
        {
            // Work 2 carries a work order number, shown below with its job name.
            AddReport(92101, 92001, 2, "N92A", "2020-02-03 09:00", "2020-02-03 10:00");
            AddReport(92102, 92001, 1, null, "2020-02-03 22:00", "2020-02-04 02:00");
            // before 05:00: still the business day of the 3rd; from 05:00: the 4th
            AddReport(92103, 92001, 1, null, "2020-02-04 03:00", "2020-02-04 04:00");
            AddReport(92104, 92001, 1, null, "2020-02-04 05:00", "2020-02-04 06:00");
            var form = Open();

            Assert.Equal(new[] { "日報データを照会しますか？" }, Pickup(form, "2020-02-03", "2020-02-03"));
            // 92104 starts at 05:00, the default day change, so it belongs to the 4th; 92103 at
            // 03:00 still counts toward the 3rd.
            Assert.Equal(new object[] { "92101", "92102", "92103" }, Ids(form));
            Assert.Equal("N92A(JobA)", Cell(form, 0, ORDER));
            Assert.Equal("2020/02/03 22:00", Cell(form, 1, START));
            // 22:00 to 02:00 crosses midnight, so 日跨ぎ is set.
            Assert.Equal(true, Cell(form, 1, NEXT_DAY));
            // 登録 is enabled once the grid has rows.
            Assert.True(Find<Button>(form, "btnRegist").Enabled);
        }

        [Fact]
        public void Pickup_CutsBusinessDaysAtMidnightAndRefusesBadRanges()
        {
            // With the day change at 0000 the business day equals the calendar date, so 00:30 on
            // the 4th falls outside the 3rd.
            SetChangeTime("0000");
            AddReport(92101, 92001, 1, null, "2020-02-03 23:00", "2020-02-03 23:30");
            AddReport(92102, 92001, 1, null, "2020-02-04 00:30", "2020-02-04 01:00");
            var form = Open();
            Pickup(form, "2020-02-03", "2020-02-03");
            Assert.Equal(new object[] { "92101" }, Ids(form));

            // A refused query shows its message as the second text, after the query confirmation.
            Assert.StartsWith("開始時間と終了時間の指定が逆転しています", Pickup(form, "2020-02-03", "2020-02-01")[1]);
            // 2020 is a leap year, so 03-31 is 90 days after 01-01 and is refused, while 03-30, 89
            // days after, gets only the confirmation.
            Assert.StartsWith("終了日が開始日の 90 日間を超えています", Pickup(form, "2020-01-01", "2020-03-31")[1]);
            Assert.Single(Pickup(form, "2020-01-01", "2020-03-30"));
            // Clearing the name selection.
            Find<CustomComboBox>(form, "drpName").SelectedIndex = -1;
            Assert.Equal("社員名を選択してください", Pickup(form, "2020-02-03", "2020-02-03")[1]);
        }

        [Fact]
        public void Insert_AddsAnUnsavedEntry()
        {
            var form = Open();
            // An accepted insert shows no message.
            Assert.Empty(Insert(form, 92001, 2, "N92A(JobA)", null, "2020-03-02 09:00", "2020-03-02 10:00"));

            // The first eight cells: process, work, detail, order, rank, start, end and ID; the ID
            // is null because nothing is saved yet.
            Assert.Equal(new object[] { 92001, 2, null, "N92A(JobA)", null, "2020/03/02 09:00", "2020/03/02 10:00", null },
                Grid(form).Rows[0].Cells.Cast<DataGridViewCell>().Take(8).Select(c => c.Value).ToArray());
            Assert.True(Find<Button>(form, "btnRegist").Enabled);
            // Nothing is written until 登録.
            Assert.Equal(0, Reports());
        }

        [Fact]
        public void Insert_ChecksTheRequiredFieldsAndTheTimes()
        {
            // A stored report that is not loaded into the grid, used by the database-overlap check
            // below.
            AddReport(92101, 92001, 1, null, "2020-03-02 12:00", "2020-03-02 13:00");
            var form = Open();
            // Work 2 needs an order number, so an empty one is refused.
            Assert.StartsWith("作業指示 No は必須入力です", Insert(form, 92001, 2, "", null, "2020-03-02 09:00", "2020-03-02 10:00")[0]);
            // Work 3 needs a visiting rank instead.
            Assert.StartsWith("訪問ランクは必須入力です", Insert(form, 92001, 3, null, null, "2020-03-02 09:00", "2020-03-02 10:00")[0]);
            Assert.Empty(Insert(form, 92001, 3, null, "92001", "2020-03-02 09:00", "2020-03-02 10:00"));
            // The rank column, index 4, has no constant; it holds the rank as an int.
            Assert.Equal(92001, Cell(form, 0, 4));

            Assert.StartsWith("開始時間と終了時間の指定が逆転しています", Insert(form, 92001, 1, null, null, "2020-03-02 11:00", "2020-03-02 10:30")[0]);
            // Exactly 24 hours is already refused.
            Assert.StartsWith("終了時間が開始時間まで 24 時間を越えています", Insert(form, 92001, 1, null, null, "2020-03-02 10:00", "2020-03-03 10:00")[0]);
            // Overlaps the 09:00-10:00 row just added.
            Assert.StartsWith("入力済みデータに時間の重複", Insert(form, 92001, 1, null, null, "2020-03-02 09:30", "2020-03-02 10:30")[0]);
            // Overlaps the stored 12:00-13:00 report that is not in the grid.
            Assert.StartsWith("データベースに時間の重複", Insert(form, 92001, 1, null, null, "2020-03-02 12:30", "2020-03-02 13:30")[0]);
            // Only the one accepted insert reached the grid.
            Assert.Equal(1, Grid(form).Rows.Count);
        }

        /// <summary>
        /// Types the text into a time cell and leaves it, as the user does. Returns the message box texts.
        /// </summary>
        private static List<string> Edit(Form form, int row, int col, string text)
        {
            DataGridView grid = Grid(form);
            return Dialogs.Answer(() =>
            {
                grid.CurrentCell = grid.Rows[row].Cells[col];
                grid.BeginEdit(true);
                // The text goes into the editing control, not the cell value, so it is checked as
                // typed input.
                grid.EditingControl.Text = text;
                // Moving to another cell commits the edit and runs the cell checks whose messages
                // are collected.
                grid.CurrentCell = grid.Rows[row].Cells[PROCESS];
                // Ends any edit still open without committing it.
                grid.CancelEdit();
            });
        }

        /// <summary>
        /// Chooses a value in a cell's drop-down as the user does: edit, select, leave the edit.
        /// </summary>
        private static List<string> Pick(DataGridView grid, int row, int col, object value)
        {
            return Dialogs.Answer(() =>
            {
                grid.CurrentCell = grid[col, row];
                grid.BeginEdit(true);
                ((ComboBox)grid.EditingControl).SelectedValue = value;
                grid.EndEdit();
                // Runs handlers posted by the change before the texts are returned.
                Application.DoEvents();
            });
        }

        [Fact]
        public void Edit_RefillsTheDependentListsAndChecksTheTimes()
        {
            AddReport(92101, 92001, 2, "N92A", "2020-02-03 09:00", "2020-02-03 10:00");
            var form = Open();
            Pickup(form, "2020-02-03", "2020-02-03");
            DataGridView grid = Grid(form);

            // Changing the process clears work and order and refills the work list.
            Assert.Empty(Pick(grid, 0, PROCESS, 92002));
            Assert.Equal(92002, Cell(form, 0, PROCESS));
            Assert.Null(Cell(form, 0, WORK));
            Assert.Null(Cell(form, 0, ORDER));
            var works = (DataTable)((DataGridViewComboBoxCell)grid.Rows[0].Cells[WORK]).DataSource;
            // Only work 1 is offered for process 92002.
            Assert.Equal(new object[] { 1 }, works.DefaultView.Cast<DataRowView>().Select(r => r[0]).ToArray());
            Assert.Empty(Pick(grid, 0, WORK, 1));
            // Once work 1 is chosen, the order list offers N92A(JobA).
            Assert.Contains("N92A(JobA)", ((DataGridViewComboBoxCell)grid.Rows[0].Cells[ORDER]).Items.Cast<object>());

            // A start of 11:00 after the 10:00 end is refused.
            Assert.StartsWith("開始時間と終了時間の指定が逆転しています", Edit(form, 0, START, "2020/02/03 11:00").Single());
            Assert.StartsWith("正常な日時ではありません", Edit(form, 0, END, "2020/02/33 10:00").Single());
            Assert.Empty(Edit(form, 0, END, "2020/02/03 10:30"));
            // The refused start edit left the start at 09:00.
            Assert.Equal("2020/02/03 09:00", Cell(form, 0, START));

            // another order typed into the cell, which is left; an emptied cell shows no error
            Assert.Empty(Edit(form, 0, ORDER, "N92B(JobB)"));
            Assert.Equal(new[] { Confirm, Saved }, Click(form, "btnRegist", DialogResult.Yes));
            // The saved detail row 92101 now carries 業務id 92002.
            Assert.Equal(1, Count("SELECT count(*) FROM 工数詳細マスター WHERE 工数詳細id = 92101 AND 業務id = 92002"));
            Assert.Empty(Edit(form, 0, ORDER, ""));
        }

        [Fact]
        public void Delete_MarksAndUnmarksEntriesAndRegisterRemovesThem()
        {
            AddReport(92101, 92001, 1, null, "2020-02-03 09:00", "2020-02-03 10:00");
            AddReport(92102, 92001, 1, null, "2020-02-03 10:00", "2020-02-03 11:00");
            // A stored 工数マスター row and detail row 92102 for the second report, so 登録 must remove
            // the detail row too.
            Sql("INSERT INTO 工数マスター (工数id, 社員id, 日付) VALUES (92101, @p0, '2020-02-03')", Staff);
            Sql("INSERT INTO 工数詳細マスター (工数詳細id, 工数id, no3, no4) VALUES (92102, 92101, 92001, 1)");
            var form = Open();
            Pickup(form, "2020-02-03", "2020-02-03");
            DataGridView grid = Grid(form);

            // The Delete key marks the row instead of removing it: it stays, turns gray and its id
            // goes into DeleteBuffer.
            Key(form, Keys.Delete, 1);
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(Color.Gray, grid.Rows[1].DefaultCellStyle.BackColor);
            Assert.Equal(new[] { 92102 }, Control(form).DeleteBuffer);
            // A second press unmarks it: status 0 and an empty buffer.
            Key(form, Keys.Delete, 1);
            Assert.Equal(0, Cell(form, 1, STATUS));
            Assert.Empty(Control(form).DeleteBuffer);

            // The menu marks the row again; 登録 then removes it from both tables and from the grid.
            Menu(form, "削除", 1);
            Assert.Equal(new[] { Confirm, Saved }, Click(form, "btnRegist", DialogResult.Yes));
            Assert.Equal(0, Count("SELECT count(*) FROM 日報データテーブル WHERE 工数id = 92102"));
            Assert.Equal(0, Count("SELECT count(*) FROM 工数詳細マスター WHERE 工数詳細id = 92102"));
            Assert.Equal(new object[] { "92101" }, Ids(form));
        }

        [Fact]
        public void CopyPaste_AddsCopiesThatAreSavedAsNewEntries()
        {
            AddReport(92101, 92001, 2, "N92A", "2020-02-03 09:00", "2020-02-03 10:00");
            var form = Open();
            Pickup(form, "2020-02-03", "2020-02-03");
            DataGridView grid = Grid(form);

            Menu(form, "コピー", 0);
            // Paste adds a copy without its 工数ID.
            Menu(form, "ペースト", 0);
            // the keyboard's Ctrl+V pastes what the menu copied, without its 工数ID too
            typeof(DataGridView).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new KeyEventArgs(Keys.Control | Keys.V) });
            Assert.Equal(new object[] { "92101", null, null }, Ids(form));
            Assert.Equal("N92A(JobA)", Cell(form, 2, ORDER));

            // New times set directly, so the two copies overlap neither the original 09:00-10:00
            // nor each other.
            grid.Rows[1].Cells[START].Value = "2020/02/03 10:00";
            grid.Rows[1].Cells[END].Value = "2020/02/03 11:00";
            grid.Rows[2].Cells[START].Value = "2020/02/03 11:00";
            grid.Rows[2].Cells[END].Value = "2020/02/03 12:00";
            Assert.Equal(new[] { Confirm, Saved }, Click(form, "btnRegist", DialogResult.Yes));
            // Both copies are saved as new rows and the original keeps its 09:00 start.
            Assert.Equal(3, Count("SELECT count(*) FROM 日報データテーブル WHERE 社員id = @p0 AND 作業指示書no = 'N92A'", Staff));
            Assert.Equal(1, Count("SELECT count(*) FROM 日報データテーブル WHERE 工数id = 92101 AND 開始時刻 = '2020-02-03 09:00'"));
        }

        [Fact]
        public void Split_ReplacesAnEntryByItsPieces()
        {
            AddReport(92101, 92001, 2, "N92A", "2020-02-03 09:00", "2020-02-03 12:00");
            AddReport(92102, 92001, 1, null, "2020-02-03 12:00", "2020-02-03 13:00");
            var form = Open();
            Pickup(form, "2020-02-03", "2020-02-03");
            // the menu splits the row whose header was clicked, not the row of the current cell
            Grid(form).CurrentCell = Grid(form)[0, 1];

            // The dialog is handled as it opens; the handler below fills its pieces and confirms.
            var texts = WithDialog<SpritForm>(() => Menu(form, "分割", 0), dialog =>
            {
                DataGridView pieces = Field<DataGridView>(dialog, "gridSprit");
                // The first piece of another entry would not carry N92A; the dialog is closed
                // unchanged so the asserts below fail.
                if (!Equals(pieces.Rows[0].Cells[0].Value, "N92A(JobA)")) { dialog.Close(); return; } // another entry
                // The first piece now ends at 10:30, and the added piece ends at the entry's own
                // end, 12:00.
                pieces.Rows[0].Cells[1].Value = "2020/02/03 10:30";
                pieces.Rows.Add("N92B(JobB)", "2020/02/03 12:00");
                Field<Button>(dialog, "btnOK").PerformClick();
            });
            Assert.Empty(texts);
            // The original row is marked deleted (status 1) and kept in the grid.
            Assert.Equal(1, Cell(form, 0, STATUS));
            // The pieces are inserted right after the original and ahead of 92102, without ids.
            Assert.Equal(new object[] { "92101", null, null, "92102" }, Ids(form));
            Assert.Equal(new object[] { "N92A(JobA)", "2020/02/03 09:00", "2020/02/03 10:30" },
                new[] { Cell(form, 1, ORDER), Cell(form, 1, START), Cell(form, 1, END) });
            // The second piece starts where the first ends, 10:30.
            Assert.Equal(new object[] { "N92B(JobB)", "2020/02/03 10:30", "2020/02/03 12:00" },
                new[] { Cell(form, 2, ORDER), Cell(form, 2, START), Cell(form, 2, END) });

            Assert.Equal(new[] { Confirm, Saved }, Click(form, "btnRegist", DialogResult.Yes));
            // 登録 removes the original report and saves the pieces as new reports.
            Assert.Equal(0, Count("SELECT count(*) FROM 日報データテーブル WHERE 工数id = 92101"));
            Assert.Equal(1, Count("SELECT count(*) FROM 日報データテーブル WHERE 社員id = @p0 AND 作業指示書no = 'N92A' AND 終了時刻 = '2020-02-03 10:30'", Staff));
            Assert.Equal(1, Count("SELECT count(*) FROM 日報データテーブル WHERE 社員id = @p0 AND 作業指示書no = 'N92B' AND 開始時刻 = '2020-02-03 10:30'", Staff));
        }

        [Fact]
        public void Split_RefusesPiecesThatDoNotCoverTheEntry()
        {
            AddReport(92101, 92001, 2, "N92A", "2020-02-03 09:00", "2020-02-03 12:00");
            var form = Open();
            Pickup(form, "2020-02-03", "2020-02-03");
            var texts = WithDialog<SpritForm>(() => Menu(form, "分割", 0), dialog =>
            {
                // The only piece ends at 11:00, short of the entry's 12:00 end, so OK is refused
                // and Cancel closes the dialog.
                Field<DataGridView>(dialog, "gridSprit").Rows[0].Cells[1].Value = "2020/02/03 11:00";
                Field<Button>(dialog, "btnOK").PerformClick();
                Field<Button>(dialog, "btnCancel").PerformClick();
            });
            Assert.StartsWith("最後の終了時刻は分割元の終了時刻 2020/02/03 12:00", texts.Single());
            // The entry is left unmarked and no pieces were added.
            Assert.Equal(0, Cell(form, 0, STATUS));
            Assert.Equal(1, Grid(form).Rows.Count);
        }

        [Fact]
        public void Split_LeavesEmptyAShortWorkOrderThatIsNotInTheList()
        {
            // a finished 業務 is not in the work order list: the entry shows "F92(J)"
            Sql("INSERT INTO 業務マスター (業務id, 指示書no, 集計用指示書no, jobname, 作業終了日, 納入終了日)" +
                " VALUES (92005, 'F92-1', 'F92', 'J', '2020-01-01', '2020-01-01')");
            // The stored order number is the 集計用指示書no of that finished 業務.
            AddReport(92101, 92001, 2, "F92", "2020-02-03 09:00", "2020-02-03 12:00");
            var form = Open();
            Pickup(form, "2020-02-03", "2020-02-03");
            var texts = WithDialog<SpritForm>(() => Menu(form, "分割", 0), dialog =>
            {
                DataGridView pieces = Field<DataGridView>(dialog, "gridSprit");
                pieces.Rows[0].Cells[1].Value = "2020/02/03 10:30";
                pieces.Rows.Add("N92A(JobA)", "2020/02/03 12:00");
                Field<Button>(dialog, "btnOK").PerformClick();
            });
            Assert.Empty(texts);
            Assert.Equal(1, Cell(form, 0, STATUS));
            Assert.Equal(new object[] { "92101", null, null }, Ids(form));
            // The first piece's order stays empty because F92(J) is not in the list, while the
            // second keeps its chosen order.
            Assert.Equal(new object[] { null, "N92A(JobA)" }, new[] { Cell(form, 1, ORDER), Cell(form, 2, ORDER) });
        }

        [Fact]
        public void Register_SavesEntriesSplittingThemAtMidnightAndBookingThemToTheBusinessDay()
        {
            var form = Open();
            // 22:00 to 02:30 crosses midnight; the next entry, 02:30-04:00, lies before the 05:00
            // day change.
            Insert(form, 92001, 1, null, null, "2020-03-02 22:00", "2020-03-03 02:30");
            Insert(form, 92001, 1, null, null, "2020-03-03 02:30", "2020-03-03 04:00");
            Assert.Equal(new[] { Confirm, Saved }, Click(form, "btnRegist", DialogResult.Yes));

            int id = Convert.ToInt32(Scalar("SELECT 工数id FROM 日報データテーブル WHERE 社員id = @p0 AND 開始時刻 = '2020-03-02 22:00'", Staff));
            Assert.Equal(Staff, Convert.ToInt32(Scalar("SELECT 最終更新者 FROM 日報データテーブル WHERE 工数id = @p0", id)));
            // The grid shows the saved ids afterwards: id, then id + 2, because the piece after
            // midnight took id + 1.
            Assert.Equal(new object[] { id.ToString(), (id + 2).ToString() }, Ids(form));
            // both entries belong to the business day of the 2nd: one 工数マスター row
            Assert.Equal(1, Count("SELECT count(*) FROM 工数マスター WHERE 社員id = @p0 AND 日付 = '2020-03-02'", Staff));
            Assert.Equal(1, Count("SELECT count(*) FROM 工数マスター WHERE 社員id = @p0", Staff));
            var details = new List<string>();
            using (var db = CommonClassLib.Globals.Accessor.Db.PostgreSQL.Open())
            {
                foreach (DataRow row in db.Fill("SELECT d.工数詳細id, d.開始時間, d.終了時間, d.稼動_時, d.稼動_分, d.plus調整時間, d.区分３, d.区分４" +
                    " FROM 工数詳細マスター d JOIN 工数マスター m ON m.工数id = d.工数id WHERE m.社員id = @p0 ORDER BY d.工数詳細id", Staff).Rows)
                {
                    // Per detail row: its offset from id, start, end, worked hours:minutes, plus
                    // adjustment and 区分３/区分４.
                    details.Add(string.Format("{0} {1:MM-dd HH:mm:ss} {2:MM-dd HH:mm:ss} {3}:{4} {5:HH:mm} {6}/{7}", Convert.ToInt32(row[0]) - id,
                        row[1], row[2], row[3], row[4], row[5], row[6], row[7]));
                }
            }
            // The first piece runs 22:00-23:59:59, worked 1:59 plus a 00:01 adjustment, which
            // makes two hours; the part after midnight and the next entry are stored on the
            // business day 03-02, not 03-03.
            Assert.Equal(new[]
            {
                "0 03-02 22:00:00 03-02 23:59:59 1:59 00:01 設計/雑務",
                "1 03-02 00:00:00 03-02 02:30:00 2:30 00:00 設計/雑務",
                "2 03-02 02:30:00 03-02 04:00:00 1:30 00:00 設計/雑務",
            }, details);
        }

        [Fact]
        public void Register_KeepsASavedEntryBeforeTheDayChangeOnItsBusinessDay()
        {
            var form = Open();
            // Work 3 with rank 92001 at 02:30-04:00 on the 3rd, which belongs to the business day
            // of the 2nd.
            Insert(form, 92001, 3, null, "92001", "2020-03-03 02:30", "2020-03-03 04:00");
            Pick(Grid(form), 0, DETAIL, 1);
            Click(form, "btnRegist", DialogResult.Yes);
            // Saved with 業務id 92003 and 区分５ 商談.
            Assert.Equal(1, Count("SELECT count(*) FROM 工数詳細マスター WHERE 業務id = 92003 AND 区分５ = '商談'"));
            // saved again, now as a stored entry that has lost its rank, its 業務 and its 作業詳細
            Pick(Grid(form), 0, WORK, 1);
            Grid(form).Rows[0].Cells[END].Value = "2020/03/03 03:30";
            Assert.Equal(new[] { Confirm, Saved }, Click(form, "btnRegist", DialogResult.Yes));
            // Still one 工数マスター row: the stored entry is saved again onto the same business day.
            Assert.Equal(1, Count("SELECT count(*) FROM 工数マスター WHERE 社員id = @p0", Staff));
            Assert.Equal(1, Count("SELECT count(*) FROM 工数詳細マスター d JOIN 工数マスター m ON m.工数id = d.工数id" +
                " WHERE m.社員id = @p0 AND m.日付 = '2020-03-02' AND d.終了時間 = '2020-03-02 03:30' AND d.業務id IS NULL AND d.区分５ IS NULL", Staff));
        }

        [Fact]
        public void Register_RefusesMissingTimesAndShareOrdersButNotInDeletedRows()
        {
            // A report with no end time.
            AddReport(92101, 92001, 1, null, "2020-02-03 09:00", null);
            AddReport(92102, 92001, 2, "share", "2020-02-03 10:00", "2020-02-03 11:00");
            var form = Open();
            Pickup(form, "2020-02-03", "2020-02-03");
            DataGridView grid = Grid(form);

            Assert.StartsWith("終了時刻が入力されていません", Click(form, "btnRegist", DialogResult.Yes)[1]);
            // The row in error is painted red.
            Assert.Equal(Color.Red, grid.Rows[0].DefaultCellStyle.BackColor);
            grid.Rows[0].Cells[END].Value = "2020/02/03 10:00";
            // An order of share is refused at 登録, and that row turns red.
            Assert.StartsWith("日報データ内にshare若しくはmissのデータが含まれている為", Click(form, "btnRegist", DialogResult.Yes)[1]);
            Assert.Equal(Color.Red, grid.Rows[1].DefaultCellStyle.BackColor);

            // Once row 1 is marked deleted its share order is no longer checked.
            Menu(form, "削除", 1);
            Assert.Equal(new[] { Confirm, Saved }, Click(form, "btnRegist", DialogResult.Yes));
            Assert.Equal(new object[] { "92101" }, Ids(form));
        }

        [Fact]
        public void Register_RefusesGapsLongStretchesAndOverlapsWithTheDatabase()
        {
            var form = Open();
            Insert(form, 92001, 1, null, null, "2020-03-02 09:00", "2020-03-02 10:00");
            // Leaves a gap from 10:00 to 11:00.
            Insert(form, 92001, 1, null, null, "2020-03-02 11:00", "2020-03-02 12:00");
            var texts = Click(form, "btnRegist", DialogResult.Yes);
            Assert.StartsWith("以下のデータを確認してください", texts[1]);
            TextBox err = Find<TextBox>(form, "txt_Err");
            Assert.True(err.Visible);
            // The error box lists each gap on a numbered line.
            Assert.Equal("(1)開始時刻【2020/03/02 10:00】～終了時刻【2020/03/02 11:00】のデータが存在していません。", err.Text);

            // three back-to-back entries of 23 hours: 69 hours without a break
            Click(form, "btnClear", DialogResult.Yes);
            // Each entry is 23 hours, under the 24-hour insert limit, and each starts where the
            // previous one ends.
            Insert(form, 92001, 1, null, null, "2020-03-02 05:00", "2020-03-03 04:00");
            Insert(form, 92001, 1, null, null, "2020-03-03 04:00", "2020-03-04 03:00");
            Insert(form, 92001, 1, null, null, "2020-03-04 03:00", "2020-03-05 02:00");
            Assert.StartsWith("既に登録されている作業時間が含まれています", Click(form, "btnRegist", DialogResult.Yes)[1]);
            // The third row, where the unbroken stretch passes the limit, turns red.
            Assert.Equal(Color.Red, Grid(form).Rows[2].DefaultCellStyle.BackColor);

            // an entry moved onto a stored report outside the grid
            Click(form, "btnClear", DialogResult.Yes);
            AddReport(92101, 92001, 1, null, "2020-03-10 09:00", "2020-03-10 10:00");
            // Accepted, because starting at 10:00 only touches the stored 09:00-10:00 report.
            Insert(form, 92001, 1, null, null, "2020-03-10 10:00", "2020-03-10 11:00");
            // The start is moved directly, without the insert check; the database check at 登録
            // still refuses it.
            Grid(form).Rows[0].Cells[START].Value = "2020/03/10 09:30";
            Assert.StartsWith("データベースに時間の重複", Click(form, "btnRegist", DialogResult.Yes)[1]);
            // Only the stored report exists, so nothing was saved.
            Assert.Equal(1, Reports());
        }

        [Fact]
        public void Clear_EmptiesTheGridWithoutTouchingTheDatabase()
        {
            AddReport(92101, 92001, 1, null, "2020-02-03 09:00", "2020-02-03 10:00");
            var form = Open();
            Pickup(form, "2020-02-03", "2020-02-03");
            // Marked first so the test can check that Clear also empties DeleteBuffer.
            Menu(form, "削除", 0);

            Assert.Equal(new[] { "日報データをクリアしますか？" }, Click(form, "btnClear", DialogResult.Yes));
            Assert.Equal(0, Grid(form).Rows.Count);
            Assert.False(Find<Button>(form, "btnRegist").Enabled);
            Assert.Empty(Control(form).DeleteBuffer);
            // The stored report is untouched.
            Assert.Equal(1, Reports());
        }

        [Fact]
        public void Close_AsksFirst()
        {
            var form = Open();
            // No keeps the window open.
            Assert.Equal(new[] { "日報登録閲覧画面を終了しますか？" }, Click(form, "btnExit", DialogResult.No));
            Assert.True(form.Visible);
        }
    }
}
