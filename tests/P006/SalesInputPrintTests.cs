/*
 * Covers two features of SalesInputForm: loading quotes by instruction number, and writing the
 * delivery-note workbook when a slip is registered. The constructor saves the NAS path and deletes
 * both the temporary NAS folder and the local Slip folder, so each test sees only the files it
 * makes itself. Dispose puts the path back before the base class closes the form. Tests drive the
 * form through the fixture's reflection helpers, then open the written .xls with NPOI and compare
 * cells by 1-based column and row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonClassLib;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SalesInput;
using Tests.Support;
using Xunit;

namespace Tests.P006
{
    /// <summary>
    /// The instruction-number search and the delivery note of SalesInputForm (issue 9).
    /// </summary>
    public class SalesInputPrintTests : SalesInputFixture
    {
        /// <summary>
        /// Tests that want the NAS present create this folder; LongSlip leaves it absent.
        /// </summary>
        private readonly string nasRoot = Path.Combine(Path.GetTempPath(), "nas96501");
        /// <summary>
        /// Where the note is written when the NAS folder is missing.
        /// </summary>
        private readonly string localSlips = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Slip");
        private readonly string rootBefore;

        public SalesInputPrintTests()
        {
            // The global NAS path is read before any test changes it, and Dispose restores it.
            rootBefore = Globals.InitParam.NAS.GeneralAffairsPath;
            if (Directory.Exists(nasRoot)) Directory.Delete(nasRoot, true);
            if (Directory.Exists(localSlips)) Directory.Delete(localSlips, true);
        }

        public override void Dispose()
        {
            Globals.InitParam.NAS.GeneralAffairsPath = rootBefore;
            base.Dispose();
        }

        private List<string> Search(string numbers, params DialogResult[] answers)
        {
            // Several numbers go in separated by line breaks, as in
            // InstructionSearch_RejectsNumbersThatDoNotFit.
            Get<TextBox>("lbx_InstructionsNumber").Text = numbers;
            return Dialogs.Answer(() => Get<Button>("btn_InstructionsNumber").PerformClick(), answers);
        }

        private static string Text(ISheet sheet, int col, int row)
        {
            // Column and row are 1-based as in a spreadsheet and converted to NPOI's 0-based
            // indices; a missing row or cell gives null.
            ICell cell = sheet.GetRow(row - 1)?.GetCell(col - 1);
            return cell == null ? null : cell.StringCellValue;
        }

        private static HSSFWorkbook Book(string path)
        {
            // The stream is closed on return; afterwards only the workbook built from it is used.
            using (var stream = File.OpenRead(path))
            {
                return new HSSFWorkbook(stream);
            }
        }

        [Fact]
        public void InstructionSearch_LoadsTheQuote_AndMarksChangedLines()
        {
            Open();
            Assert.Empty(Search("S96501"));

            // S96501 brings customer 96501, rep 1 and billing address 96501, whose cutoff day 20
            // puts the billing date on the 20th of the document month.
            Assert.Equal("96501", Get<TextBox>("tbx_CustomerCode").Text);
            Assert.Equal("1", Combo("cmb_Sales").SelectedItem.Id);
            Assert.Equal("96501", Combo("cmb_Billing").SelectedItem.Id);
            Assert.Equal(new DateTime(2026, 10, 20), Get<CommonControlsLib.Controls.CustomDateTimePicker>("dtp_BillingDate").Value);
            Assert.Equal("Q96501" + Environment.NewLine, Get<TextBox>("tbx_EstimateNum").Text);
            Assert.Equal("S96501,試作品A,96501,3,1,1000|S96501,試作品B,96501,1,2,500", string.Join("|",
                Grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => string.Join(",", r.Cells["clm_InstructionsNumber"].Value,
                    r.Cells["clm_ModelName"].Value, r.Cells["clm_Detail"].Value, r.Cells["clm_Quantity"].Value, r.Cells["clm_Unit"].Value, r.Cells["clm_UnitPrice"].Value))));
            // Worked total: 3 × 1000 + 1 × 500 = 3500, plus 10% tax 350, gives 3,850.
            Assert.Equal(@"\ 3,850", Get<TextBox>("tbx_TotalAmount").Text);

            // A changed line turns red; the search's own values leave the labels black.
            Edit(0, "clm_Quantity", "5");
            Edit(1, "clm_Quantity", "1");
            // Row 0's quantity 5 differs from the quote's 3, so it turns red; row 1's 1 equals its
            // quote quantity, so it stays white.
            Assert.Equal(new[] { Color.Red, Color.White }, new[] { Grid.Rows[0].DefaultCellStyle.BackColor, Grid.Rows[1].DefaultCellStyle.BackColor });
            Assert.Empty(Dialogs.Answer(() => Call("dtp_DocumentDate_Validated", null, EventArgs.Empty)));
            // Validating the date and customer code again with the values the search set must not
            // mark them as changed.
            Call("tbx_CustomerCode_Validated", null, EventArgs.Empty);
            Assert.Equal(new[] { Color.Black, Color.Black }, new[] { Get<Label>("label4").ForeColor, Get<Label>("label10").ForeColor });

            // After a deleted line, the next line is still compared with its own quote line.
            DataGridViewRow first = Grid.Rows[0];
            // Rows.Remove does not raise UserDeletingRow, so the handler is called first, as the
            // grid would call it when a user deletes the row.
            Call("grid_UserDeletingRow", Grid, new DataGridViewRowCancelEventArgs(first));
            Grid.Rows.Remove(first);
            // Row 0 is now 試作品B, quoted at quantity 1, so entering 1 leaves it white; a check
            // against 試作品A's 3 would turn it red.
            Edit(0, "clm_Quantity", "1");
            Assert.Equal(Color.White, Grid.Rows[0].DefaultCellStyle.BackColor);
        }

        [Fact]
        public void InstructionSearch_WithoutCutoffDay_StillLoadsTheLines()
        {
            // Without cutoff day 1 on billing address 96501, no billing date can be derived.
            TestEnvironment.Sql("UPDATE 請求先マスター SET 締日1 = NULL WHERE 請求先no = 96501");
            Open();

            // Distinct is applied because a message may repeat; the two lines still load after
            // both messages.
            Assert.Equal(new[] { "締日1が設定されていません", "請求日が設定されていません" }, Search("S96501").Distinct());
            Assert.Equal(2, Grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
        }

        [Fact]
        public void InstructionSearch_ClearedDates_AreMarkedAsChanged()
        {
            Open();
            Assert.Empty(Search("S96501"));

            // The blank billing address clears both dates; leaving the date boxes marks them.
            Combo("cmb_Billing").ItemSelect(CommonProcessLib.CommonConstantClass._BlankCode);
            // SelectionChangeCommitted is raised only by a user's choice, so the handler is called
            // after ItemSelect.
            Call("cmb_Billing_SelectionChangeCommitted", null, EventArgs.Empty);
            Assert.Empty(Dialogs.Answer(() =>
            {
                Call("dtp_BillingDate_Validated", null, EventArgs.Empty);
                Call("dtp_DatePayment_Validated", null, EventArgs.Empty);
            }));
            // Both date labels turn red once their Validated handlers have run.
            Assert.Equal(new[] { Color.Red, Color.Red }, new[] { Get<Label>("label11").ForeColor, Get<Label>("label12").ForeColor });
        }

        [Fact]
        public void InstructionSearch_RejectsNumbersThatDoNotFit()
        {
            Open();
            // Eleven numbers exceed the limit of ten.
            Assert.Equal(new[] { "指示書番号が10件を超えています。" }, Search(string.Join("\r\n", Enumerable.Repeat("S96501", 11))));
            Assert.Equal(new[] { "データが見つかりませんでした" }, Search("S96599"));
            // S96501 and S96503 belong to customers 96501 and 96502.
            Assert.Equal(new[] { "顧客IDが一致しません" }, Search("S96501\r\nS96503"));
            // S96501 and S96502 share a customer, but their quotes name billing addresses 96501
            // and 96502.
            Assert.Equal(new[] { "請求先NOが一致しません" }, Search("S96501\r\nS96502"));
            // Customer 96502 has no billing address: OK answers the notice and No the follow-up
            // question about closing the form.
            var texts = Search("S96503", DialogResult.OK, DialogResult.No);
            Assert.Equal("顧客に対して、請求先が登録されていません。" + Environment.NewLine + "顧客登録画面で請求先を登録してください", texts[0]);
            Assert.Equal("売上入力画面を終了しますか？", texts[1]);
        }

        [Fact]
        public void ConfirmedSlip_WritesTheDeliveryNoteUnderTheNasFolder()
        {
            Directory.CreateDirectory(nasRoot);
            // The folder exists, so the note goes under the NAS path.
            Globals.InitParam.NAS.GeneralAffairsPath = nasRoot;
            Open();
            Fill(new object[] { "試作品A", 3, 1000 }, new object[] { "試作品B", 2, 500 });
            Edit(0, "clm_Detail", 96501);
            // Row 0 gets sales item 96501 and unit 1, which the note shows after the model name
            // and as the unit text.
            Edit(0, "clm_Unit", 1);

            // Yes to the note question, OK to the completion message.
            var texts = Register(DialogResult.Yes, DialogResult.OK);

            Assert.Equal(new[] { "納品書を出力しますか？", "登録が完了しました" }, texts);
            string slip = Get<TextBox>("tbx_SlipNum").Text;
            // The slip is stored with 請求flag 1 when its note is written;
            // PrivateVoucher_AsksBeforeItsDeliveryNote gets 0 after No.
            Assert.Equal(1, Scalar("SELECT 請求flag FROM 売上管理テーブル WHERE 伝票番号 = @p0", int.Parse(slip)));
            // The file lies in a fiscal-year folder, then year and month folders, and is named
            // from slip number, company name and document date.
            string file = Path.Combine(nasRoot, "2026年度", "2026", "10", slip + "_(株)テスト商事_20261010.xls");
            HSSFWorkbook book = Book(file);
            Assert.Equal("1", string.Join(",", Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i))));
            ISheet sheet = book.GetSheetAt(0);
            // Rows 2 to 5 of column 4 hold postal code, two address lines and the addressee, with
            // "(株)" written out and the honorific for 敬称 2 added.
            Assert.Equal(new[] { "100-0001", "東京都千代田区1-1", "テストビル2F", "株式会社テスト商事 御中" },
                Enumerable.Range(2, 4).Select(row => Text(sheet, 4, row)));
            Assert.Equal(new[] { "2026/10/10", "96501", "管理者", slip }, new[] { 36, 44, 53, 61 }.Select(col => Text(sheet, col, 5)));
            // Row 16 is the first line: 3 × 1000 = 3000; the yen sign is trimmed off before
            // comparing.
            Assert.Equal(new[] { "試作品A,設計", "3", "個", "1000.00", "3000" },
                new[] { 4, 33, 37, 40, 50 }.Select(col => Text(sheet, col, 16).TrimStart('￥', '¥')));
            Assert.Equal("試作品B", Text(sheet, 4, 17));
            // Row 34 totals: 3000 + 2 × 500 = 4000, 10% tax 400, total 4400.
            Assert.Equal(new[] { @"\ 4000", @"\ 400", @"\ 4400" }, new[] { 33, 46, 59 }.Select(col => Text(sheet, col, 34)));
        }

        [Fact]
        public void PrivateVoucher_AsksBeforeItsDeliveryNote()
        {
            Directory.CreateDirectory(nasRoot);
            Globals.InitParam.NAS.GeneralAffairsPath = nasRoot;
            Open();
            Fill(new object[] { "試作品A", 1, 1000 });
            Combo("cmb_Billing").ItemSelect("96502");
            // Billing address 96502 has 専用伝票 '1', which adds the second question.
            Call("cmb_Billing_SelectionChangeCommitted", null, EventArgs.Empty);

            // No to that question writes no file and leaves 請求flag at 0.
            var texts = Register(DialogResult.Yes, DialogResult.No, DialogResult.OK);

            Assert.Equal(new[] { "納品書を出力しますか？", "専用伝票です。発行しますか？", "登録が完了しました" }, texts);
            Assert.Equal(0, Scalar("SELECT 請求flag FROM 売上管理テーブル WHERE 伝票番号 = @p0", int.Parse(Get<TextBox>("tbx_SlipNum").Text)));
            Assert.Empty(Directory.GetFiles(nasRoot, "*.xls", SearchOption.AllDirectories));
        }

        [Fact]
        public void LongSlip_SplitsIntoPages_AndLandsLocallyWithoutTheNas()
        {
            // The path is set but the constructor deleted the folder, so the NAS folder is missing
            // when the note is written.
            Globals.InitParam.NAS.GeneralAffairsPath = nasRoot;
            Open();
            // 42 lines, each of quantity 1 at 100.
            Fill(Enumerable.Range(1, 42).Select(i => new object[] { "品" + i, 1, 100 }).ToArray());
            Get<TextBox>("tbx_Discount").Text = "50";
            // Leave is called directly because setting Text does not move focus.
            Call("tbx_Discount_Leave", null, EventArgs.Empty);

            var texts = Register(DialogResult.Yes, DialogResult.OK, DialogResult.OK);

            // The third message reports the missing NAS folder, and the note is written to the
            // local Slip folder instead.
            Assert.StartsWith(nasRoot + "は存在しません", texts[2]);
            string slip = Get<TextBox>("tbx_SlipNum").Text;
            HSSFWorkbook book = Book(Path.Combine(localSlips, slip + "_(株)テスト商事_20261010.xls"));
            // 18 lines on the first page, 24 on the next; the full second page pushes the discount
            // (and the totals) onto a third.
            Assert.Equal("1,2,3", string.Join(",", Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i))));
            // Row 33 of page 1 holds the 18th line, and rows 2 to 25 of page 2 the 19th to 42nd.
            Assert.Equal(new[] { "品18", "品19", "品42" }, new[] { Text(book.GetSheetAt(0), 4, 33), Text(book.GetSheetAt(1), 4, 2), Text(book.GetSheetAt(1), 4, 25) });
            ISheet last = book.GetSheetAt(2);
            // Page 3 has the discount line in row 25, column 4, and the total in row 26, column
            // 59.
            Assert.Equal(new[] { "出精値引き", @"\ 4570" }, new[] { Text(last, 4, 25), Text(last, 59, 26) });
        }
    }
}
