/*
 * Tests the weekly daily-report export screen end to end. Each test gets fresh seed rows in the
 * staff, colour, process and report tables (ids in the 91xxx and 910xxx ranges) and a fresh
 * temporary folder holding the Excel template. It then opens the real form, drives its controls,
 * answers its message boxes and reads the workbook written into that folder's temp directory. The
 * constructor and Dispose bracket every test: test rows are deleted before seeding and again
 * afterwards, and the current directory is switched to the work folder and then restored. Sheets
 * are checked through cell text and through whether a cell has a solid fill, which is how coloured
 * time slots and legend entries show.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonControlsLib.Controls;
using DailyReportOutput;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Tests.Support;
using Xunit;

namespace Tests.P001
{
    /// <summary>
    /// DailyReportOutput (001): the window, the weekly output for one staff member and for all,
    /// cancelling and closing, driven through the form as the program opens it.
    /// </summary>
    public class DailyReportOutputTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test, so files written by one test are never seen by another.
        /// </summary>
        private readonly string workDir;
        /// <summary>
        /// The current directory before the switch, restored in Dispose.
        /// </summary>
        private readonly string oldDir;

        public DailyReportOutputTests()
        {
            TestEnvironment.Start();
            // Clears test rows first, so seeding starts from none even if an earlier run ended
            // before its Dispose.
            Cleanup();
            // 退社次郎 has a 退社日; the Start test uses him to check that staff who have left are kept
            // out of the list.
            TestEnvironment.Sql("INSERT INTO 社員マスター (社員id, 氏名, 権限コード, 退社日) VALUES (91001, '日報太郎', '0', NULL), (91002, '日報花子', '0', NULL), (91003, '退社次郎', '0', '2020-01-01')");
            // Both colours have 区分 '0', the kind the no-colour test counts when it checks that no
            // process has a usable colour.
            TestEnvironment.Sql("INSERT INTO 色マスター (色id, 区分, 色名) VALUES ('91001', '0', 'Red'), ('91002', '0', 'Blue')");
            TestEnvironment.Sql("INSERT INTO 工程マスター (工程id, 工程名, 色id) VALUES (91001, '旋盤', '91001'), (91002, '検査', '91002')");
            // Tue 2024-06-11 09:30-10:00 (rows 50-64 of column C), Wed 13:00-15:00 and a report
            // that ends at 08:00, which is clamped to nothing.
            AddReport(910001, 91001, 91001, "2024-06-11 09:30", "2024-06-11 10:00");
            AddReport(910002, 91001, 91002, "2024-06-12 13:00", "2024-06-12 15:00");
            AddReport(910003, 91001, 91001, "2024-06-13 07:00", "2024-06-13 08:00");
            // The only report of the second staff member: Friday 08:00-08:30, checked at F5 of
            // that staff member's sheet in the all-staff output.
            AddReport(910004, 91002, 91002, "2024-06-14 08:00", "2024-06-14 08:30");

            oldDir = Directory.GetCurrentDirectory();
            workDir = Path.Combine(Path.GetTempPath(), "p001_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(workDir, "template"));
            Directory.CreateDirectory(Path.Combine(workDir, "temp"));
            // The template comes from the test output folder and goes into the work folder's
            // template directory.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "template", "日報出力テンプレート.xls"),
                Path.Combine(workDir, "template", "日報出力テンプレート.xls"));
            // From here on, relative template and temp paths resolve inside this test's own
            // folder, and ReadBook reads from there.
            Directory.SetCurrentDirectory(workDir);
        }

        public void Dispose()
        {
            // Undoes the constructor in reverse order: directory, test rows, then Start() again so
            // the environment is back in its no-argument state after a test that called
            // Start(91001).
            Directory.SetCurrentDirectory(oldDir);
            Cleanup();
            TestEnvironment.Start();
        }

        private static void Cleanup()
        {
            // Each delete covers exactly the id range the seeding uses, so rows outside these
            // ranges are left alone.
            TestEnvironment.Sql("DELETE FROM 日報データテーブル WHERE 工数id BETWEEN 910000 AND 919999");
            TestEnvironment.Sql("DELETE FROM 工程マスター WHERE 工程id BETWEEN 91000 AND 91999");
            TestEnvironment.Sql("DELETE FROM 色マスター WHERE 色id LIKE '91%'");
            TestEnvironment.Sql("DELETE FROM 社員マスター WHERE 社員id BETWEEN 91000 AND 91999");
        }

        private static void AddReport(int id, int staff, int process, string start, string end)
        {
            TestEnvironment.Sql("INSERT INTO 日報データテーブル (工数id, 社員id, 工程id, 開始時刻, 終了時刻) VALUES (@p0, @p1, @p2, @p3, @p4)",
                id, staff, process, DateTime.Parse(start), DateTime.Parse(end));
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Single throws when the name matches no control or several, so a renamed control
            // fails the test at once.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static DailyReportOutputForm OpenForm()
        {
            var form = new DailyReportOutputForm();
            form.Show();
            // Lets the messages queued by Show run, so load and shown handlers have filled the
            // controls before a test reads them.
            Application.DoEvents();
            return form;
        }

        private static void CloseForm(Form form)
        {
            // Closing asks for confirmation (see the Back test); Yes lets the window close.
            Dialogs.Answer(() => form.Close(), DialogResult.Yes);
        }

        /// <summary>
        /// Picks the staff member and date, presses 出力 and answers the confirmation.
        /// </summary>
        private static List<string> Output(DailyReportOutputForm form, int staffId, DateTime date, DialogResult answer)
        {
            // Items are selected by id as a string; Output_All passes int.MaxValue to pick the 全員
            // entry.
            Find<CustomComboBox>(form, "drpTargetUser").ItemSelect(staffId.ToString());
            Find<CustomDateTimePicker>(form, "dtpTargetDate").Value = date;
            // Returns the texts of the message boxes shown during the click, each answered with
            // answer; the first is the confirmation naming the staff member and the week.
            return Dialogs.Answer(() => Find<Button>(form, "btnOutput").PerformClick(), answer);
        }

        private static HSSFWorkbook ReadBook(string name)
        {
            // The stream is closed once NPOI has read the whole .xls workbook into memory.
            using (var stream = File.OpenRead(Path.Combine("temp", name)))
            {
                return new HSSFWorkbook(stream);
            }
        }

        private static string Text(ISheet sheet, string address)
        {
            var reference = new NPOI.SS.Util.CellReference(address);
            // A row or cell that was never created reads as "", so blank and missing cells compare
            // the same.
            ICell cell = sheet.GetRow(reference.Row)?.GetCell(reference.Col);
            return cell == null ? "" : cell.ToString();
        }

        private static bool Filled(ISheet sheet, string address)
        {
            var reference = new NPOI.SS.Util.CellReference(address);
            ICell cell = sheet.GetRow(reference.Row)?.GetCell(reference.Col);
            // Only a solid foreground fill is tested; the colour itself is never compared.
            return cell != null && cell.CellStyle.FillPattern == FillPattern.SolidForeground;
        }

        [Fact]
        public void Start_ListsStaffWhoHaveNotLeftPlusAll_AndEnablesTheListOnlyForAuthority1()
        {
            var form = OpenForm();
            var list = Find<CustomComboBox>(form, "drpTargetUser");
            var names = list.Items.Cast<CustomComboBoxItemType>().Select(item => item.Name).ToList();
            Assert.Equal("日報出力画面 [Rev 1.0.0]", form.Text);
            Assert.Contains("日報太郎", names);
            Assert.DoesNotContain("退社次郎", names);
            // 全員 is the last entry, after the staff names.
            Assert.Equal("全員", names.Last());
            // In the no-argument environment the preselected entry has id 1 and the list can be
            // changed.
            Assert.Equal("1", list.SelectedItem.Id);
            Assert.True(list.Enabled);
            CloseForm(form);

            // Restarted as staff 91001, whose 権限コード is '0': that staff member is preselected and
            // the list is locked.
            TestEnvironment.Start(91001);
            form = OpenForm();
            list = Find<CustomComboBox>(form, "drpTargetUser");
            Assert.Equal("91001", list.SelectedItem.Id);
            Assert.False(list.Enabled);
            CloseForm(form);
        }

        [Fact]
        public void Output_OneStaffMember_WritesTheWeekSheetWithColouredTimesAndLegend()
        {
            var form = OpenForm();
            // 2024-06-12 is a Wednesday; the week written runs from Monday 06-10 to Sunday 06-16,
            // and the file name carries both dates and the staff name.
            var texts = Output(form, 91001, new DateTime(2024, 6, 12), DialogResult.OK);
            CloseForm(form);

            Assert.Equal("■  日報太郎の06月10日～06月16日の日報を出力します。", texts[0]);
            var book = ReadBook("【日報】20240610-20240616(日報太郎).xls");
            // One staff member gives one sheet, named after that staff member.
            Assert.Equal(1, book.NumberOfSheets);
            ISheet sheet = book.GetSheetAt(0);
            Assert.Equal("日報太郎", sheet.SheetName);
            Assert.Equal("日報太郎", Text(sheet, "B1"));
            Assert.NotEqual("", Text(sheet, "H2"));
            // Column B is Monday and H is Sunday, so C is Tuesday, D Wednesday and E Thursday.
            Assert.Equal("2024年6月10日", Text(sheet, "B3"));
            Assert.Equal("2024年6月16日", Text(sheet, "H3"));
            // 09:30-10:00 on Tuesday: rows 50 to 64, end row exclusive.
            Assert.False(Filled(sheet, "C49"));
            // The grid expected here uses two minutes per row from 08:00 at row 5: 09:30 is 90
            // minutes, 45 rows down, so row 50; 10:00 would be row 65, which is excluded.
            Assert.True(Filled(sheet, "C50"));
            Assert.True(Filled(sheet, "C64"));
            Assert.False(Filled(sheet, "C65"));
            // 13:00-15:00 on Wednesday: rows 155 to 214.
            Assert.True(Filled(sheet, "D155"));
            Assert.False(Filled(sheet, "D215"));
            // A report that ends at the 08:00 start of the grid colours nothing.
            Assert.False(Filled(sheet, "E4"));
            Assert.False(Filled(sheet, "E5"));
            // Legend: 旋盤 1.5 h (0.5 h plus the hour before 08:00), 検査 2 h.
            Assert.Equal("旋盤", Text(sheet, "B486"));
            Assert.True(Filled(sheet, "B486"));
            Assert.Equal("1.5 h", Text(sheet, "B487"));
            Assert.Equal("検査", Text(sheet, "C486"));
            Assert.Equal("2 h", Text(sheet, "C487"));
        }

        [Fact]
        public void Output_TwoProcessesShareAColour_ColoursTheReportsOfBoth()
        {
            // 検査 now uses 旋盤's colour 91001, so colour 91002 is no longer used by any process.
            TestEnvironment.Sql("UPDATE 工程マスター SET 色id = '91001' WHERE 工程id = 91002");
            var form = OpenForm();
            var texts = Output(form, 91001, new DateTime(2024, 6, 12), DialogResult.OK);
            CloseForm(form);

            // Only the confirmation appears; sharing a colour raises no message.
            Assert.Single(texts);
            ISheet sheet = ReadBook("【日報】20240610-20240616(日報太郎).xls").GetSheetAt(0);
            Assert.True(Filled(sheet, "C50"));
            Assert.True(Filled(sheet, "D155"));
            // The legend still keeps one entry per process, not one per colour.
            Assert.Equal("旋盤", Text(sheet, "B486"));
            Assert.Equal("検査", Text(sheet, "C486"));
            Assert.Equal("2 h", Text(sheet, "C487"));
        }

        [Fact]
        public void Output_All_WritesOneSheetPerStaffMember()
        {
            var form = OpenForm();
            // A Sunday date together with the 全員 entry.
            var texts = Output(form, int.MaxValue, new DateTime(2024, 6, 16), DialogResult.OK);
            CloseForm(form);

            // A Sunday belongs to the week that starts the Monday before.
            Assert.Equal("■  全員の06月10日～06月16日の日報を出力します。", texts[0]);
            var book = ReadBook("【日報】20240610-20240616(全員).xls");
            var sheets = Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetAt(i).SheetName).ToList();
            // One sheet for every row of 社員マスター, including staff with a 退社日 and any other staff in
            // the database, so the expected count is read from the table.
            Assert.Equal((long)TestEnvironment.Scalar("SELECT COUNT(*) FROM 社員マスター"), sheets.Count);
            Assert.Contains("日報太郎", sheets);
            Assert.Contains("日報花子", sheets);
            // F5 is Friday's first 2-minute row, 08:00.
            Assert.True(Filled(book.GetSheet("日報花子"), "F5"));
        }

        [Fact]
        public void Output_Cancelled_WritesNothingAfterTheConfirmation()
        {
            var form = OpenForm();
            // Cancel on the confirmation.
            Output(form, 91001, new DateTime(2024, 6, 10), DialogResult.Cancel);
            CloseForm(form);
            // temp is empty in each test's fresh folder, so any file there would come from this
            // output.
            Assert.Empty(Directory.GetFiles("temp"));
        }

        [Fact]
        public void Output_NoProcessUsesADailyReportColour_ShowsTheColourMessage()
        {
            TestEnvironment.Sql("UPDATE 工程マスター SET 色id = NULL WHERE 工程id BETWEEN 91000 AND 91999");
            // The message depends on no process anywhere in the table having a 区分 '0' colour; this
            // is checked so other data cannot hide it.
            var others = (long)TestEnvironment.Scalar("SELECT COUNT(*) FROM 工程マスター p JOIN 色マスター c ON c.色id = p.色id AND c.区分 = '0'");
            Assert.Equal(0, others);

            var form = OpenForm();
            var texts = Output(form, 91001, new DateTime(2024, 6, 12), DialogResult.OK);
            CloseForm(form);
            // The colour message follows the confirmation, so it is the last text.
            Assert.StartsWith("色マスターより色情報が存在しない為、処理を中断しました。", texts.Last());
        }

        [Fact]
        public void Cancel_DuringTheOutput_ClosesTheDialogAndShowsTheMessage()
        {
            // Builds the progress dialog directly: the 全員 label, one staff member and the week
            // range.
            var progress = new DailyReportOutputProgressForm("全員",
                new List<CommonClassLib.Types.Db.Tables.PostgreSQL.社員マスターTableDataSetType> { CommonProcessLib.Process.StaffInfo.GetData(91001).Get社員() },
                new CommonClassLib.Types.Range<DateTime> { Start = new DateTime(2024, 6, 10), End = new DateTime(2024, 6, 16) });
            // This private field becomes non-null once the output has started, which is what the
            // Shown handler below waits for.
            FieldInfo exporter = typeof(DailyReportOutputProgressForm).GetField("excelOutPut", BindingFlags.Instance | BindingFlags.NonPublic);
            bool clicked = false, openAfterClick = false;
            // Runs after the dialog's own Shown handler has started the worker. The worker waits on
            // this (UI) thread at its first progress step, so the click lands during the output.
            progress.Shown += (s, e) =>
            {
                DateTime until = DateTime.Now.AddSeconds(30);
                while (exporter.GetValue(progress) == null && DateTime.Now < until) Thread.Sleep(5);
                // The loop gives up after 30 seconds so the test cannot hang, and clicked records
                // whether the output had started by then.
                clicked = exporter.GetValue(progress) != null;
                Find<Button>(progress, "btnCancel").PerformClick();
                openAfterClick = progress.Visible && progress.DialogResult == DialogResult.None;
            };
            // Takes the quit that an earlier test's closed window posted (its Application.ExitThread),
            // which would otherwise end this dialog's loop at once.
            Application.DoEvents();
            // ShowDialog runs until the dialog is closed, and the message texts shown meanwhile
            // are collected.
            List<string> texts = Dialogs.Answer(() => progress.ShowDialog());
            Assert.True(clicked);
            // The worker closes the dialog once it has stopped; 中止 closing it first made the
            // worker's own close fail and end the program.
            Assert.True(openAfterClick);
            Assert.Equal(new[] { "日報出力を中断しました" }, texts);
            // By the end the worker has closed the dialog.
            Assert.False(progress.Visible);
        }

        [Fact]
        public void Back_AsksBeforeClosing_NoKeepsTheWindow()
        {
            var form = OpenForm();
            // No keeps the window open after the single question.
            var texts = Dialogs.Answer(() => Find<Button>(form, "btnBack").PerformClick(), DialogResult.No);
            Assert.Equal(new[] { "日報出力画面を終了しますか？" }, texts);
            Assert.True(form.Visible);
            Dialogs.Answer(() => Find<Button>(form, "btnBack").PerformClick(), DialogResult.Yes);
            // Yes closes and disposes the window.
            Assert.True(form.IsDisposed);
        }
    }
}
