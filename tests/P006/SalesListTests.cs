/*
 * Tests for the sales slip list. Each test's constructor seeds customers, billing addresses, slips
 * and lines in the 968 ranges, and Dispose removes them. Tests open the list either through the
 * menu via FromMenu, which hands each window to a handler keyed by form name, or directly under
 * Dialogs.Answer. Search sets the conditions and Listed reads the grid rows back as comma-joined
 * strings. Edit tests reach SalesInputForm's private controls by reflection, and export tests
 * answer the slip-number and save windows and then read the written Shift_JIS file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using CommonControlsLib.Controls;
using CommonProcessLib;
using SalesInput;
using SalesList;
using Tests.Support;
using Xunit;

namespace Tests.P006
{
    /// <summary>
    /// SalesListForm (006): the list of slips, editing a saved slip in SalesInputForm and the Yayoi
    /// export, opened from PayMaster's menu, on the test's own rows (customers and billing
    /// addresses 968xx, slips 968xxx).
    /// </summary>
    public class SalesListTests : IDisposable
    {
        // SalesInputForm reads the staff id from the process command line itself.
        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        private readonly string[] hostArgs = Environment.GetCommandLineArgs();
        /// <summary>
        /// Each test instance gets its own export folder, which Dispose deletes recursively.
        /// </summary>
        private readonly string outDir = Path.Combine(Path.GetTempPath(), "p006sl_" + Guid.NewGuid().ToString("N"));

        public SalesListTests()
        {
            // The process arguments become a program name plus "1", the staff id that the seeded
            // slips also use for 営業担当id and 入力社員id.
            mono_runtime_set_main_args(2, new[] { "PayMaster.exe", "1" });
            TestEnvironment.Start();
            // Rows left by an earlier run that never reached Dispose are removed first, so they
            // cannot clash with the inserts below.
            Cleanup();
            Directory.CreateDirectory(outDir);
            // The seeded slips cover each case. 968002 is dated 05/31 15:00 and has a discount of
            // 100, 968003 falls in July outside May, and 968004 is in foreign currency (通貨flag 1,
            // rate 100, 課税方法 3). 968001's lines total 2×1000+500 = 2500, or 2×1100+550 = 2750 with
            // tax.
            TestEnvironment.Sql(
                "INSERT INTO 顧客マスター (顧客id, 会社名, 取引区分) VALUES (96801, '一覧テスト商事', 1), (96802, '一覧テスト工業', 1);" +
                "INSERT INTO 請求先マスター (請求先no, 顧客id, 請求先名, 締日1, 端数処理, 回収予定月数, 回収予定日数, 課税方法, 税率, 敬称) VALUES" +
                " (96801, 96801, '一覧テスト商事 本社', 20, 0, 1, 31, 1, '1', 1), (96802, 96802, '一覧テスト工業', 20, 0, 1, 31, 1, '1', 1);" +
                "INSERT INTO 売上管理テーブル (伝票番号, 顧客id, 営業担当id, 伝票日付, 請求日, 入金予定日, 税区分, 入力社員id, 請求先no, メモ, 課税方法, 値引, 通貨flag, 為替レート) VALUES" +
                " (968001, 96801, 1, '2030-05-10', '2030-05-20', '2030-06-30', '1', 1, 96801, 'メモ', 1, 0, 0, NULL)," +
                " (968002, 96802, 1, '2030-05-31 15:00', '2030-06-20', '2030-07-31', '1', 1, 96802, '', 1, 100, 0, NULL)," +
                " (968003, 96801, 1, '2030-07-01', '2030-07-20', '2030-08-31', '1', 1, 96801, '', 1, 0, 0, NULL)," +
                " (968004, 96802, 1, '2030-05-20', '2030-06-20', '2030-07-31', '', 1, 96802, '', 3, 0, 1, 100);" +
                "INSERT INTO 売上明細テーブル (伝票番号, 詳細番号, 品名, 明細内容, 数量, 単位, 単価, 備考, 売上詳細id, 単価消費税, 単価ドル) VALUES" +
                " (968001, 1, '部品A', '14', 2, 1, 1000, '', 968001, 1100, NULL), (968001, 2, '部品B', '14', 1, 1, 500, '', 968002, 550, NULL)," +
                " (968002, 1, '部品C', '14', 3, 1, 200, '', 968003, 220, NULL), (968003, 1, '部品D', '14', 1, 1, 100, '', 968004, 110, NULL)," +
                " (968004, 1, 'Part E', '14', 2, 1, 10000, '', 968005, 10000, 100);");
        }

        public void Dispose()
        {
            Directory.Delete(outDir, true);
            Cleanup();
            // Restores the arguments captured at construction so later code sees the host's
            // command line again.
            mono_runtime_set_main_args(hostArgs.Length, hostArgs);
        }

        private static void Cleanup()
        {
            // Lines go before their slip headers, and billing addresses before the customers whose
            // ids they carry.
            TestEnvironment.Sql(
                "DELETE FROM 売上明細テーブル WHERE 伝票番号 BETWEEN 968000 AND 968999;" +
                "DELETE FROM 売上管理テーブル WHERE 伝票番号 BETWEEN 968000 AND 968999;" +
                "DELETE FROM 請求先マスター WHERE 請求先no BETWEEN 96800 AND 96899;" +
                "DELETE FROM 顧客マスター WHERE 顧客id BETWEEN 96800 AND 96899;");
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return SalesListDialogs.Find<T>(parent, name);
        }

        /// <summary>
        /// Presses 売上一覧画面 on PayMaster's menu and hands the opened list to the handler; the
        /// other windows it opens go to the other handlers. Returns the messages shown.
        /// </summary>
        private static List<string> FromMenu(Action<SalesListForm> onList, Dictionary<string, Action<Form>> handlers = null, params DialogResult[] answers)
        {
            // The caller's dictionary is reused and gains or overwrites the SalesListForm entry.
            handlers = handlers ?? new Dictionary<string, Action<Form>>();
            handlers["SalesListForm"] = form =>
            {
                try
                {
                    onList((SalesListForm)form);
                }
                finally
                {
                    // Back is pressed in finally, so the list closes even when an assertion inside
                    // onList throws.
                    Find<Button>(form, "btn_Back").PerformClick();
                }
            };
            var menu = new PayMaster.PayMaster();
            menu.Show();
            try
            {
                // The menu click runs inside SalesListDialogs.Run together with the handlers and
                // answers, and Run's collected messages are returned.
                return SalesListDialogs.Run(() => Find<Button>(menu, "btn_SalesList").PerformClick(), handlers, answers);
            }
            finally
            {
                // The menu is closed and disposed even when Run throws.
                menu.Close();
                menu.Dispose();
            }
        }

        /// <summary>
        /// Sets the conditions (a null date is left unchecked) and presses 検索.
        /// </summary>
        private static void Search(SalesListForm form, DateTime? start, DateTime? end, string customer = "", string slipNum = "")
        {
            var startPicker = Find<DateTimePicker>(form, "dtp_StartDocumentDate");
            var endPicker = Find<DateTimePicker>(form, "dtp_EndDocumentDate");
            // A null bound unchecks its picker and leaves that picker's Value as it was.
            startPicker.Checked = start.HasValue;
            endPicker.Checked = end.HasValue;
            if (start.HasValue) startPicker.Value = start.Value;
            if (end.HasValue) endPicker.Value = end.Value;
            // The customer is chosen by its id text, as in "96802".
            Find<CustomComboBox>(form, "cmb_Customer").ItemSelect(customer);
            Find<TextBox>(form, "tbx_SlipNum").Text = slipNum;
            Find<Button>(form, "btn_Search").PerformClick();
        }

        /// <summary>
        /// The listed rows of this test's slips: number, date, customer, billing, totals.
        /// </summary>
        private static List<string> Listed(SalesListForm form, string gridName = "grid")
        {
            // Each row's cell values are joined with commas, with null cells becoming empty text.
            // That is why detail rows end in a comma for the blank 備考. Only the main grid is
            // narrowed to rows beginning with 968, so slips from other data are ignored.
            return Find<DataGridView>(form, gridName).Rows.Cast<DataGridViewRow>()
                .Select(row => string.Join(",", row.Cells.Cast<DataGridViewCell>().Select(cell => Convert.ToString(cell.Value))))
                .Where(row => gridName != "grid" || row.StartsWith("968")).ToList();
        }

        private static string Yen(double value)
        {
            // Whole-number currency text in CommonConstantClass.EnCultureInfo, used to build the
            // expected yen cells.
            return value.ToString("C0", CommonConstantClass.EnCultureInfo);
        }

        [Fact]
        public void List_ShowsTheSlipsOfThePeriodWithTheirLinesAndTotals()
        {
            List<string> slips = null, lines = null;
            List<string> texts = FromMenu(form =>
            {
                // May 1 to 31 takes 968001, 968002 (05/31 15:00) and 968004 (05/20), and leaves
                // out 968003 of July.
                Search(form, new DateTime(2030, 5, 1), new DateTime(2030, 5, 31));
                slips = Listed(form);
                // The detail grid holds the lines of 968001, the first listed slip.
                lines = Listed(form, "grid_Detail");
            });

            // No message is shown while searching and reading.
            Assert.Empty(texts);
            Assert.Equal(new[] { "968001", "968002", "968004" }, slips.Select(row => row.Split(',')[0]));
            // 2500 is 2×1000+500 from 単価, and 2750 is 2×1100+550 from 単価消費税.
            Assert.Equal("968001,2030/05/10,一覧テスト商事,一覧テスト商事 本社," + Yen(2500) + "," + Yen(2750), slips[0]);
            Assert.Equal(new[] { "部品A,2," + Yen(1000) + "," + Yen(2000) + ",", "部品B,1," + Yen(500) + "," + Yen(500) + "," }, lines);
        }

        [Fact]
        public void Filter_CustomerSlipNumberAndWholeDays()
        {
            var form = new SalesListForm();
            Dialogs.Answer(() => form.Show());
            try
            {
                Func<List<string>> numbers = () => Listed(form).Select(row => row.Split(',')[0]).ToList();
                // Customer 96802 owns 968002 and 968004.
                Search(form, null, null, "96802");
                Assert.Equal(new[] { "968002", "968004" }, numbers());
                Search(form, null, null, "", "968003");
                Assert.Equal(new[] { "968003" }, numbers());
                // Only an end date is set. Customer 96801's July slip 968003 falls after it,
                // leaving 968001.
                Search(form, null, new DateTime(2030, 5, 31), "96801");
                Assert.Equal(new[] { "968001" }, numbers());
                // The end day counts whole: the slip of 05/31 15:00 is in.
                Search(form, new DateTime(2030, 5, 31), new DateTime(2030, 5, 31));
                Assert.Equal(new[] { "968002" }, numbers());
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void Totals_TakeOffTheDiscountAndShowForeignSlipsInTheirCurrency()
        {
            var form = new SalesListForm();
            Dialogs.Answer(() => form.Show());
            try
            {
                Search(form, null, null, "96802");
                List<string> slips = Listed(form);
                // 968002: 3×200 = 600 less the discount of 100 gives 500. With tax, 3×220 = 660
                // less 100 gives 560.
                Assert.EndsWith("," + Yen(500) + "," + Yen(560), slips[0]);
                // 968004 shows 2 × 100 = 200 in DolCultureInfo, and its yen total is 2 × 10000 =
                // 20000.
                Assert.EndsWith("," + 200.0.ToString("C0", CommonConstantClass.DolCultureInfo) + "," + Yen(20000), slips[1]);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        /// <summary>
        /// Types a value into a cell of SalesInputForm's grid, as the user does.
        /// </summary>
        private static void Edit(DataGridView grid, int row, string column, object value)
        {
            // Editing the new-row placeholder first adds a real row, so row 2 of a two-line slip
            // becomes a third line.
            if (grid.Rows[row].IsNewRow)
            {
                grid.Rows.Add();
            }
            // Making the cell current and then entering edit mode gives an editing control.
            // Setting its text and calling EndEdit commits the value through the grid's own
            // editing path, as typing does.
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = value.ToString();
            grid.EndEdit();
        }

        private static T Get<T>(SalesInputForm form, string name)
        {
            // Reads a non-public instance field by name. A wrong name makes GetField return null,
            // and the GetValue call then throws.
            return (T)typeof(SalesInputForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void Edit_OpensTheSlipInSalesInputAndSavesTheChanges()
        {
            string loaded = null;
            List<string> listed = null;
            var handlers = new Dictionary<string, Action<Form>>
            {
                { "SalesInputForm", f =>
                    {
                        var input = (SalesInputForm)f;
                        DataGridView grid = Get<DataGridView>(input, "grid");
                        // Captures what the form loaded for 968001: number, customer, billing,
                        // sales staff, date, memo, the names in column 1 of the first two rows and
                        // the row count. The count of 3 is the two lines plus the new-row
                        // placeholder.
                        loaded = string.Join("|", Get<TextBox>(input, "tbx_SlipNum").Text, Get<CustomComboBox>(input, "cmb_CustomerName").SelectedItem.Id,
                            Get<CustomComboBox>(input, "cmb_Billing").SelectedItem.Id, Get<CustomComboBox>(input, "cmb_Sales").SelectedItem.Id,
                            Get<CustomDateTimePicker>(input, "dtp_DocumentDate").Value.Value.ToString("yyyy/MM/dd"), Get<TextBox>(input, "txb_Memo").Text,
                            grid[1, 0].Value, grid[1, 1].Value, grid.Rows.Count);
                        Edit(grid, 0, "clm_Quantity", 5);
                        Edit(grid, 2, "clm_ModelName", "部品F");
                        Edit(grid, 2, "clm_Quantity", 1);
                        Edit(grid, 2, "clm_UnitPrice", 300);
                        Get<TextBox>(input, "txb_Memo").Text = "修正済";
                        Get<Button>(input, "btn_Registration").PerformClick();
                    }
                },
            };
            List<string> texts = FromMenu(form =>
            {
                Search(form, null, null, "", "968001");
                // Update opens the found slip in SalesInputForm, where the handler above edits and
                // saves it.
                Find<Button>(form, "btn_Update").PerformClick();
                // Read after the save: 5×1000+500+300 = 5800, and with tax 5×1100+550+330 = 6380.
                listed = Listed(form);
            }, handlers);

            Assert.Equal("968001|96801|96801|1|2030/05/10|メモ|部品A|部品B|3", loaded);
            Assert.Equal(new[] { "登録が完了しました" }, texts);
            // The lines keep 詳細番号 1 to 3 in order, with the new quantity and the added line.
            Assert.Equal("1:部品A:5:1000|2:部品B:1:500|3:部品F:1:300", TestEnvironment.Scalar(
                "SELECT string_agg(詳細番号 || ':' || 品名 || ':' || 数量 || ':' || 単価, '|' ORDER BY 詳細番号) FROM 売上明細テーブル WHERE 伝票番号 = 968001"));
            Assert.Equal("修正済,96801,96801,2030-05-10", TestEnvironment.Scalar(
                "SELECT メモ || ',' || 顧客id || ',' || 請求先no || ',' || to_char(伝票日付, 'YYYY-MM-DD') FROM 売上管理テーブル WHERE 伝票番号 = 968001"));
            // The list is read again after the save.
            Assert.EndsWith("," + Yen(5800) + "," + Yen(6380), listed.Single());
        }

        [Fact]
        public void YayoiExport_AsksTheFirstNumberAndWritesOneJournalRowPerSlip()
        {
            string path = Path.Combine(outDir, "yayoi.txt");
            var handlers = new Dictionary<string, Action<Form>>
            {
                { "InputSlipForm", f =>
                    {
                        // The first press happens before a number is typed and produces
                        // 数字以外が入力されました. The second press, with 1001, goes ahead.
                        Find<Button>(f, "btn_Registration").PerformClick();
                        Find<TextBox>(f, "tbx_StartSlipCode").Text = "1001";
                        Find<Button>(f, "btn_Registration").PerformClick();
                    }
                },
                { "DialogForm", SalesListDialogs.SaveAs(path) },
            };
            // The whole menu run is wrapped in SalesListDialogs.Retry with the output path.
            List<string> texts = SalesListDialogs.Retry(path, () => FromMenu(form =>
            {
                // May and customer 96801 leave only 968001 to export.
                Search(form, new DateTime(2030, 5, 1), new DateTime(2030, 5, 31), "96801");
                Find<Button>(form, "btn_Export").PerformClick();
            }, handlers));

            Assert.Equal(new[] { "数字以外が入力されました", "弥生エクスポートが完了しました" }, texts);
            string[] rows = File.ReadAllLines(path, Encoding.GetEncoding("Shift_JIS"));
            // One row for 968001 holds slip code 1001, its date, the billing name, the amount 2750
            // and the tax 250 matching the list totals.
            Assert.Equal(new[] { "\"50\",1001,\"\",\"2030/05/10\",\"売掛金\",\"一覧テスト商事 本社\",\"\",\"\",2750,250," +
                "\"諸口\",\"\",\"\",\"対象取引－１０％\",2750,250,\"仕訳摘要\",\"\",\"\",0,\"\",\"\",0,0,\"\"" }, rows);
        }

        [Fact]
        public void YayoiExport_NumbersTheSlipsFromTheStartAndTakesOffTheDiscount()
        {
            string path = Path.Combine(outDir, "yayoi2.txt");
            var handlers = new Dictionary<string, Action<Form>>
            {
                { "InputSlipForm", f =>
                    {
                        // Start number 7 is entered and accepted on the first press.
                        Find<TextBox>(f, "tbx_StartSlipCode").Text = "7";
                        Find<Button>(f, "btn_Registration").PerformClick();
                    }
                },
                { "DialogForm", SalesListDialogs.SaveAs(path) },
            };
            SalesListDialogs.Retry(path, () => FromMenu(form =>
            {
                Search(form, null, null, "96802");
                Find<Button>(form, "btn_Export").PerformClick();
            }, handlers));

            // 968002: 660 - 100 with 60 tax; 968004: 20000 (no tax in its prices).
            string[] rows = File.ReadAllLines(path, Encoding.GetEncoding("Shift_JIS"));
            // Fields 1, 3, 8 and 9 are slip number, unquoted date, amount and tax. The numbers run
            // 7 then 8 in listing order, 968002 then 968004.
            Assert.Equal(new[] { "7,2030/05/31,560,60", "8,2030/05/20,20000,0" },
                rows.Select(row => row.Split(',')).Select(f => string.Join(",", f[1], f[3].Trim('"'), f[8], f[9])));
        }
    }
}
