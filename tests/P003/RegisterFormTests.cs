/*
 * Exercises the directive registration form end to end against a live database. The constructor
 * seeds P3R-named customers, staff, list masters, a quote and two directives numbered 99931…, then
 * opens the form; Dispose closes it and deletes those rows again. The helpers find controls by
 * name, reach private grid members through reflection, and simulate typing, picking and Tab in the
 * parts grid so the form's own edit handlers run. Each test drives buttons through Screen.Click,
 * which returns the message-box texts shown, and checks both those texts and the rows written.
 * Cleanup matches rows by these numbers and name prefixes, so any other rows sharing them are
 * deleted as well.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonControlsLib.Controls;
using ProcessDirective;
using Tests.Support;
using Xunit;

namespace Tests.P003
{
    /// <summary>
    /// 作業指示登録閲覧画面 (RegisterForm): open, look up, register, overwrite, clear, the cascading
    /// combos, the parts grid and closing, against the database with the rows named P3R… / 99931….
    /// </summary>
    public class RegisterFormTests : IDisposable
    {
        /// <summary>
        /// Masters whose tables follow the pattern {name}マスター with columns {name}id and {name}名;
        /// the constructor seeds one P3R row in each and Cleanup deletes by the same list, so both
        /// loops stay in step.
        /// </summary>
        private static readonly string[] Masters = { "納入方法", "入手資料", "工程概要", "材質硬度", "表面処理", "塗装仕様", "手配先" };
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets freshly seeded rows and
        /// its own newly opened form.
        /// </summary>
        private readonly RegisterForm form;

        public RegisterFormTests()
        {
            TestEnvironment.Start();
            // Cleanup runs before seeding as well, so leftovers from a run that ended before
            // Dispose don't collide with the fixed keys inserted below.
            Cleanup();
            // Employee 93102 has a leaving date; the tests expect that employee to be missing from
            // cmbOperate and rejected as sales staff when registering.
            Sql("INSERT INTO 社員マスター (社員id, 氏名, 権限コード, 退社日) VALUES (93101, 'P3R営業', '0', NULL), (93102, 'P3R退社', '0', '2020-01-01')");
            // 取引区分 0 marks the dormant customer, which the open test expects to be absent from
            // cmbClient.
            Sql("INSERT INTO 顧客マスター (顧客id, 会社名, 取引区分) VALUES (93101, 'P3R得意先', 1), (93102, 'P3R休眠', 0)");
            Sql("INSERT INTO 顧客担当者マスター (顧客id, 担当者id, 氏名, 電話番号, 電子メールアドレス) VALUES (93101, 1, 'P3R担当', '03-1111-2222', 'p3r@example.com')");
            // Two maker rows share one name but differ in department, so the maker combo should
            // show the name once while the department combo lists both.
            Sql("INSERT INTO メーカーマスター (顧客id, メーカーid, メーカー名, メーカー部署) VALUES (93101, '93101', 'P3Rメーカー', '設計部'), (93101, '93102', 'P3Rメーカー', '製造部')");
            foreach (string m in Masters)
            {
                // For 納入方法, for example, this becomes INSERT INTO 納入方法マスター (納入方法id, 納入方法名) VALUES
                // ('93101', 'P3R納入方法').
                Sql(string.Format("INSERT INTO {0}マスター ({0}id, {0}名) VALUES ('93101', 'P3R{0}')", m));
            }
            Sql("INSERT INTO 色マスター (色id, 区分, 色名) VALUES ('93101', '1', 'P3R色')");
            // The quote starts with 状態フラグ '0'; registering a directive that names P3R-Q1 is
            // expected to set it to '1'.
            Sql("INSERT INTO 見積管理テーブル (見積番号, 発行年月, 発行連番, 顧客id, 受渡場所, 支払い条件, 営業担当者, 有効期限日数, 有効期限, 見積発行日, 更新日時, 状態フラグ) VALUES ('P3R-Q1', '202401', 1, 93101, 1, 1, 93101, 30, '2024-02-01', '2024-01-01', now(), '0')");
            // Job 93150 holds 作業終了日, 区分３_3d 5 and 終了 true, which the overwrite test expects to
            // survive, plus a delivery time of 10:30 that the look-up splits between the date
            // picker and the time box; job 93151 shares 集計用指示書no 9993100.
            Sql("INSERT INTO 業務マスター (業務id, 指示書no, 集計用指示書no, 顧客id, 担当者id, 社員id, jobname, 受注日, 最終納入日, 売上伝票不要, 見積金額, 外注費, 作業終了日, 区分３_3d, 終了, 工程概要id1, 入手資料id1, 納入方法, メーカー) "
                + "VALUES (93150, '999310001', '9993100', 93101, 1, 93101, 'P3R既存', '2024-05-01', '2024-05-20 10:30', false, 1000, 200, '2024-05-19', 5, true, '93101', '93101', 'P3R納入方法', 'P3Rメーカー'), "
                + "(93151, '999310002', '9993100', 93101, NULL, 93101, 'P3R枝番', '2024-05-01', '2024-05-20', false, NULL, NULL, NULL, 0, false, NULL, NULL, NULL, NULL)");
            // Part 1 references every seeded list master so the grid shows names; part 2 has only
            // a name, so a look-up yields two part rows plus the empty input row.
            Sql("INSERT INTO 業務詳細マスター (業務id, 業務詳細id, 部品名称, 個数, 材質硬度id, 色id, 表面処理id, 塗装仕様id, 手配先id) VALUES (93150, 1, '部品A', 2, '93101', '93101', '93101', '93101', '93101'), (93150, 2, '部品B', NULL, NULL, NULL, NULL, NULL, NULL)");
            form = Screen.Open<RegisterForm>();
        }

        public void Dispose()
        {
            // The exit test may already have disposed the form by answering Yes, so closing is
            // skipped then.
            if (!form.IsDisposed) Screen.Close(form);
            Cleanup();
        }

        private static void Sql(string sql, params object[] values)
        {
            TestEnvironment.Sql(sql, values);
        }

        private static object Scalar(string sql)
        {
            return TestEnvironment.Scalar(sql);
        }

        private static void Cleanup()
        {
            // Part rows go first: the subquery finds them through the directive rows, which the
            // next statement deletes.
            Sql("DELETE FROM 業務詳細マスター WHERE 業務id IN (SELECT 業務id FROM 業務マスター WHERE 指示書no LIKE '99931%')");
            Sql("DELETE FROM 業務マスター WHERE 指示書no LIKE '99931%'");
            // Tables keyed by 顧客id are cleared before 顧客マスター for the same reason; the subquery
            // also catches customers the register test creates with a generated id. 顧客ランクマスター is
            // never seeded, but registering a new customer writes a row there.
            foreach (string t in new[] { "顧客ランクマスター", "顧客担当者マスター", "メーカーマスター" })
            {
                Sql("DELETE FROM " + t + " WHERE 顧客id IN (SELECT 顧客id FROM 顧客マスター WHERE 会社名 LIKE 'P3R%')");
            }
            Sql("DELETE FROM 顧客マスター WHERE 会社名 LIKE 'P3R%'");
            foreach (string m in Masters)
            {
                // The prefix match also removes masters that registration adds from typed names
                // such as P3R新便, P3R新資料 and P3R新材質.
                Sql(string.Format("DELETE FROM {0}マスター WHERE {0}名 LIKE 'P3R%'", m));
            }
            Sql("DELETE FROM 色マスター WHERE 色名 LIKE 'P3R%'");
            Sql("DELETE FROM 見積管理テーブル WHERE 見積番号 LIKE 'P3R%'");
            // Employees are removed by id, not by name.
            Sql("DELETE FROM 社員マスター WHERE 社員id IN (93101, 93102)");
        }

        private T C<T>(string name) where T : Control
        {
            return Screen.Find<T>(form, name);
        }

        private DataGridView Grid
        {
            get { return C<DataGridView>("dgvPartsInfo"); }
        }

        private static List<string> Names(ComboBox combo)
        {
            // Item texts in display order, so tests can compare whole lists, including a leading
            // empty entry.
            return combo.Items.Cast<object>().Select(item => item.ToString()).ToList();
        }

        private static void Select(ComboBox combo, string name)
        {
            // FindStringExact returns -1 for a missing name, which clears the selection instead of
            // throwing, so a misspelt name only shows up later as a failed assertion.
            combo.SelectedIndex = combo.FindStringExact(name);
        }

        /// <summary>
        /// Adds a part row the way the look-up does (dgvControl.Insert before the new row).
        /// </summary>
        private void AddPart(params object[] cells)
        {
            // dgvControl is private, so it is read by reflection; its Insert is called at RowCount
            // - 1, just before the new-row placeholder. The cells are given in column order: 2 is
            // the name, 4 the quantity and 5 to 9 the master ids.
            object control = typeof(RegisterForm).GetField("dgvControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            control.GetType().GetMethod("Insert").Invoke(control, new object[] { Grid.RowCount - 1, cells });
        }

        /// <summary>
        /// Types text into a grid cell as a user does: the keys go to the editing box (a drop-down
        /// combo's own text box), then Tab.
        /// </summary>
        private void Type(int row, int column, string text)
        {
            Grid.CurrentCell = Grid.Rows[row].Cells[column];
            // BeginEdit(false) opens the editing control without selecting its current text.
            Grid.BeginEdit(false);
            // For combo columns the editing control is a ComboBox, and the keys go to its inner
            // text box, read from the private field textbox_ctrl, so the text lands where real
            // keystrokes would.
            Control box = Grid.EditingControl is ComboBox
                ? (Control)typeof(ComboBox).GetField("textbox_ctrl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Grid.EditingControl)
                : Grid.EditingControl;
            foreach (char c in text)
            {
                // One WM_CHAR per character passes through GridInput.Send, so the form's key-press
                // handlers see every character as typed input.
                GridInput.Send(box, Message.Create(box.Handle, 0x0102 /* WM_CHAR */, (IntPtr)c, IntPtr.Zero));
            }
            // Tab commits the edited value and moves the current cell, which is when the form
            // reacts to the new value.
            Tab();
        }

        /// <summary>
        /// Picks a name from a grid cell's drop-down list, then Tab.
        /// </summary>
        private void Pick(int row, int column, string name)
        {
            Grid.CurrentCell = Grid.Rows[row].Cells[column];
            Grid.BeginEdit(false);
            // A name that is not in the drop-down list leaves nothing selected.
            Select((ComboBox)Grid.EditingControl, name);
            Tab();
        }

        private void Tab()
        {
            // ProcessDialogKey is protected; invoking it with Tab makes the grid commit and move
            // on as for a real key press, and DoEvents then runs any work queued while editing.
            typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Grid, new object[] { Keys.Tab });
            Application.DoEvents();
        }

        private List<string> Search(string number)
        {
            C<TextBox>("txtDrctvNo").Text = number;
            // Returns the texts of the message boxes the search raised, which the look-up test
            // compares.
            return Screen.Click(form, "btnDirectiveNoSrch");
        }

        /// <summary>
        /// A valid new directive: number, customer, sales staff, dates and time.
        /// </summary>
        private void FillValid(string number)
        {
            C<TextBox>("txtDrctvNo").Text = number;
            // cmbClient is set through Text, not selection, and the same route lets tests type
            // customer names that aren't listed.
            C<ComboBox>("cmbClient").Text = "P3R得意先";
            Select(C<ComboBox>("cmbOperate"), "P3R営業");
            // Order date 6/1 is before delivery 6/10; one input check moves the order date to 6/11
            // to break that rule.
            C<CustomDateTimePicker>("dtpOrderDay").Value = new DateTime(2024, 6, 1);
            C<CustomDateTimePicker>("dtpDeliveryDay").Value = new DateTime(2024, 6, 10);
            // "1030" typed into the mask becomes 10:30, saved with the delivery date as 2024-06-10
            // 10:30 in 最終納入日.
            C<MaskedTextBox>("mskTxtDelTime").Text = "1030";
        }

        [Fact]
        public void Open_FillsCombosFromMasters_NewestNumber_TodayAndPartColumns()
        {
            Assert.Contains("P3R得意先", Names(C<ComboBox>("cmbClient")));
            // The dormant customer (取引区分 0) must not be offered.
            Assert.DoesNotContain("P3R休眠", Names(C<ComboBox>("cmbClient")));
            Assert.Contains("P3Rメーカー", Names(C<ComboBox>("cmbMaker")));
            // Departments are listed even before any maker is chosen.
            Assert.Contains("製造部", Names(C<ComboBox>("cmbMakerUnit")));
            Assert.Contains("P3R納入方法", Names(C<ComboBox>("cmbHowToDelivery")));
            foreach (string name in new[] { "cmbPrcInfo", "cmbPrcInfo2", "cmbPrcInfo3", "cmbPrcInfo4", "cmbPrcInfo5" })
            {
                Assert.Contains("P3R工程概要", Names(C<ComboBox>(name)));
            }
            foreach (string name in new[] { "cmbGotData1", "cmbGotData2", "cmbGotData3", "cmbGotData4" })
            {
                Assert.Contains("P3R入手資料", Names(C<ComboBox>(name)));
            }
            Assert.Contains("P3R営業", Names(C<ComboBox>("cmbOperate")));
            Assert.DoesNotContain("P3R退社", Names(C<ComboBox>("cmbOperate")));
            Assert.Contains("P3R担当", Names(C<ComboBox>("cmbctctPerson")));
            Assert.Equal("999310001", C<TextBox>("txtNewDirectiveNo").Text);
            Assert.Equal(DateTime.Today, C<CustomDateTimePicker>("dtpOrderDay").Value.Value.Date);
            Assert.Equal(DateTime.Today, C<CustomDateTimePicker>("dtpDeliveryDay").Value.Value.Date);
            var expected = new Dictionary<int, string> { { 5, "P3R材質硬度" }, { 6, "P3R色" }, { 7, "P3R表面処理" }, { 8, "P3R塗装仕様" }, { 9, "P3R手配先" } };
            foreach (var column in expected)
            {
                // Columns 5 to 9 are combo cells bound to a DataTable; the second column of each
                // table row holds the display name.
                var table = (DataTable)((DataGridViewComboBoxCell)Grid.Rows[0].Cells[column.Key]).DataSource;
                Assert.Contains(column.Value, table.Rows.Cast<DataRow>().Select(r => (string)r[1]));
            }
        }

        [Fact]
        public void LookUp_FillsHeaderPartsAndBranchCount_OrSaysWhatIsWrong()
        {
            Search("999310001");
            Assert.Equal("P3R得意先", C<ComboBox>("cmbClient").Text);
            Assert.Equal("P3R担当", C<ComboBox>("cmbctctPerson").Text);
            Assert.Equal("03-1111-2222", C<TextBox>("txtTelNo").Text);
            Assert.Equal("P3R既存", C<TextBox>("txtJobName").Text);
            Assert.Equal("P3R営業", C<ComboBox>("cmbOperate").Text);
            Assert.Equal("P3R工程概要", C<ComboBox>("cmbPrcInfo").Text);
            Assert.Equal("P3R入手資料", C<ComboBox>("cmbGotData1").Text);
            // 最終納入日 2024-05-20 10:30 fills the picker with date and time, and the masked box shows
            // the time alone.
            Assert.Equal(new DateTime(2024, 5, 20, 10, 30, 0), C<CustomDateTimePicker>("dtpDeliveryDay").Value);
            Assert.Equal("10:30", C<MaskedTextBox>("mskTxtDelTime").Text);
            Assert.Equal("1", C<TextBox>("BranchNo").Text);
            // Three rows: the two seeded parts plus the empty input row.
            Assert.Equal(3, Grid.RowCount);
            Assert.Equal("部品A", Grid.Rows[0].Cells[2].Value);
            // The integer quantity 2 comes back as the string "2".
            Assert.Equal("2", Grid.Rows[0].Cells[4].Value);
            // Cell values are ids; FormattedValue shows the names from the bound tables.
            Assert.Equal("P3R材質硬度", Grid.Rows[0].Cells[5].FormattedValue);
            Assert.Equal("P3R色", Grid.Rows[0].Cells[6].FormattedValue);
            // The txtParts boxes mirror the grid rows in order.
            Assert.Equal("部品A", C<TextBox>("txtParts1").Text);
            Assert.Equal("部品B", C<TextBox>("txtParts2").Text);

            Assert.Contains("該当する作業指示データが存在しません", Search("999319999"));
            // An empty number yields exactly one message.
            Assert.Equal(new[] { "指示書NOが入力されていません" }, Search(""));
        }

        [Fact]
        public void Register_NewNumber_WritesDirectivePartsAndNewMasters()
        {
            // 999310101 isn't seeded, so registering takes the new-record path with no overwrite
            // prompts.
            FillValid("999310101");
            // Names typed here appear in no list; registering is expected to create the matching
            // master rows.
            C<ComboBox>("cmbClient").Text = "P3R新得意先";
            C<ComboBox>("cmbctctPerson").Text = "P3R新担当";
            C<TextBox>("txtTelNo").Text = "06-0000-0000";
            C<ComboBox>("cmbMaker").Text = "P3R新メーカー";
            C<ComboBox>("cmbHowToDelivery").Text = "P3R新便";
            // A picked entry stores its existing id 93101, while the typed P3R新資料 below gets a
            // newly created id.
            Select(C<ComboBox>("cmbGotData1"), "P3R入手資料");
            C<ComboBox>("cmbGotData2").Text = "P3R新資料";
            C<ComboBox>("cmbPrcInfo").Text = "P3R新工程";
            C<TextBox>("txtEstimation").Text = "P3R-Q1";
            // Inserted like a looked-up row: 部品X, quantity "3", material and colour 93101, the
            // rest null, so it is saved with 表面処理id NULL.
            AddPart(null, "1", "部品X", "", "3", "93101", "93101", null, null, null);
            // two lines the user adds: a new name and a listed one typed, a listed one picked
            Type(1, 2, "部品Y");
            // A new name typed into the material combo must create a 材質硬度 master row whose id the
            // part then stores.
            Type(1, 5, "P3R新材質");
            // A listed name typed rather than picked must still resolve to its id 93101.
            Type(1, 7, "P3R表面処理");
            Type(2, 2, "部品Z");
            Pick(2, 8, "P3R塗装仕様");
            // the user goes into the empty input line's 部品名称 and out again without typing
            Grid.CurrentCell = Grid.Rows[3].Cells[2];
            Grid.BeginEdit(false);
            Grid.CurrentCell = Grid.Rows[0].Cells[2];
            // The save expects three parts, so this pass through the input row must not add a
            // blank part.
            Application.DoEvents();

            Assert.Equal(new[] { "データ登録が完了しました" }, Screen.Click(form, "btnRegist"));

            // The new customer's id is generated, so it is looked up by name with 取引区分 1.
            int client = (int)Scalar("SELECT 顧客id FROM 顧客マスター WHERE 会社名 = 'P3R新得意先' AND 取引区分 = 1");
            // 集計用指示書no is expected to be '9993101', the first seven digits of 999310101, and 担当者id
            // 1 is the first contact under the new customer.
            Assert.Equal(client, Scalar("SELECT 顧客id FROM 業務マスター WHERE 指示書no = '999310101' AND 集計用指示書no = '9993101' AND 担当者id = 1 AND 社員id = 93101"));
            Assert.Equal(new DateTime(2024, 6, 10, 10, 30, 0), Scalar("SELECT 最終納入日 FROM 業務マスター WHERE 指示書no = '999310101'"));
            Assert.Equal("06-0000-0000", Scalar("SELECT 電話番号 FROM 顧客担当者マスター WHERE 顧客id = " + client + " AND 担当者id = 1 AND 氏名 = 'P3R新担当'"));
            // The first maker added under the new customer gets メーカーid "1".
            Assert.Equal("1", Scalar("SELECT メーカーid FROM メーカーマスター WHERE 顧客id = " + client + " AND メーカー名 = 'P3R新メーカー'"));
            // Registering with a new customer is expected to give it rank F for sales staff 93101.
            Assert.Equal("F", Scalar("SELECT ランク FROM 顧客ランクマスター WHERE 顧客id = " + client + " AND 営業担当者id = 93101"));
            Assert.Equal(1L, Scalar("SELECT count(*) FROM 納入方法マスター WHERE 納入方法名 = 'P3R新便'"));
            Assert.Equal("93101", Scalar("SELECT 入手資料id1 FROM 業務マスター WHERE 指示書no = '999310101'"));
            Assert.Equal(Scalar("SELECT 入手資料id FROM 入手資料マスター WHERE 入手資料名 = 'P3R新資料'"), Scalar("SELECT 入手資料id2 FROM 業務マスター WHERE 指示書no = '999310101'"));
            Assert.Equal(Scalar("SELECT 工程概要id FROM 工程概要マスター WHERE 工程概要名 = 'P3R新工程'"), Scalar("SELECT 工程概要id1 FROM 業務マスター WHERE 指示書no = '999310101'"));
            string parts = "FROM 業務詳細マスター WHERE 業務id = (SELECT 業務id FROM 業務マスター WHERE 指示書no = '999310101')";
            // Three parts: 部品X from AddPart and 部品Y and 部品Z typed in.
            Assert.Equal(3L, Scalar("SELECT count(*) " + parts));
            Assert.Equal("93101", Scalar("SELECT 材質硬度id " + parts + " AND 部品名称 = '部品X' AND 個数 = 3 AND 色id = '93101' AND 表面処理id IS NULL"));
            object material = Scalar("SELECT 材質硬度id FROM 材質硬度マスター WHERE 材質硬度名 = 'P3R新材質'");
            Assert.NotNull(material);
            Assert.Equal(material, Scalar("SELECT 材質硬度id " + parts + " AND 部品名称 = '部品Y' AND 表面処理id = '93101'"));
            Assert.Equal("93101", Scalar("SELECT 塗装仕様id " + parts + " AND 部品名称 = '部品Z'"));
            Assert.Equal("1", Scalar("SELECT 状態フラグ FROM 見積管理テーブル WHERE 見積番号 = 'P3R-Q1'"));
        }

        [Fact]
        public void Register_InputChecks_StopInOrderWithTheirMessage_AndWriteNothing()
        {
            // Each case breaks one rule on top of a valid form; the messages are matched with
            // StartsWith because some go on after the shown prefix.
            var cases = new List<Tuple<Action, string>>
            {
                Tuple.Create<Action, string>(() => C<MaskedTextBox>("mskTxtDelTime").Text = "9999", "時間に正常な値を設定してください。"),
                Tuple.Create<Action, string>(() => C<CustomDateTimePicker>("dtpOrderDay").Value = new DateTime(2024, 6, 11), "受注日が納入日を過ぎています"),
                Tuple.Create<Action, string>(() => C<TextBox>("txtDrctvNo").Text = "", "指示書NOが入力されていません"),
                Tuple.Create<Action, string>(() => C<TextBox>("txtDrctvNo").Text = "999312", "指示書NOには最低7桁の入力が必要です"),
                Tuple.Create<Action, string>(() => C<TextBox>("txtDrctvNo").Text = "9993103(1", "指示書Noに ( ) は使用できません。"),
                Tuple.Create<Action, string>(() => C<TextBox>("txtDrctvNo").Text = "9993103&1", "指示書Noに以下の文字は使用できません。"),
                Tuple.Create<Action, string>(() => C<ComboBox>("cmbClient").Text = "", "得意先が入力されていません"),
                Tuple.Create<Action, string>(() => C<ComboBox>("cmbOperate").Text = "P3R退社", "入力された営業担当者は存在しません。"),
            };
            foreach (var check in cases)
            {
                // FillValid resets every field before each case, so only that case's fault is
                // present.
                FillValid("999310301");
                check.Item1();
                List<string> texts = Screen.Click(form, "btnRegist");
                // Exactly one message means registering stops at the first failed check.
                Assert.Single(texts);
                Assert.StartsWith(check.Item2, texts[0]);
            }
            // Covers the valid base number and the malformed numbers starting 9993103; none may
            // have written a row.
            Assert.Equal(0L, Scalar("SELECT count(*) FROM 業務マスター WHERE 指示書no LIKE '9993103%'"));
        }

        [Fact]
        public void Register_ExistingNumber_AsksTwice_ThenReplacesUnderSameId_KeepingItsCounters()
        {
            Search("999310001");
            C<TextBox>("txtJobName").Text = "P3R変更";
            Assert.Equal(new[] { "その指示書番号は既に使用されていますが、上書きして更新してもよろしいですか？" },
                Screen.Click(form, "btnRegist", DialogResult.No));
            Assert.Equal("P3R既存", Scalar("SELECT jobname FROM 業務マスター WHERE 業務id = 93150"));

            // Yes answers both overwrite confirmations and OK closes the completion message.
            List<string> texts = Screen.Click(form, "btnRegist", DialogResult.Yes, DialogResult.Yes, DialogResult.OK);
            Assert.Equal(new[] { "その指示書番号は既に使用されていますが、上書きして更新してもよろしいですか？", "本当に上書きを行ってもよろしいですか？", "データ登録が完了しました" }, texts);
            Assert.Equal("P3R変更", Scalar("SELECT jobname FROM 業務マスター WHERE 業務id = 93150 AND 指示書no = '999310001'"));
            // Columns the form doesn't show keep their stored values after the overwrite.
            Assert.Equal(new DateTime(2024, 5, 19), Scalar("SELECT 作業終了日 FROM 業務マスター WHERE 業務id = 93150"));
            Assert.Equal(5, Scalar("SELECT 区分３_3d FROM 業務マスター WHERE 業務id = 93150"));
            Assert.Equal(true, Scalar("SELECT 終了 FROM 業務マスター WHERE 業務id = 93150"));
            // Parts are rewritten from the grid: still two under the same 業務id.
            Assert.Equal(2L, Scalar("SELECT count(*) FROM 業務詳細マスター WHERE 業務id = 93150"));
            Assert.Equal("93101", Scalar("SELECT 材質硬度id FROM 業務詳細マスター WHERE 業務id = 93150 AND 部品名称 = '部品A' AND 個数 = 2"));
            Assert.Equal("03-1111-2222", Scalar("SELECT 電話番号 FROM 顧客担当者マスター WHERE 顧客id = 93101 AND 担当者id = 1"));
            // Overwriting with existing names must not add duplicate master rows.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM 納入方法マスター WHERE 納入方法名 = 'P3R納入方法'"));
        }

        [Fact]
        public void DeleteAndInsert_ReplacingAJob_KeepsEveryNewPartRow()
        {
            // Calls the registration library directly, without the form, replacing job 93150's
            // parts with two rows that reuse detail ids 1 and 2.
            var job = CommonProcessLib.Process.OperationMaster.GetDirectionNoDatas("999310001")[0];
            var parts = new List<CommonClassLib.Types.Db.Tables.PostgreSQL.業務詳細マスターTableDataSetType>
            {
                new CommonClassLib.Types.Db.Tables.PostgreSQL.業務詳細マスターTableDataSetType { 業務ID = 93150, 業務詳細ID = 1, 部品名称 = "部品X" },
                new CommonClassLib.Types.Db.Tables.PostgreSQL.業務詳細マスターTableDataSetType { 業務ID = 93150, 業務詳細ID = 2, 部品名称 = "部品Y" },
            };

            Assert.True(ProcessDirective.Register.ActionEntry.DeleteANDInsert(job, parts, true));
            // Exactly one job row remains under the same id.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM 業務マスター WHERE 業務id = 93150"));
            // 部品X and 部品Y replace 部品A and 部品B, ordered by detail id.
            Assert.Equal("部品X,部品Y", Scalar("SELECT string_agg(部品名称, ',' ORDER BY 業務詳細id) FROM 業務詳細マスター WHERE 業務id = 93150"));
        }

        [Fact]
        public void Clear_EmptiesEverythingButTheNumber_AndLeavesOneEmptyRow()
        {
            Search("999310001");
            Screen.Click(form, "btnClear");
            Assert.Equal("999310001", C<TextBox>("txtDrctvNo").Text);
            foreach (string name in new[] { "txtJobName", "BranchNo", "txtTelNo", "txtParts1", "txtParts2", "cmbClient", "cmbOperate", "cmbPrcInfo" })
            {
                // Text covers combos as well, so their typed or selected text must be emptied too.
                Assert.Equal("", C<Control>(name).Text);
            }
            // Only the input row is left.
            Assert.Equal(1, Grid.RowCount);
        }

        [Fact]
        public void CascadingCombos_CustomerNarrowsMakersAndContacts_MakerGivesDepartments_ContactGivesPhone()
        {
            Select(C<ComboBox>("cmbClient"), "P3R得意先");
            // The maker name appears once although two rows share it, after a leading empty entry.
            Assert.Equal(new[] { "", "P3Rメーカー" }, Names(C<ComboBox>("cmbMaker")));
            Assert.Equal(new[] { "", "P3R担当" }, Names(C<ComboBox>("cmbctctPerson")));
            Select(C<ComboBox>("cmbMaker"), "P3Rメーカー");
            // Choosing the maker lists both of its departments.
            Assert.Equal(new[] { "", "設計部", "製造部" }, Names(C<ComboBox>("cmbMakerUnit")));
            Select(C<ComboBox>("cmbctctPerson"), "P3R担当");
            // Choosing the contact fills the phone and e-mail boxes.
            Assert.Equal("03-1111-2222", C<TextBox>("txtTelNo").Text);
            Assert.Equal("p3r@example.com", C<TextBox>("txtEmail").Text);
        }

        [Fact]
        public void PartsGrid_NumbersRows_MirrorsNames_TakesDigitsOnly_ShiftsBoxesOnDelete()
        {
            // names typed into the input line show in their boxes at once
            Type(0, 2, "部品0");
            Assert.Equal("部品0", C<TextBox>("txtParts1").Text);
            Type(1, 2, "部品1");
            Assert.Equal("部品1", C<TextBox>("txtParts2").Text);
            for (int i = 2; i < 10; i++)
            {
                // The row number is passed as null; the grid numbers the rows itself, so row 9
                // gets 10.
                AddPart(null, null, "部品" + i, "", "", null, null, null, null, null);
            }
            Assert.Equal(10, Grid.Rows[9].Cells[1].Value);
            Assert.Equal("部品9", C<TextBox>("txtParts10").Text);

            // Column 4 is the quantity, whose editing control filters keys.
            Grid.CurrentCell = Grid.Rows[0].Cells[4];
            Grid.BeginEdit(false);
            var letter = new KeyPressEventArgs('a');
            var digit = new KeyPressEventArgs('7');
            // OnKeyPress is protected; invoking it on the editing control raises its KeyPress
            // handlers, and Handled true means the character was rejected.
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
            onKeyPress.Invoke(Grid.EditingControl, new object[] { letter });
            onKeyPress.Invoke(Grid.EditingControl, new object[] { digit });
            Grid.EndEdit();
            Assert.True(letter.Handled);
            Assert.False(digit.Handled);

            // the user picks row 2 by its header and presses Delete
            GridInput.ClickRowHeader(Grid, 1, MouseButtons.Left);
            GridInput.Press(Grid, Keys.Delete);
            Assert.Equal("部品2", C<TextBox>("txtParts2").Text);
            Assert.Equal("部品9", C<TextBox>("txtParts9").Text);
            Assert.Equal("", C<TextBox>("txtParts10").Text);
            Assert.Equal(2, Grid.Rows[1].Cells[1].Value);

            // with nine parts an edit brings the input row back; a line deleted then, going into the
            // input row and out again adds no part
            Grid.CurrentCell = Grid.Rows[0].Cells[2];
            Grid.BeginEdit(false);
            Grid.EndEdit();
            // Row 9 being the new row again means the input line has returned.
            Assert.True(Grid.Rows[9].IsNewRow);
            GridInput.ClickRowHeader(Grid, 1, MouseButtons.Left);
            GridInput.Press(Grid, Keys.Delete);
            Grid.CurrentCell = Grid.Rows[Grid.RowCount - 1].Cells[5];
            Grid.BeginEdit(false);
            Grid.CurrentCell = Grid.Rows[0].Cells[2];
            Application.DoEvents();
            // Eight parts remain after the second delete.
            Assert.Equal(8, Grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
        }

        [Fact]
        public void Exit_AsksFirst_NoKeepsTheScreen()
        {
            // Answering No must leave the form open and visible.
            Assert.Equal(new[] { "作業指示書登録閲覧画面を終了しますか？" }, Screen.Click(form, "btnExit", DialogResult.No));
            Assert.True(form.Visible);
            Screen.Click(form, "btnExit", DialogResult.Yes);
            // Yes may either dispose or just hide the form, so both are accepted.
            Assert.True(form.IsDisposed || !form.Visible);
        }
    }
}
