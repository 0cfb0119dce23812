using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonControlsLib.Controls;
using CommonProcessLib;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SellTakesResidual;
using Tests.Support;
using Xunit;

namespace Tests.P006
{
    /// <summary>
    /// SellTakesResidual (006): the accounts-receivable balance sheet, on the test's own rows
    /// (billing addresses 969xx, slips 969xxx), read back with NPOI.
    /// </summary>
    public class SellTakesResidualTests : IDisposable
    {
        private readonly string oldDir = Environment.CurrentDirectory;
        private readonly string outDir = Path.Combine(Path.GetTempPath(), "p006str_" + Guid.NewGuid().ToString("N"));
        private readonly SellTakesResidualForm form;

        public SellTakesResidualTests()
        {
            TestEnvironment.Start();
            Cleanup();
            TestEnvironment.Sql(
                "INSERT INTO 請求先マスター (請求先no, 顧客id, 請求先名) VALUES (96901, 96901, '売掛テスト商事'), (96902, 96901, '売掛テスト Inc.');" +
                "INSERT INTO 売上管理テーブル (伝票番号, 顧客id, 請求先no, 請求日, 値引, 通貨flag) VALUES" +
                " (969001, 96901, 96901, '2030-05-10', 0, 0), (969002, 96901, 96901, '2030-06-10', 0, 0)," +
                " (969003, 96901, 96902, '2030-05-15', 0, 1), (969004, 96901, 96902, '2030-05-31 18:00', 100, 0);" +
                "INSERT INTO 売上明細テーブル (伝票番号, 詳細番号, 数量, 単価, 単価消費税, 単価ドル) VALUES" +
                " (969001, 1, 1, 100000, 108000, NULL), (969002, 1, 1, 5000, 5400, NULL)," +
                " (969003, 1, 2, 10000, 10000, 50), (969004, 1, 1, 1000, 1100, NULL);" +
                "INSERT INTO 入金テーブル (請求先no, 入金日, 入金金額) VALUES (96901, '2030-05-20', 50000), (96901, '2030-06-01', 1000), (96902, '2030-05-20', 30);");
            // The template is read from the current directory, as when the exe is started from its folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(outDir);
            form = new SellTakesResidualForm();
            Dialogs.Answer(() => form.Show());
            SalesListDialogs.Find<CustomDateTimePicker>(form, "dtp_Calendar").Value = new DateTime(2030, 5, 31, 9, 0, 0);
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(outDir, true);
            Cleanup();
        }

        private static void Cleanup()
        {
            TestEnvironment.Sql(
                "DELETE FROM 売上明細テーブル WHERE 伝票番号 BETWEEN 969000 AND 969999;" +
                "DELETE FROM 売上管理テーブル WHERE 伝票番号 BETWEEN 969000 AND 969999;" +
                "DELETE FROM 入金テーブル WHERE 請求先no BETWEEN 96900 AND 96999;" +
                "DELETE FROM 請求先マスター WHERE 請求先no BETWEEN 96900 AND 96999;");
        }

        /// <summary>
        /// Picks the billing address ("-1" = 全て), presses 出力 and answers the save dialog.
        /// Returns the messages shown.
        /// </summary>
        private List<string> Output(string billingNo, string path)
        {
            SalesListDialogs.Find<CustomComboBox>(form, "cmb_CustomersData").ItemSelect(billingNo);
            return SalesListDialogs.Retry(path, () => SalesListDialogs.Run(() => Click("btn_Output"),
                new Dictionary<string, Action<Form>> { { "DialogForm", SalesListDialogs.SaveAs(path) } }));
        }

        /// <summary>
        /// Runs the button's Click handler as a press does (also while a window that another
        /// test left behind keeps this one disabled).
        /// </summary>
        private void Click(string button)
        {
            typeof(SellTakesResidualForm).GetMethod(button + "_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(form, new object[] { SalesListDialogs.Find<Button>(form, button), EventArgs.Empty });
        }

        private static ISheet Read(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return new HSSFWorkbook(stream).GetSheetAt(0);
            }
        }

        private static string Cell(ISheet sheet, int col, int row)
        {
            ICell cell = sheet.GetRow(row - 1)?.GetCell(col - 1);
            return cell == null ? "" : cell.ToString();
        }

        /// <summary>
        /// Columns B-F of a row: no, name, paid, billed, balance.
        /// </summary>
        private static string Row(ISheet sheet, int row)
        {
            return string.Join("|", Enumerable.Range(2, 5).Select(col => Cell(sheet, col, row)));
        }

        private static string Yen(decimal value)
        {
            return value.ToString("C0", CommonConstantClass.EnCultureInfo);
        }

        [Fact]
        public void Output_WritesPaidBilledAndBalanceUpToTheDate()
        {
            string path = Path.Combine(outDir, "one.xls");
            Assert.Empty(Output("96901", path));

            // Billed 108000 up to 05/31 (the 06/10 slip is later), paid 50000 (the 06/01 payment is later).
            ISheet sheet = Read(path);
            Assert.Equal("96901|売掛テスト商事|" + Yen(50000) + "|" + Yen(108000) + "|" + Yen(58000), Row(sheet, 10));
            Assert.Equal("", Cell(sheet, 2, 11));
            Assert.Equal("2030/05/31", Cell(sheet, 6, 7));
            Assert.Equal(NPOI.SS.UserModel.BorderStyle.Thin, sheet.GetRow(9).GetCell(1).CellStyle.BorderTop);
            Assert.Equal(NPOI.SS.UserModel.BorderStyle.Thin, sheet.GetRow(9).GetCell(5).CellStyle.BorderRight);

            // 全て: one row per billing address; 96902 has only its yen slip of that day, less its discount.
            path = Path.Combine(outDir, "all.xls");
            Assert.Empty(Output("-1", path));
            sheet = Read(path);
            var rows = Enumerable.Range(10, 1000).Select(row => Row(sheet, row)).TakeWhile(row => row != "||||").ToList();
            Assert.Equal(rows.Count, rows.Select(row => row.Split('|')[0]).Distinct().Count());
            Assert.Contains("96901|売掛テスト商事|" + Yen(50000) + "|" + Yen(108000) + "|" + Yen(58000), rows);
            Assert.Contains("96902|売掛テスト Inc.|" + Yen(30) + "|" + Yen(1000) + "|" + Yen(970), rows);
        }

        [Fact]
        public void OtherCurrency_SumsTheForeignPricesOfForeignSlips()
        {
            SalesListDialogs.Find<RadioButton>(form, "rbn_CurrencyDol").Checked = true;
            string path = Path.Combine(outDir, "dol.xls");
            Assert.Empty(Output("96902", path));

            Func<decimal, string> dol = value => value.ToString("C0", CommonConstantClass.DolCultureInfo);
            Assert.Equal("96902|売掛テスト Inc.|" + dol(30) + "|" + dol(100) + "|" + dol(70), Row(Read(path), 10));

            // No foreign slip at all: the billed amount is 0, not an error.
            path = Path.Combine(outDir, "dol0.xls");
            Assert.Empty(Output("96901", path));
            Assert.Equal("96901|売掛テスト商事|" + dol(50000) + "|" + dol(0) + "|" + dol(-50000), Row(Read(path), 10));
        }

        [Fact]
        public void CancellingTheSaveDialog_WritesNothing()
        {
            Assert.Empty(Output("96901", null));
            Assert.Empty(Directory.GetFiles(outDir));
        }
    }
}
