/*
 * Tests RegisterForm's Excel output, part drawings, data folder and quote import in a temporary
 * folder made current for each test, so the Excel and Img folders the form creates land there and
 * are deleted with it. The constructor seeds a salesperson, a customer, one row in each of four
 * masters and a colour, all with id 93031, and then opens the form. Dispose closes the form if it
 * is still open, restores the current directory and deletes rows by id and by the 指示書no prefix
 * 930309. The helpers add parts through the form's private dgvControl, fill the header, write
 * small JPEG and PDF files and read sheet cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonControlsLib.Controls;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using ProcessDirective;
using ProcessDirective.SubWindow;
using Tests.Support;
using Xunit;

namespace Tests.P003
{
    /// <summary>
    /// RegisterForm's Excel出力, part drawings, data folder and quote import, with rows 93030-93099
    /// and files in a working directory of the test's own.
    /// </summary>
    public class RegisterFormOutputTests : IDisposable
    {
        /// <summary>
        /// Each name fills the pattern {0}マスター with the columns {0}id and {0}名.
        /// </summary>
        private static readonly string[] Masters = { "材質硬度", "表面処理", "塗装仕様", "手配先" };
        /// <summary>
        /// Read when the instance is created, before the constructor changes the current directory.
        /// </summary>
        private readonly string savedDirectory = Directory.GetCurrentDirectory();
        /// <summary>
        /// A unique folder per test instance, deleted recursively by Dispose.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "p003out" + Guid.NewGuid().ToString("N"));
        private readonly RegisterForm form;

        public RegisterFormOutputTests()
        {
            TestEnvironment.Start();
            Cleanup();
            Directory.CreateDirectory(work);
            Directory.SetCurrentDirectory(work);
            TestEnvironment.Sql("INSERT INTO 社員マスター (社員id, 氏名, 権限コード) VALUES (93031, 'P003営業', '0')");
            TestEnvironment.Sql("INSERT INTO 顧客マスター (顧客id, 会社名, 取引区分) VALUES (93031, 'P003見積得意先', 1)");
            foreach (string m in Masters)
            {
                TestEnvironment.Sql(string.Format("INSERT INTO {0}マスター ({0}id, {0}名) VALUES ('93031', 'P003{0}')", m));
            }
            TestEnvironment.Sql("INSERT INTO 色マスター (色id, 区分, 色名) VALUES ('93031', '1', 'P003色')");
            form = Screen.Open<RegisterForm>();
        }

        public void Dispose()
        {
            // A test may already have closed the form, hence the check.
            if (!form.IsDisposed) Screen.Close(form);
            Directory.SetCurrentDirectory(savedDirectory);
            Cleanup();
            Directory.Delete(work, true);
        }

        private static void Cleanup()
        {
            // Detail rows are removed through their parent directives first, while the subquery
            // can still find those directives.
            TestEnvironment.Sql("DELETE FROM 業務詳細マスター WHERE 業務id IN (SELECT 業務id FROM 業務マスター WHERE 指示書no LIKE '930309%')");
            TestEnvironment.Sql("DELETE FROM 業務マスター WHERE 指示書no LIKE '930309%'");
            TestEnvironment.Sql("DELETE FROM 見積明細テーブル WHERE 見積番号 LIKE 'P003%'");
            TestEnvironment.Sql("DELETE FROM 見積管理テーブル WHERE 見積番号 LIKE 'P003%'");
            TestEnvironment.Sql("DELETE FROM 顧客ランクマスター WHERE 顧客id = 93031");
            TestEnvironment.Sql("DELETE FROM 顧客マスター WHERE 顧客id = 93031");
            foreach (string m in Masters)
            {
                TestEnvironment.Sql(string.Format("DELETE FROM {0}マスター WHERE {0}id = '93031'", m));
            }
            TestEnvironment.Sql("DELETE FROM 色マスター WHERE 色id = '93031'");
            TestEnvironment.Sql("DELETE FROM 社員マスター WHERE 社員id = 93031");
        }

        private T C<T>(string name) where T : Control
        {
            return Screen.Find<T>(form, name);
        }

        private DataGridView Grid
        {
            get { return C<DataGridView>("dgvPartsInfo"); }
        }

        private void AddPart(params object[] cells)
        {
            // Calls the private control's Insert with index RowCount - 1, placing the part ahead
            // of the grid's last row; the cells go as one array argument.
            object control = typeof(RegisterForm).GetField("dgvControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            control.GetType().GetMethod("Insert").Invoke(control, new object[] { Grid.RowCount - 1, cells });
        }

        private void Fill(string number)
        {
            C<TextBox>("txtDrctvNo").Text = number;
            C<ComboBox>("cmbClient").Text = "P003見積得意先";
            // Selects the operator by exact name, so a missing name gives index -1.
            C<ComboBox>("cmbOperate").SelectedIndex = C<ComboBox>("cmbOperate").FindStringExact("P003営業");
            C<CustomDateTimePicker>("dtpOrderDay").Value = new DateTime(2024, 6, 1);
            C<CustomDateTimePicker>("dtpDeliveryDay").Value = new DateTime(2024, 6, 10);
            // The delivery time goes into the mask as HHmm, so "1030" is 10:30.
            C<MaskedTextBox>("mskTxtDelTime").Text = "1030";
        }

        private string Jpeg(string name)
        {
            string path = Path.Combine(work, name);
            // Writes a blank 40×30 JPEG. The name may contain subfolders, which must already
            // exist.
            using (var bitmap = new Bitmap(40, 30))
            {
                bitmap.Save(path, ImageFormat.Jpeg);
            }
            return path;
        }

        private string Pdf(string name)
        {
            string path = Path.Combine(work, name);
            // Writes a small one-page PDF by hand, big enough to be converted.
            File.WriteAllText(path, "%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n2 0 obj<</Type/Pages/Kids[3 0 R]/Count 1>>endobj\n"
                + "3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 200 100]>>endobj\ntrailer<</Root 1 0 R>>\n%%EOF\n");
            return path;
        }

        private static string Cell(ISheet sheet, int row, int col)
        {
            // Takes 1-based row and column like the sheet's visible layout. It returns null for a
            // missing row or cell and reads the value only as text.
            ICell cell = sheet.GetRow(row - 1)?.GetCell(col - 1);
            return cell == null ? null : cell.StringCellValue;
        }

        [Fact]
        public void OutputExcel_WritesHeaderPartsAndDrawingsToTheExcelFolder()
        {
            Fill("930309001");
            C<TextBox>("txtJobName").Text = "P003試作";
            AddPart(null, null, "部品X", "", "3", "93031", "93031", "93031", "93031", "93031");
            AddPart(null, null, "部品Y", "", "", null, null, null, null, null);
            Screen.Choose(() => C<Button>("btnPicture1").PerformClick(), Jpeg("x.jpg"));

            List<string> texts = Screen.Click(form, "btnOutputExcel");

            // The file name joins 指示書no, job name and client, inside Excel under the current
            // directory.
            string file = Path.Combine(work, "Excel", "930309001_P003試作_P003見積得意先.xls");
            Assert.Equal(new[] { "Excelファイルを出力しました。\n" + file }, texts);
            using (var stream = File.OpenRead(file))
            {
                var book = new HSSFWorkbook(stream);
                ISheet sheet = book.GetSheetAt(0);
                Assert.Equal(new[] { "得意先", "P003見積得意先" }, new[] { Cell(sheet, 3, 1), Cell(sheet, 3, 2) });
                // The date is the picker text without its first two characters, plus the time,
                // e.g. "2024/06/10" becomes "24/06/10 10:30".
                Assert.Equal(new[] { "納入日", C<CustomDateTimePicker>("dtpDeliveryDay").Text.Substring(2) + " 10:30" }, new[] { Cell(sheet, 7, 1), Cell(sheet, 7, 2) });
                Assert.Equal(new[] { "指示書No", "930309001" }, new[] { Cell(sheet, 26, 1), Cell(sheet, 26, 2) });
                Assert.Equal(new[] { "部品数", "2" }, new[] { Cell(sheet, 28, 1), Cell(sheet, 28, 2) });
                // The first part row numbers the part 1 and resolves each 93031 id to its master
                // name.
                Assert.Equal(new[] { "1", "部品X", "", "3", "P003材質硬度", "P003色", "P003表面処理", "P003塗装仕様", "P003手配先" },
                             Enumerable.Range(1, 9).Select(col => Cell(sheet, 31, col)));
                Assert.Equal("部品Y", Cell(sheet, 32, 2));
                // Only two parts are written; row 34 starts with the first drawing's 部品1 label,
                // and the single picture is x.jpg.
                Assert.Null(Cell(sheet, 33, 2));
                Assert.Equal("部品1", Cell(sheet, 34, 1));
                Assert.Single(book.GetAllPictures());
            }
        }

        [Fact]
        public void OutputExcel_LeavesTheTimeOffWithoutOne_AndSkipsMissingDrawings()
        {
            // 26 header values, with the date at index 4 ending in a space.
            var datas = Enumerable.Range(0, 26).Select(i => "v" + i).ToArray();
            datas[4] = "24/06/10 ";
            var excel = new OutputExcel { isTxtDelTime = false };
            // No part rows, and ten drawing paths: the first names a file that does not exist and
            // the other nine are null. Any message box is answered.
            Dialogs.Answer(() => excel.outputExcelMain(datas, new string[0, 8], new[] { Path.Combine(work, "none.jpg") }.Concat(new string[9]).ToArray(),
                                                      1, "930309002", "J", "C"));
            using (var stream = File.OpenRead(Path.Combine(work, "Excel", "930309002_J_C.xls")))
            {
                var book = new HSSFWorkbook(stream);
                // Without a time, the trailing space is dropped from the date.
                Assert.Equal("24/06/10", Cell(book.GetSheetAt(0), 7, 2));
                // Missing and null drawings are skipped rather than failing the output.
                Assert.Empty(book.GetAllPictures());
            }
        }

        [Fact]
        public void Drawings_PdfAndJpegAreShown_SavedWithTheParts_AndShownAgainOnLookUp()
        {
            string pdf = Pdf("drawing.pdf");
            Directory.CreateDirectory(Path.Combine(work, "job01", "image"));
            string jpeg = Jpeg(Path.Combine("job01", "image", "photo.jpg"));
            Fill("930309003");
            AddPart(null, null, "部品P", "", "", null, null, null, null, null);
            AddPart(null, null, "部品J", "", "", null, null, null, null, null);
            Screen.Choose(() => C<Button>("btnGetDataName").PerformClick(), Path.Combine(work, "job01"));

            Assert.Empty(Screen.Choose(() => C<Button>("btnPicture1").PerformClick(), pdf));
            // the dialog opens in the data folder's image folder
            Assert.Empty(Screen.Choose(() => C<Button>("btnPicture2").PerformClick(), "photo.jpg"));
            // A PDF is converted to a JPEG of the same name in Img under the current directory.
            string converted = Path.Combine(work, "Img", "drawing.jpg");
            Assert.True(File.Exists(converted));
            Assert.NotNull(C<PictureBox>("pictureBox1").Image);
            // lblinvisible holds the file shown and invisiblEntrylbl the path to register, so a
            // PDF registers itself, not its conversion.
            Assert.Equal(new[] { converted, pdf }, new[] { C<Label>("lblinvisible1").Text, C<Label>("invisiblEntrylbl1").Text });
            Assert.Equal(new[] { jpeg, jpeg }, new[] { C<Label>("lblinvisible2").Text, C<Label>("invisiblEntrylbl2").Text });

            Assert.Equal(new[] { "データ登録が完了しました" }, Screen.Click(form, "btnRegist"));
            string parts = "FROM 業務詳細マスター WHERE 業務id = (SELECT 業務id FROM 業務マスター WHERE 指示書no = '930309003') AND 部品名称 = ";
            Assert.Equal(pdf, TestEnvironment.Scalar("SELECT 画像ファイルパス " + parts + "'部品P'"));
            Assert.Equal(jpeg, TestEnvironment.Scalar("SELECT 画像ファイルパス " + parts + "'部品J'"));

            // After the JPEG is gone, looking up the directive reports it as missing in the last
            // message and colours its slot pink, while the PDF is converted again.
            File.Delete(jpeg);
            C<TextBox>("txtDrctvNo").Text = "930309003";
            List<string> texts = Screen.Click(form, "btnDirectiveNoSrch");
            Assert.StartsWith("以下のファイルが見つかりませんでした。", texts.Last());
            Assert.Contains(jpeg, texts.Last());
            Assert.NotNull(C<PictureBox>("pictureBox1").Image);
            // Only the start of the name is checked, since the new conversion may get a different
            // file name.
            Assert.StartsWith(Path.Combine(work, "Img", "drawing"), C<Label>("lblinvisible1").Text);
            Assert.Equal(Color.Pink, C<PictureBox>("pictureBox2").BackColor);
        }

        [Fact]
        public void Drawings_APdfGhostscriptCannotReadIsRefusedWithAMessage()
        {
            string bad = Path.Combine(work, "broken.pdf");
            File.WriteAllText(bad, "not a pdf");
            // A file that cannot be converted is refused with one message and leaves the slot
            // empty.
            Assert.Equal(new[] { "変換できないPDFファイル形式です。" }, Screen.Choose(() => C<Button>("btnPicture1").PerformClick(), bad));
            Assert.Null(C<PictureBox>("pictureBox1").Image);
            Assert.Equal("", C<Label>("lblinvisible1").Text);
        }

        [Fact]
        public void Drawings_DeleteRemovesTheDrawingFromItsSlot()
        {
            Screen.Choose(() => C<Button>("btnPicture3").PerformClick(), Jpeg("d.jpg"));
            Assert.NotNull(C<PictureBox>("pictureBox3").Image);
            C<Button>("btnPicDelete3").PerformClick();
            Assert.Null(C<PictureBox>("pictureBox3").Image);
            // Both labels are cleared, so nothing for this slot remains to be registered.
            Assert.Equal(new[] { "", "" }, new[] { C<Label>("lblinvisible3").Text, C<Label>("invisiblEntrylbl3").Text });
        }

        [Fact]
        public void DataFolder_ShowsItsNameAndOffersTheProductionFiles()
        {
            string folder = Path.Combine(work, "job01");
            Directory.CreateDirectory(Path.Combine(folder, "production"));
            File.WriteAllText(Path.Combine(folder, "production", "a.stl"), "a");
            File.WriteAllText(Path.Combine(folder, "production", "b.stl"), "b");

            Assert.Empty(Screen.Choose(() => C<Button>("btnGetDataName").PerformClick(), folder));
            Assert.Equal("job01", C<TextBox>("txtDataFolder").Text);
            // The first part's data combo offers a blank plus every file in production; the order
            // is sorted here because the test does not rely on it.
            Assert.Equal(new[] { "", "a.stl", "b.stl" }, DataNames().OrderBy(n => n, StringComparer.Ordinal));

            string bare = Path.Combine(work, "job02");
            Directory.CreateDirectory(bare);
            List<string> texts = Screen.Choose(() => C<Button>("btnGetDataName").PerformClick(), bare);
            // A folder without production gives one message and leaves only the blank choice.
            Assert.StartsWith("production フォルダを見つける事が出来ない為", Assert.Single(texts));
            Assert.Equal(new[] { "" }, DataNames());
        }

        private IEnumerable<string> DataNames()
        {
            // Column 3 of the first grid row is the data-name combo cell.
            return ((DataGridViewComboBoxCell)Grid.Rows[0].Cells[3]).Items.Cast<object>().Select(item => item.ToString()).ToList();
        }

        [Fact]
        public void Quote_PickedFromTheListFillsTheHeader_AndIsFlaggedOnRegister()
        {
            // A quote for customer 93031 with 状態フラグ '0'; its detail lines total 3×100 + 2×50 =
            // 400.
            TestEnvironment.Sql("INSERT INTO 見積管理テーブル (見積番号, 発行年月, 発行連番, 顧客id, 見積内容, 受渡場所, 支払い条件, 営業担当者, 有効期限日数, 有効期限, 見積発行日, 更新日時, 状態フラグ) "
                + "VALUES ('P003-Q1', '202406', 1, 93031, 'P003見積品', 1, 1, 93031, 30, '2024-07-01', '2024-06-01', now(), '0')");
            TestEnvironment.Sql("INSERT INTO 見積明細テーブル (見積番号, グループ番号, シーケンス番号, 品名, 詳細, 数量, 単位, 単価) "
                + "VALUES ('P003-Q1', 1, 1, 'A', 0, 3, 1, 100), ('P003-Q1', 1, 2, 'B', 0, 2, 1, 50)");

            // Every 50 ms while the list dialog is open, selects the P003-Q1 row and clicks 選択;
            // ticks before the dialog appears do nothing.
            Dialogs.Run(() => C<Button>("btn_QuoteListScreen").PerformClick(), 50, texts =>
            {
                QuoteDataReferenceForm list = Application.OpenForms.OfType<QuoteDataReferenceForm>().FirstOrDefault(f => f.Visible);
                if (list == null) return;
                DataGridView grid = list.Controls.OfType<DataGridView>().Single();
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "P003-Q1").Cells[0];
                list.Controls.OfType<Button>().Single(b => b.Text == "選択").PerformClick();
            });

            // Picking the quote fills the number, content as job name, customer, salesperson and
            // the total of 400.
            Assert.Equal(new[] { "P003-Q1", "P003見積品", "P003見積得意先", "P003営業", "400" },
                         new[] { "txtEstimation", "txtJobName", "cmbClient", "cmbOperate", "txtEstimationPrize" }.Select(n => C<Control>(n).Text));

            Fill("930309004");
            Assert.Equal(new[] { "データ登録が完了しました" }, Screen.Click(form, "btnRegist"));
            // Registering the directive marks the quote with 状態フラグ '1'.
            Assert.Equal("1", TestEnvironment.Scalar("SELECT 状態フラグ FROM 見積管理テーブル WHERE 見積番号 = 'P003-Q1'"));
        }
    }
}
