/*
 * Tests the 進行中一覧, 集計日一覧 and 受注数・原価集計用登録 screens and several ProcessDirective helpers against the
 * database. The constructor seeds two customers with one contact each and copies every 集計日マスター
 * row. Dispose deletes the 93000–93099 rows and rewrites the saved periods, because some tests
 * replace that table. Directive inserts a 業務マスター row with extra columns given by name, and Column
 * reads a value back. Each screen test opens a form through Screen, edits grid cells and checks
 * what 登録 wrote. The remaining tests call checkDateTime, IsProgramCheck, GetDataCells and
 * PathCheck directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonClassLib;
using ProcessDirective;
using ProcessDirective.Check;
using ProcessDirective.Data;
using Tests.Support;
using Xunit;

namespace Tests.P003
{
    /// <summary>
    /// 進行中一覧, 集計日一覧 and 受注数・原価集計用登録 against the database with rows 93000-93099.
    /// </summary>
    public class ListScreensTests : IDisposable
    {
        /// <summary>
        /// One ItemArray per saved period, holding the start and end dates in the order they were
        /// read.
        /// </summary>
        private readonly List<object[]> savedPeriod = new List<object[]>();

        public ListScreensTests()
        {
            TestEnvironment.Start();
            Cleanup();
            // Two customers whose first contact both have 担当者id 1.
            TestEnvironment.Sql("INSERT INTO 顧客マスター (顧客id, 会社名, 取引区分) VALUES (93001, 'P003得意先A', 1), (93002, 'P003得意先B', 1)");
            TestEnvironment.Sql("INSERT INTO 顧客担当者マスター (顧客id, 担当者id, 氏名) VALUES (93001, 1, 'P003担当A'), (93002, 1, 'P003担当B')");
            // The rows are read before any test can change the table; an empty table simply leaves
            // the list empty.
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                foreach (DataRow row in db.Fill("SELECT 集計開始日, 集計終了日 FROM 集計日マスター").Rows)
                {
                    savedPeriod.Add(row.ItemArray);
                }
            }
        }

        public void Dispose()
        {
            Cleanup();
            TestEnvironment.Sql("DELETE FROM 集計日マスター");
            foreach (object[] period in savedPeriod)
            {
                // The two-element array becomes the params values, so it binds to @p0 and @p1.
                TestEnvironment.Sql("INSERT INTO 集計日マスター (集計開始日, 集計終了日) VALUES (@p0, @p1)", period);
            }
        }

        private static void Cleanup()
        {
            // Directives go first, then contacts, then the customers they point at.
            TestEnvironment.Sql("DELETE FROM 業務マスター WHERE 業務id BETWEEN 93000 AND 93099");
            TestEnvironment.Sql("DELETE FROM 顧客担当者マスター WHERE 顧客id BETWEEN 93000 AND 93099");
            TestEnvironment.Sql("DELETE FROM 顧客マスター WHERE 顧客id BETWEEN 93000 AND 93099");
        }

        private static void Directive(int id, int? client, string columns = "", params object[] values)
        {
            var all = new List<object> { id, id.ToString(), client };
            all.AddRange(values);
            string names = "", places = "";
            for (int i = 0; i < values.Length; i++)
            {
                // Placeholders start at @p3 because @p0 to @p2 are taken by id, its text and
                // client.
                places += ", @p" + (i + 3);
            }
            if (columns != "") names = ", " + columns;
            TestEnvironment.Sql("INSERT INTO 業務マスター (業務id, 指示書no, 顧客id, 担当者id, jobname" + names
                + ") VALUES (@p0, @p1, @p2, 1, 'P003JOB'" + places + ")", all.ToArray());
        }

        private static object Column(string column, int id)
        {
            // The column name is pasted into the SQL text, so only literal column names are
            // passed.
            return TestEnvironment.Scalar("SELECT " + column + " FROM 業務マスター WHERE 業務id = @p0", id);
        }

        [Fact]
        public void Progress_ListsUnfinishedDirectivesAndRegistersBothEndDates()
        {
            // 93001 lacks 納入終了日 and 93002 lacks 作業終了日, so both are listed; 93003 has both dates
            // and must not be.
            Directive(93001, 93001, "最終納入日, 作業終了日", new DateTime(2024, 5, 1, 10, 30, 0), new DateTime(2024, 4, 2));
            Directive(93002, 93002, "納入終了日", new DateTime(2024, 4, 1));
            Directive(93003, 93001, "作業終了日, 納入終了日", new DateTime(2024, 4, 1), new DateTime(2024, 4, 2));

            ProgressForm form = Screen.Open<ProgressForm>();
            try
            {
                DataGridView grid = Screen.Find<DataGridView>(form, "dgvProgress");
                DataGridViewRow a = Screen.Row(grid, "93001");
                DataGridViewRow b = Screen.Row(grid, "93002");
                Assert.Null(Screen.Row(grid, "93003"));
                // Cells hold text: 最終納入日 at 10:30 shows only as 2024/05/01, and the contact name
                // comes through the shared 担当者id 1 of each row's own customer.
                Assert.Equal(new object[] { "P003得意先A", "2024/05/01", "2024/04/02", "P003担当A" },
                             new[] { a.Cells[1].Value, a.Cells[3].Value, a.Cells[6].Value, a.Cells[18].Value });
                Assert.Equal(new object[] { "P003得意先B", "2024/04/01", "P003担当B" },
                             new[] { b.Cells[1].Value, b.Cells[7].Value, b.Cells[18].Value });

                // A bad date is refused and keeps the cell.
                grid.CurrentCell = a.Cells[6];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "2024/13/05";
                // Moving the current cell ends the edit and runs validation; the one message box
                // it raises is collected here.
                List<string> refused = Dialogs.Answer(() => grid.CurrentCell = a.Cells[7]);
                Assert.StartsWith("正常な日時ではありません。", Assert.Single(refused));
                // The refused cell stays current, so the user cannot leave it until the date is
                // valid.
                Assert.Equal(6, grid.CurrentCell.ColumnIndex);
                grid.EditingControl.Text = "2024/03/05";
                grid.CurrentCell = b.Cells[7];
                grid.BeginEdit(true);
                // A blank mask is accepted and clears 93002's 納入終了日 on register.
                grid.EditingControl.Text = "    /  /";
                grid.CurrentCell = b.Cells[0];

                Assert.Equal(new[] { "データ登録が完了しました" }, Screen.Click(form, "btnRegist"));
                // The corrected date replaced 2024/04/02; neither 93001's 納入終了日 nor 93002's 作業終了日
                // was ever set, so both stay NULL.
                Assert.Equal(new DateTime(2024, 3, 5), Column("作業終了日", 93001));
                Assert.Null(Column("納入終了日", 93001));
                Assert.Null(Column("納入終了日", 93002));
                Assert.Null(Column("作業終了日", 93002));
            }
            finally
            {
                Screen.Close(form);
            }
        }

        [Fact]
        public void Progress_RegisterOfAnEmptyListSaysSo()
        {
            ProgressForm form = Screen.Open<ProgressForm>();
            try
            {
                // Clearing the rows reaches the screen's empty-list branch without deleting any
                // real directives.
                Screen.Find<DataGridView>(form, "dgvProgress").Rows.Clear();
                Assert.Equal(new[] { "登録対象のデータが存在しません" }, Screen.Click(form, "btnRegist"));
            }
            finally
            {
                Screen.Close(form);
            }
        }

        [Fact]
        public void Summary_ListsThePeriodAndRegisters集計日()
        {
            TestEnvironment.Sql("DELETE FROM 集計日マスター");
            // Replaces the period with one in a year no real data uses.
            TestEnvironment.Sql("INSERT INTO 集計日マスター (集計開始日, 集計終了日) VALUES ('2099-01-01', '2099-01-31')");
            // Both ends of the period count: 93011 at 18:00 on the last day and 93012 on the first
            // day are listed, while 93013 on the day after is not.
            Directive(93011, 93001, "集計日", new DateTime(2099, 1, 31, 18, 0, 0));
            Directive(93012, 93002, "集計日", new DateTime(2099, 1, 1));
            Directive(93013, 93001, "集計日", new DateTime(2099, 2, 1));

            SummaryForm form = Screen.Open<SummaryForm>();
            try
            {
                DataGridView grid = Screen.Find<DataGridView>(form, "dgvSummaryOnly");
                DataGridViewRow a = Screen.Row(grid, "93011");
                DataGridViewRow b = Screen.Row(grid, "93012");
                Assert.Null(Screen.Row(grid, "93013"));
                Assert.Equal(new object[] { "P003得意先A", "2099/01/31", "P003担当A" }, new[] { a.Cells[1].Value, a.Cells[7].Value, a.Cells[19].Value });
                Assert.Equal("P003担当B", b.Cells[19].Value);

                a.Cells[7].Value = "2099/01/20";
                // An empty cell clears 93012's 集計日 to NULL.
                b.Cells[7].Value = "";
                Assert.Equal(new[] { "データ登録が完了しました" }, Screen.Click(form, "btnRegist"));
                Assert.Equal(new DateTime(2099, 1, 20), Column("集計日", 93011));
                Assert.Null(Column("集計日", 93012));
            }
            finally
            {
                Screen.Close(form);
            }
        }

        [Fact]
        public void Summary_OpensWithoutAPeriod()
        {
            // Without a period row, the form must still open and still list 93014, a row without a
            // customer.
            TestEnvironment.Sql("DELETE FROM 集計日マスター");
            Directive(93014, null, "集計日", new DateTime(2099, 2, 1));

            SummaryForm form = Screen.Open<SummaryForm>();
            try
            {
                Assert.True(form.Visible);
                Assert.NotNull(Screen.Row(Screen.Find<DataGridView>(form, "dgvSummaryOnly"), "93014"));
            }
            finally
            {
                Screen.Close(form);
            }
        }

        [Fact]
        public void SummaryRegister_SearchesByInputDayOrNumberAndRegistersTheTally()
        {
            // The first search, with the screen's opening criteria, lists 93021 entered today and
            // leaves out 93022 entered two days earlier.
            Directive(93021, 93001, "入力日", DateTime.Now);
            Directive(93022, 93001, "入力日, 区分３_3dデザイン, サンプル", DateTime.Now.AddDays(-2), 5, true);

            SummaryRegisterForm form = Screen.Open<SummaryRegisterForm>();
            try
            {
                DataGridView grid = Screen.Find<DataGridView>(form, "dgvSummaryRegist");
                Screen.Click(form, "searchBtn");
                Assert.NotNull(Screen.Row(grid, "93021"));
                Assert.Null(Screen.Row(grid, "93022"));

                // Searching by number finds 93022 alone, with its 区分３_3dデザイン value 5 in cell 1.
                Screen.Find<RadioButton>(form, "directionNoRadioBtn").Checked = true;
                Screen.Find<TextBox>(form, "txtDirectionsNo").Text = "93022";
                Screen.Click(form, "searchBtn");
                DataGridViewRow row = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
                Assert.Equal(5, row.Cells[1].Value);

                // Cells 1 to 9 get the texts "10" to "90"; they are read back as integers from the
                // nine 区分３_ columns, in the order listed in the assertion.
                for (int col = 1; col <= 9; col++)
                {
                    row.Cells[col].Value = (col * 10).ToString();
                }
                row.Cells[10].Value = "試作";
                row.Cells[11].Value = true;
                row.Cells[12].Value = true;
                row.Cells[13].Value = false;
                row.Cells[14].Value = true;
                row.Cells[15].Value = "9300000";
                row.Cells[16].Value = "内外";
                Assert.Equal(new[] { "データ登録が完了しました" }, Screen.Click(form, "btnRegist"));

                Assert.Equal(new object[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, "試作", true, true, false, true, "9300000", "内外" },
                    new[] { Column("区分３_3dデザイン", 93022), Column("区分３_3d機構設計", 93022), Column("区分３_3dvivid", 93022),
                            Column("区分３_3d", 93022), Column("区分３_光造形", 93022), Column("区分３_注型", 93022),
                            Column("区分３_注型品", 93022), Column("区分３_塗装", 93022), Column("区分３_その他", 93022),
                            Column("区分３", 93022), Column("検収後無償", 93022), Column("内製造形なし", 93022),
                            Column("サンプル", 93022), Column("内製注型なし", 93022), Column("集計用指示書no", 93022),
                            Column("内製or外注", 93022) });
            }
            finally
            {
                Screen.Close(form);
            }
        }

        [Fact]
        public void CheckDateTime_AcceptsBlankAndRealDatesOnly()
        {
            var common = new PrcDrctvCommon();
            // The blank mask counts as valid, and so does 29 February of a leap year.
            Assert.True(common.checkDateTime("    /  /"));
            Assert.True(common.checkDateTime("2024/02/29"));
            // An impossible leap day, month 13 and a space-padded month each raise one message box
            // and return false.
            foreach (string bad in new[] { "2023/02/29", "2024/13/01", "2024/ 3/05" })
            {
                // Starts as true, so the assertion proves checkDateTime actually returned false.
                bool result = true;
                Assert.StartsWith("正常な日時ではありません。", Assert.Single(Dialogs.Answer(() => result = common.checkDateTime(bad))));
                Assert.False(result);
            }
        }

        [Fact]
        public void IsProgramCheck_FindsEachForbiddenCharacter()
        {
            // Each of the twelve characters, placed between other text, must be reported.
            foreach (char c in "&~\"'><:/*?\\|")
            {
                Assert.True(DataCheck.IsProgramCheck("部品" + c + "A"), c.ToString());
            }
            // Hyphen, digits, space and parentheses are allowed; null input throws rather than
            // returning false.
            Assert.False(DataCheck.IsProgramCheck("部品A-1 (2)"));
            Assert.ThrowsAny<Exception>(() => DataCheck.IsProgramCheck(null));
        }

        [Fact]
        public void GetDataCells_ListsEachMasterAndOnlyPartColours()
        {
            string[] masters = { "材質硬度", "表面処理", "塗装仕様", "手配先" };
            try
            {
                foreach (string m in masters)
                {
                    TestEnvironment.Sql(string.Format("INSERT INTO {0}マスター ({0}id, {0}名) VALUES ('93041', 'P003{0}')", m));
                }
                // 色 rows with 区分 '0' must not be listed; 色B is inserted before 色A.
                TestEnvironment.Sql("INSERT INTO 色マスター (色id, 区分, 色名) VALUES ('93042', '1', 'P003色B'), ('93041', '1', 'P003色A'), ('93043', '0', 'P003日報色')");

                // Returns column 0 of the single row whose column 1 equals the name, or null when
                // there is none.
                Func<DataTable, string, string> id = (table, name) =>
                    table.Rows.Cast<DataRow>().Where(r => (string)r[1] == name).Select(r => (string)r[0]).SingleOrDefault();
                Assert.Equal("93041", id(GetDataCells.GetCellMaterialData(), "P003材質硬度"));
                Assert.Equal("93041", id(GetDataCells.GetCellFinishingData(), "P003表面処理"));
                Assert.Equal("93041", id(GetDataCells.GetCellPaintData(), "P003塗装仕様"));
                Assert.Equal("93041", id(GetDataCells.GetCellArrangementsAheadData(), "P003手配先"));
                DataTable colours = GetDataCells.GetCellColorData();
                Assert.Null(id(colours, "P003日報色"));
                List<string> names = colours.Rows.Cast<DataRow>().Select(r => (string)r[1]).ToList();
                // 色A is listed before 色B even though it was inserted second.
                Assert.True(names.IndexOf("P003色A") < names.IndexOf("P003色B"));
                DataTable dataName = GetDataCells.GetCellDataName();
                // The data-name table has one column, データ名, and one empty row.
                Assert.Equal("データ名", dataName.Columns.Cast<DataColumn>().Single().ColumnName);
                Assert.Equal("", dataName.Rows.Cast<DataRow>().Single()[0]);
            }
            finally
            {
                foreach (string m in masters)
                {
                    // Removes the master rows even when an assertion failed.
                    TestEnvironment.Sql(string.Format("DELETE FROM {0}マスター WHERE {0}id = '93041'", m));
                }
                TestEnvironment.Sql("DELETE FROM 色マスター WHERE 色id IN ('93041', '93042', '93043')");
            }
        }

        [Fact]
        public void PathCheck_FallsBackFromSubfolderToPathToNasToCDrive()
        {
            // A unique temporary root keeps parallel or repeated runs apart.
            string root = Path.Combine(Path.GetTempPath(), "p003path" + Guid.NewGuid().ToString("N"));
            string nas = Path.Combine(root, "nas");
            string data = Path.Combine(root, "data");
            Directory.CreateDirectory(Path.Combine(data, "image"));
            Directory.CreateDirectory(nas);
            try
            {
                // The data folder has an image subfolder but no production folder. The image check
                // returns TYPE_IMAGE, while the production check returns TYPE_SELECT with the data
                // folder as the register path.
                var check = new PathCheck(data, nas);
                Assert.Equal(PathCheck.RETURN_CHECK_TYPE.TYPE_IMAGE, check.CheckPathForImage());
                Assert.Equal(PathCheck.RETURN_CHECK_TYPE.TYPE_SELECT, check.CheckPathForProduction());
                Assert.Equal(data, check.GetRegistPath);

                // With a missing data folder, the image check falls back to the nas folder, and
                // the data-directory check falls back to C:\.
                check = new PathCheck(Path.Combine(root, "none"), nas);
                Assert.Equal(PathCheck.RETURN_CHECK_TYPE.TYPE_SELECT, check.CheckPathForImage());
                Assert.Equal(nas, check.GetRegistPath);
                Assert.Equal(PathCheck.RETURN_CHECK_TYPE.TYPE_C_DRIVE, check.CheckPathForDataDirectory());
                Assert.Equal(@"C:\", check.GetRegistPath);

                // Without a nas folder, the production check goes straight to C:\, and an existing
                // data folder passes the data-directory check.
                check = new PathCheck(Path.Combine(root, "none"));
                Assert.Equal(PathCheck.RETURN_CHECK_TYPE.TYPE_C_DRIVE, check.CheckPathForProduction());
                Assert.Equal(PathCheck.RETURN_CHECK_TYPE.TYPE_DATADIRECTORY, new PathCheck(data).CheckPathForDataDirectory());
            }
            finally
            {
                // Deletes the temporary tree recursively, whatever the asserts did.
                Directory.Delete(root, true);
            }
        }
    }
}
