/*
 * Builds the fixture shared by the 002 daily-report tests. The constructor clears every row in the
 * 92000–92999 ranges, saves the day-change time and sets it to 0500, seeds staff, processes,
 * works, details, a visit rank and directives, and then logs in as Staff. Dispose closes every
 * open form, deletes the same rows and writes the saved time back. Tests open the screen with
 * Open, drive it with Pickup, Insert, Click, Menu and Key, and read results with Cell, Grid and
 * Control. Each driver returns the texts of the message boxes it answered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonClassLib;
using CommonControlsLib.Controls;
using DailyReportRegister;
using DailyReportRegister.Control;
using Tests.Support;
using Xunit;

namespace Tests.P002
{
    /// <summary>
    /// The rows of 002's tests (ids 92xxx, staff 92001, business days changing at 05:00) and the
    /// daily-report screen opened as Program.cs opens it, with its controls found by name.
    /// </summary>
    public abstract class P002Base : IDisposable
    {
        /// <summary>
        /// Staff id that AddReport writes every report under and that Open logs in as; it lies
        /// inside the range Cleanup deletes.
        /// </summary>
        protected const int Staff = 92001;
        /// <summary>
        /// Whatever Scalar returned for the day-change time before the test replaced it; Dispose
        /// passes it back to SetChangeTime unchanged.
        /// </summary>
        private readonly object oldChangeTime;

        protected P002Base()
        {
            // Logs in without a staff id for the setup; the login as the seeded member comes at
            // the end, once that member's row exists.
            TestEnvironment.Start();
            // Removes rows left behind by a run that never reached Dispose, so the fixed ids
            // inserted below do not collide.
            Cleanup();
            oldChangeTime = Scalar("SELECT 日付変更時刻 FROM システム情報マスター LIMIT 1");
            SetChangeTime("0500");
            Sql("INSERT INTO 社員マスター (社員id, 氏名, 権限コード) VALUES (92001, '日報一郎', '0'), (92002, '日報二郎', '0')");
            Sql("INSERT INTO 工程マスター (工程id, 工程名, 送信区分) VALUES (92001, '設計', '0'), (92002, '製造', '0')");
            // 判定区分 0: detail only, 1: work order required, 2: visit rank required
            Sql("INSERT INTO 作業マスター (工程id, 作業id, 作業名, 判定区分, 送信区分) VALUES (92001, 1, '雑務', '0', '0')," +
                " (92001, 2, '図面', '1', '0'), (92001, 3, '訪問', '2', '0'), (92002, 1, '加工', '1', '0')");
            Sql("INSERT INTO 作業詳細マスター (工程id, 作業id, 作業詳細id, 作業詳細名, 送信区分) VALUES (92001, 1, 1, '清掃', '0'), (92001, 3, 1, '商談', '0')");
            Sql("INSERT INTO 訪問ランクマスター (訪問ランクid, 訪問ランク名) VALUES (92001, 'R92A')");
            // Directive rows for the work-order and visit-rank combos; 92003's 指示書no is the same
            // text as the rank name R92A.
            Sql("INSERT INTO 業務マスター (業務id, 指示書no, 集計用指示書no, jobname) VALUES (92001, 'N92A-1', 'N92A', 'JobA')," +
                " (92002, 'N92B-1', 'N92B', 'JobB'), (92003, 'R92A', 'R92A', 'rank'), (92004, 'share-92', 'share', 'S92')");
            // Only now does 92001 exist in 社員マスター, so only now can the environment log in as it.
            TestEnvironment.Start(Staff);
        }

        public void Dispose()
        {
            // ToList copies the list first, because disposing a form removes it from
            // Application.OpenForms and would change the collection while it is being enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            // Deletes rows only after the forms are gone, so no screen is left holding them.
            Cleanup();
            SetChangeTime(oldChangeTime);
            TestEnvironment.Start();
        }

        /// <summary>
        /// Deletes 工数詳細 rows through a subquery on 工数マスター, so that statement must run before 工数マスター
        /// is emptied; the masters go last.
        /// </summary>
        private static void Cleanup()
        {
            Sql("DELETE FROM 工数詳細マスター WHERE 工数id IN (SELECT 工数id FROM 工数マスター WHERE 社員id BETWEEN 92000 AND 92999)");
            Sql("DELETE FROM 工数マスター WHERE 社員id BETWEEN 92000 AND 92999");
            Sql("DELETE FROM 日報データテーブル WHERE 社員id BETWEEN 92000 AND 92999");
            Sql("DELETE FROM 業務マスター WHERE 業務id BETWEEN 92000 AND 92999");
            Sql("DELETE FROM 訪問ランクマスター WHERE 訪問ランクid BETWEEN 92000 AND 92999");
            Sql("DELETE FROM 作業詳細マスター WHERE 工程id BETWEEN 92000 AND 92999");
            Sql("DELETE FROM 作業マスター WHERE 工程id BETWEEN 92000 AND 92999");
            Sql("DELETE FROM 工程マスター WHERE 工程id BETWEEN 92000 AND 92999");
            Sql("DELETE FROM 社員マスター WHERE 社員id BETWEEN 92000 AND 92999");
        }

        /// <summary>
        /// SQL on a connection of its own, keeping the logged-in staff member (TestEnvironment.Sql logs in as 1).
        /// </summary>
        protected static void Sql(string sql, params object[] values)
        {
            // Every call opens and disposes a connection of its own, so statements in one test
            // never share a transaction.
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                db.Execute(sql, values);
            }
        }

        protected static object Scalar(string sql, params object[] values)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Scalar(sql, values);
            }
        }

        /// <summary>
        /// Replaces the whole table with a single row. The parameter is an object so that the value
        /// saved by the constructor, whatever its type, can be written back as it was read.
        /// </summary>
        protected static void SetChangeTime(object hhmm)
        {
            Sql("DELETE FROM システム情報マスター");
            Sql("INSERT INTO システム情報マスター (日付変更時刻) VALUES (@p0)", hhmm);
        }

        /// <summary>
        /// end null stores a NULL 終了時刻, i.e. a report that has not finished. start and end go
        /// through DateTime.Parse with the current culture, e.g. "2024/05/01 09:00".
        /// </summary>
        protected static void AddReport(int id, int process, int work, string no, string start, string end)
        {
            Sql("INSERT INTO 日報データテーブル (工数id, 社員id, 工程id, 作業id, 作業指示書no, 開始時刻, 終了時刻)" +
                " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", id, Staff, process, work, no,
                DateTime.Parse(start), end == null ? (object)null : DateTime.Parse(end));
        }

        protected static long Count(string sql, params object[] values)
        {
            // Convert.ToInt64 accepts whichever boxed integer type the database returns for a
            // COUNT.
            return Convert.ToInt64(Scalar(sql, values));
        }

        protected static DailyReportRegistForm Open()
        {
            // Logs in as Staff again, because a test may have switched the login since the
            // constructor.
            TestEnvironment.Start(Staff);
            var form = new DailyReportRegistForm();
            form.Show();
            // DoEvents pumps the messages queued by Show, so the form's load-time handlers have
            // run before the test touches any control.
            Application.DoEvents();
            return form;
        }

        protected static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too. Single throws when the name is missing or appears
            // twice, so a renamed control fails the test at this lookup.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Reads a field by name, including private ones, starting at the runtime type and climbing
        /// through its base types until the field is found. If no type declares it, field stays
        /// null and GetValue throws.
        /// </summary>
        protected static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            FieldInfo field = null;
            for (; field == null && type != null; type = type.BaseType)
            {
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            }
            return (T)field.GetValue(owner);
        }

        protected static DataGridView Grid(Form form)
        {
            return Find<DataGridView>(form, "gridDatas");
        }

        protected static DailyReportDataGridViewControl Control(Form form)
        {
            return Field<DailyReportDataGridViewControl>(form, "dgvControl");
        }

        protected static List<string> Click(Form form, string button, params DialogResult[] answers)
        {
            // Dialogs.Answer runs the click, answers the boxes with the given results and returns
            // their texts.
            return Dialogs.Answer(() => Find<Button>(form, button).PerformClick(), answers);
        }

        /// <summary>
        /// Right-clicks the row's header as the grid receives the mouse, and clicks one item of the
        /// menu that opens there (コピー, ペースト, 削除, 分割).
        /// </summary>
        protected static List<string> Menu(Form form, string item, int row)
        {
            ContextMenuStrip menu = Field<ContextMenuStrip>(form, "dgvRowsHeaderMenu");
            GridInput.ClickRowHeader(Grid(form), row, MouseButtons.Right);
            // Asserts that the right-click opened the header menu before an item is looked up in
            // it.
            Assert.True(menu.Visible);
            ToolStripItem menuItem = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == item);
            // The menu is closed after the item runs, so it is not left open for the next Menu or
            // Key call.
            return Dialogs.Answer(() => { menuItem.PerformClick(); menu.Close(); });
        }

        /// <summary>
        /// Selects the row by a click on its header and presses the key, as the grid receives them.
        /// </summary>
        protected static List<string> Key(Form form, Keys key, int row)
        {
            GridInput.ClickRowHeader(Grid(form), row, MouseButtons.Left);
            // The grid is looked up again for the key press, after the header click has run its
            // handlers.
            return Dialogs.Answer(() => GridInput.Press(Grid(form), key));
        }

        /// <summary>
        /// Looks up the staff member's reports between the two days (照会, answered Yes).
        /// </summary>
        protected static List<string> Pickup(Form form, string from, string to)
        {
            Find<CustomDateTimePicker>(form, "dtpStartDateForPickup").Value = DateTime.Parse(from);
            Find<CustomDateTimePicker>(form, "dtpEndDateForPickup").Value = DateTime.Parse(to);
            // The lookup asks for confirmation, which is answered Yes.
            return Click(form, "btnPickupDatas", DialogResult.Yes);
        }

        /// <summary>
        /// Fills the 新規追加 block (ids as the combo boxes hold them) and clicks 挿入.
        /// </summary>
        protected static List<string> Insert(Form form, int process, int work, string no, string rank, string start, string end)
        {
            // The combo boxes select by id text, so process 92001 selects the item "92001".
            Find<CustomComboBox>(form, "drpProduction").ItemSelect(process.ToString());
            Find<CustomComboBox>(form, "drpWork").ItemSelect(work.ToString());
            // The work-order number is typed rather than picked, so a number missing from the list
            // can also be tried; null leaves the box as it is.
            if (no != null) Find<CustomComboBox>(form, "drpWorkIndicationNo").Text = no;
            if (rank != null) Find<CustomComboBox>(form, "drpVisitRank").ItemSelect(rank);
            // Each time is split into the date picker and the HHmm mask, e.g. "2024/05/01 09:30"
            // gives the date 2024-05-01 and the text "0930".
            DateTime s = DateTime.Parse(start), e = DateTime.Parse(end);
            Find<CustomDateTimePicker>(form, "dtpStartDateForNewData").Value = s.Date;
            Find<CustomMaskedTextBox>(form, "mskStartTimeForNewData").Text = s.ToString("HHmm");
            Find<CustomDateTimePicker>(form, "dtpEndDateForNewData").Value = e.Date;
            Find<CustomMaskedTextBox>(form, "mskEndTimeForNewData").Text = e.ToString("HHmm");
            return Click(form, "btnInsertNewData");
        }

        /// <summary>
        /// Runs the action, which answers its own message boxes and returns their texts (as Menu
        /// does); while it runs, the first dialog of type T that opens is handed to fill.
        /// </summary>
        protected static List<string> WithDialog<T>(Func<List<string>> action, Action<T> fill) where T : Form
        {
            // Ensures fill is called only once, even though Tick keeps firing while the dialog
            // stays open.
            bool filled = false;
            // A Windows Forms timer, so Tick runs on the UI thread whenever a message loop pumps,
            // including the modal loops of dialogs opened inside action.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null && !filled)
                {
                    filled = true;
                    fill(dialog);
                }
            };
            timer.Start();
            try
            {
                return action();
            }
            finally
            {
                // Disposing stops the timer even when action throws, so no later tick can fill a
                // dialog that belongs to another test.
                timer.Dispose();
            }
        }

        protected static object Cell(Form form, int row, int col)
        {
            // Returns the raw cell value, not its formatted text.
            return Grid(form).Rows[row].Cells[col].Value;
        }
    }
}
