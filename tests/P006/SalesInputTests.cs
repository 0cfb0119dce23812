using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonClassLib;
using DatType.MasterCustomerReg;
using SalesInput;
using Tests.Support;
using Xunit;

namespace Tests.P006
{
    /// <summary>
    /// PayMaster's menu and a new slip in SalesInputForm (issue 8).
    /// </summary>
    public class SalesInputTests : SalesInputFixture
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static bool MessageOpen()
        {
            return Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm");
        }

        /// <summary>
        /// Runs the action; while it blocks, clicks the button of the form of type F whenever no
        /// message box is open (at most `clicks` times).
        /// </summary>
        private static List<string> WhileOpen<F>(Action action, string button, int clicks, Action<F> check, params DialogResult[] answers) where F : Form
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                F open = Application.OpenForms.OfType<F>().FirstOrDefault(f => f.Visible);
                if (open == null || MessageOpen() || clicks == 0) return;
                clicks--;
                check(open);
                Field<Button>(open, button).PerformClick();
            };
            timer.Start();
            try
            {
                return Dialogs.Answer(action, answers);
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void Menu_ShowsRevision_OpensSalesInput_AndClosingAsksFirst()
        {
            TestEnvironment.Start();
            using (var menu = new PayMaster.PayMaster())
            {
                menu.Show();
                Assert.Equal("会計管理 [Rev 1.0.0]", menu.Text);

                var texts = WhileOpen<SalesInputForm>(() => Field<Button>(menu, "btn_SalesInput").PerformClick(),
                    "btn_Cancel", 2, f => Assert.NotEmpty(Field<CommonControlsLib.Controls.CustomComboBox>(f, "cmb_CustomerName").Items),
                    DialogResult.No, DialogResult.Yes);

                // 取消 asks twice: No keeps the form open, Yes closes it.
                Assert.Equal(new[] { "売上入力画面を終了しますか？", "売上入力画面を終了しますか？" }, texts);
                Assert.Empty(Application.OpenForms.OfType<SalesInputForm>());
            }
        }

        [Fact]
        public void NewSlip_IsSavedWithItsLinesAndSalesRecords()
        {
            Open();
            Fill(new object[] { "試作品A", 3, 1000 }, new object[] { "試作品B", 2, 500 });
            Edit(0, "clm_InstructionsNumber", "S96501");
            Edit(0, "clm_Detail", 96501);
            Edit(0, "clm_Unit", 1);
            // A 詳細 not in the list, typed into the editor and left with Tab.
            Grid.CurrentCell = Grid["clm_Detail", 1];
            Grid.BeginEdit(true);
            Grid.EditingControl.Text = "手加工";
            Assert.Empty(Dialogs.Answer(() => GridInput.Press(Grid.EditingControl, Keys.Tab)));

            // The customer brings its first billing address, its terms and its tax.
            Assert.Equal("96501", Get<TextBox>("tbx_CustomerCode").Text);
            Assert.Equal("96501", Get<TextBox>("txb_Billing").Text);
            Assert.Equal(new DateTime(2026, 10, 20), Get<CommonControlsLib.Controls.CustomDateTimePicker>("dtp_BillingDate").Value);
            Assert.Equal(new DateTime(2026, 11, 30), Get<CommonControlsLib.Controls.CustomDateTimePicker>("dtp_DatePayment").Value);
            Assert.Equal(@"\ 4,400", Get<TextBox>("tbx_TotalAmount").Text);

            // The second billing address typed as its number (締日1 0: billed on the document date).
            Get<TextBox>("txb_Billing").Text = "96502";
            Call("txb_Billing_Validating", null, new System.ComponentModel.CancelEventArgs());
            Assert.Equal("96502", Combo("cmb_Billing").SelectedItem.Id);

            var texts = Register(DialogResult.No, DialogResult.OK);

            Assert.Equal(new[] { "納品書を出力しますか？", "登録が完了しました" }, texts);
            Assert.True(form.IsDisposed);
            int slip = int.Parse(Get<TextBox>("tbx_SlipNum").Text);
            Assert.Equal(1L, Scalar("SELECT count(*) FROM 売上管理テーブル WHERE 伝票番号 = @p0 AND 顧客id = 96501 AND 請求先no = 96502" +
                " AND 営業担当id = 1 AND 入力社員id = 1 AND 請求flag = 0 AND 請求日 = '2026-10-10' AND 通貨flag = 0", slip));
            Assert.Equal("試作品A,3,1,1000,1100,S96501,96501|試作品B,2,0,500,550,,手加工", Scalar(
                "SELECT string_agg(concat_ws(',', 品名, 数量, 単位, 単価, 単価消費税, 指示書no, 明細内容), '|' ORDER BY 詳細番号) FROM 売上明細テーブル WHERE 伝票番号 = @p0", slip));
            Assert.Equal("3,設計,2,3,1000", Scalar("SELECT concat_ws(',', d.工程no, d.工程, d.工程詳細no, d.数量, d.アットマーク) FROM 売上マスター m" +
                " JOIN 売上詳細マスター d ON d.売上id = m.売上id WHERE m.業務id = 96501 AND m.伝票番号 = @p0", slip));
        }

        [Fact]
        public void AutoDates_FollowCutoffDaysAndRecoveryTerms()
        {
            Open();
            Get<TextBox>("tbx_CustomerCode").Text = "96501";
            Call("tbx_CustomerCode_Validating", null, new System.ComponentModel.CancelEventArgs());
            Assert.Equal("96501", Combo("cmb_CustomerName").SelectedItem._Code);
            var document = Get<CommonControlsLib.Controls.CustomDateTimePicker>("dtp_DocumentDate");
            var billing = Get<CommonControlsLib.Controls.CustomDateTimePicker>("dtp_BillingDate");
            var payment = Get<CommonControlsLib.Controls.CustomDateTimePicker>("dtp_DatePayment");
            Func<DateTime, DateTime?[]> auto = date =>
            {
                document.Value = date;
                Get<Button>("btn_CutoffDateAuto").PerformClick();
                Get<Button>("btn_DatePaymentAuto").PerformClick();
                return new[] { billing.Value, payment.Value };
            };

            // 締日1 20 only; payment one month later on the 31st (the month's last day).
            Assert.Equal(new DateTime?[] { new DateTime(2026, 11, 20), new DateTime(2026, 12, 31) }, auto(new DateTime(2026, 10, 25)));
            // 締日1 10 and 締日2 25.
            var terms = Get<MasterCustomerRegData>("_MasterCustomerRegData");
            terms.CutoffDate1 = 10;
            terms.CutoffDate2 = 25;
            Assert.Equal(new DateTime(2026, 10, 25), auto(new DateTime(2026, 10, 15))[0]);
            Assert.Equal(new DateTime(2026, 10, 25), auto(new DateTime(2026, 10, 25))[0]);
            Assert.Equal(new DateTime(2026, 11, 10), auto(new DateTime(2026, 10, 28))[0]);

            // 締日1 0: the billing date is the document date; no months, no day: payment the same day.
            Combo("cmb_Billing").ItemSelect("96502");
            Call("cmb_Billing_SelectionChangeCommitted", null, EventArgs.Empty);
            Assert.Equal(new DateTime?[] { new DateTime(2026, 10, 28), new DateTime(2026, 10, 28) }, auto(new DateTime(2026, 10, 28)));

            terms = Get<MasterCustomerRegData>("_MasterCustomerRegData");
            terms.CutoffDate1 = null;
            Assert.Equal(new[] { "締日1が設定されていません" }, Dialogs.Answer(() => Get<Button>("btn_CutoffDateAuto").PerformClick()));
            billing.Value = null;
            Assert.Equal(new[] { "請求日が設定されていません" }, Dialogs.Answer(() => Get<Button>("btn_DatePaymentAuto").PerformClick()));
        }

        [Fact]
        public void Totals_FollowTaxationMethodCategoryAndRounding()
        {
            Open();
            Fill(new object[] { "A", 3, 333 }, new object[] { "B", 1, 111 });
            Func<string> totals = () => string.Join(" / ", Get<TextBox>("tbx_TotalTax").Text, Get<TextBox>("txb_Amount_Hidde").Text, Get<TextBox>("tbx_TotalAmount").Text);
            Action<string> category = id =>
            {
                Combo("cmb_TaxCategory").ItemSelect(id);
                Call("cmb_TaxCategory_SelectionChangeCommitted", null, EventArgs.Empty);
            };

            // 外税, 明細課税: the tax of each line (99.9 → 99, 11.1 → 11) is truncated (端数処理 0).
            Assert.Equal(@"\ 1,110 / \ 110 / \ 1,220", totals());
            // 合計課税: the tax of the total.
            category("2");
            Assert.Equal(@"\ 1,110 / \ 111 / \ 1,221", totals());
            // 非課税: no total.
            category("3");
            Assert.Equal("-", Get<TextBox>("tbx_TotalAmount").Text);

            // A document date before 2019/10/01 takes the 8% row of 消費税テーブル.
            Get<CommonControlsLib.Controls.CustomDateTimePicker>("dtp_DocumentDate").Value = new DateTime(2019, 9, 30);
            Call("dtp_DocumentDate_Validated", null, EventArgs.Empty);
            category("1");
            Assert.Equal(@"\ 1,110 / \ 87 / \ 1,197", totals());
            Get<CommonControlsLib.Controls.CustomDateTimePicker>("dtp_DocumentDate").Value = new DateTime(2026, 10, 10);
            Call("dtp_DocumentDate_Validated", null, EventArgs.Empty);

            // 端数処理 1 rounds each line's tax up; the discount comes off the total.
            Get<MasterCustomerRegData>("_MasterCustomerRegData").Fraction = 1;
            Get<TextBox>("tbx_Discount").Text = "20";
            category("1");
            Assert.Equal(@"\ 1,110 / \ 112 / \ 1,202", totals());

            // 内税 (billing 96502): a price typed with tax is stored without it.
            Combo("cmb_Billing").ItemSelect("96502");
            Call("cmb_Billing_SelectionChangeCommitted", null, EventArgs.Empty);
            Assert.False(Combo("cmb_TaxCategory").Enabled);
            Edit(0, "clm_UnitPrice", "1100");
            SalesInputData line = Get<List<SalesInputData>>("_SalesListDatas")[0];
            Assert.Equal(new double?[] { 1000, 1100 }, new[] { line.UnitPrice, line.UnitPriceTax });
        }

        [Fact]
        public void Register_ChecksTheInputFirst()
        {
            Open();
            Func<string> register = () => string.Join("|", Register());

            Combo("cmb_Sales").SelectedIndex = 0;
            Assert.Equal("顧客 が選択されていません", register());
            Combo("cmb_CustomerName").ItemSelect("96501");
            Assert.Equal("営業担当 が選択されていません", register());
            Combo("cmb_Sales").ItemSelect("1");
            Combo("cmb_Billing").ItemSelect(CommonProcessLib.CommonConstantClass._BlankCode);
            Assert.Equal("請求先 が選択されていません", register());
            Combo("cmb_Billing").ItemSelect("96501");
            Assert.Equal("登録できるデータがありません", register());
            Edit(0, "clm_InstructionsNumber", "S96599");
            Edit(0, "clm_Detail", 96501);
            Assert.Equal("指示書番号の1行目。存在しない指示書番号です", register());
            Edit(0, "clm_InstructionsNumber", "S96501");
            Edit(0, "clm_ModelName", "試作品A");
            Assert.Equal("数量の1行目が入力されていません", register());

            Assert.Equal(0L, Scalar("SELECT count(*) FROM 売上管理テーブル WHERE 顧客id = 96501"));

            // A save that fails (the line's 売上項目 is gone) keeps the screen, shown as PayMaster
            // shows it, with its input: once the item is back, the same input is saved.
            Set("_isClose", true);
            form.Close();
            int tries = 0;
            var texts = WhileOpen<SalesInputForm>(() => new SalesInputForm().ShowDialog(), "btn_Registration", 2, f =>
            {
                form = f;
                if (tries++ == 0)
                {
                    Fill(new object[] { "試作品A", 1, 1000 });
                    Edit(0, "clm_InstructionsNumber", "S96501");
                    Edit(0, "clm_Detail", 96501);
                    TestEnvironment.Sql("DELETE FROM 売上項目マスター WHERE 売上項目id = 96501");
                }
                else TestEnvironment.Sql("INSERT INTO 売上項目マスター VALUES (96501, '設計', 3, '設計', 2, '3D設計')");
            }, DialogResult.No, DialogResult.OK, DialogResult.No, DialogResult.OK);
            Assert.Equal(new[] { "納品書を出力しますか？", "There is no row at position 0.", "納品書を出力しますか？", "登録が完了しました" }, texts);
            Assert.Equal("試作品A", Scalar("SELECT string_agg(品名, ',') FROM 売上明細テーブル WHERE 伝票番号 = @p0", int.Parse(Get<TextBox>("tbx_SlipNum").Text)));
        }

        [Fact]
        public void ExchangeRate_ConvertsThePricesAndIsSaved()
        {
            Open();
            Fill(new object[] { "Lens", 2, 10 });
            Combo("cmb_TaxationMethod").ItemSelect("3");
            Call("cmb_TaxationMethod_SelectionChangeCommitted", null, EventArgs.Empty);
            Assert.True(Get<GroupBox>("grb_Currency").Enabled);

            // The other currency keeps its prices; the rate converts prices into yen.
            Get<RadioButton>("rbn_Dol").Checked = true;
            Assert.False(Get<Button>("btn_Rate").Enabled);
            Get<RadioButton>("rbn_En").Checked = true;
            Assert.Equal(new[] { "為替レートが入力されていません" }, Dialogs.Answer(() => Get<Button>("btn_Rate").PerformClick()));
            // Each conversion starts again from the price in the other currency.
            Get<TextBox>("tbx_Rate").Text = "1l0";
            Get<Button>("btn_Rate").PerformClick();
            Get<TextBox>("tbx_Rate").Text = "110";
            Get<Button>("btn_Rate").PerformClick();
            Get<Button>("btn_Rate").PerformClick();
            Assert.Equal(1100.0, Grid["clm_UnitPrice", 0].Value);
            // A price typed after a conversion is the one the next conversion starts from.
            Edit(0, "clm_UnitPrice", 12);
            Get<Button>("btn_Rate").PerformClick();
            Assert.Equal(1320.0, Grid["clm_UnitPrice", 0].Value);

            Register(DialogResult.No, DialogResult.OK);
            int slip = int.Parse(Get<TextBox>("tbx_SlipNum").Text);
            Assert.Equal("0,110,3|1320,12", Scalar("SELECT concat_ws(',', k.通貨flag, k.為替レート, k.課税方法) || '|' || concat_ws(',', m.単価, m.単価ドル)" +
                " FROM 売上管理テーブル k JOIN 売上明細テーブル m ON m.伝票番号 = k.伝票番号 WHERE k.伝票番号 = @p0", slip));
        }

        [Fact]
        public void EditedSlip_NewInstructionLine_LeavesOtherSlipsSalesRecords()
        {
            Func<string, int> save = number =>
            {
                Open();
                Fill(new object[] { "試作品A", 1, 1000 });
                Edit(0, "clm_InstructionsNumber", number);
                Edit(0, "clm_Detail", 96501);
                Register(DialogResult.No, DialogResult.OK);
                return int.Parse(Get<TextBox>("tbx_SlipNum").Text);
            };
            // A slip of typed lines: the 売上詳細ids kept for its lines are taken by the next two slips' sales records.
            Open();
            Fill(new object[] { "試作品T", 1, 100 }, new object[] { "試作品U", 1, 100 });
            Edit(0, "clm_Detail", 96501);
            Edit(1, "clm_Detail", 96501);
            Register(DialogResult.No, DialogResult.OK);
            int typed = int.Parse(Get<TextBox>("tbx_SlipNum").Text);
            int first = save("S96501"), second = save("S96502");

            // The first slip, edited, gets a line of another instruction number: its sales record
            // takes a new id, not the one after the first slip's own (the second slip's).
            form = new SalesInputForm(first);
            Dialogs.Answer(() => form.Show());
            Edit(1, "clm_ModelName", "試作品C");
            Edit(1, "clm_Quantity", 1);
            Edit(1, "clm_UnitPrice", 100);
            Edit(1, "clm_InstructionsNumber", "S96503");
            Edit(1, "clm_Detail", 96501);
            Assert.Equal("登録が完了しました", Register(DialogResult.No, DialogResult.OK).Last());

            // The typed slip, edited, loses its first line and gives its second an instruction
            // number, keeping its 詳細: the other slips' sales records stay, and its own group gets
            // new ids and the 工程 of that 詳細.
            form = new SalesInputForm(typed);
            Dialogs.Answer(() => form.Show());
            GridInput.ClickRowHeader(Grid, 0, MouseButtons.Left);
            Dialogs.Answer(() => GridInput.Press(Grid, Keys.Delete));
            Edit(0, "clm_InstructionsNumber", "S96503");
            Assert.Equal("登録が完了しました", Register(DialogResult.No, DialogResult.OK).Last());
            Assert.Equal("設計/2/3D設計", Scalar("SELECT d.工程 || '/' || d.工程詳細no || '/' || d.工程詳細 FROM 売上マスター m" +
                " JOIN 売上詳細マスター d ON d.売上id = m.売上id WHERE m.伝票番号 = @p0", typed));

            Assert.Equal("96501:1,96502:2,96503:1,96503:3", Scalar("SELECT string_agg(m.業務id || ':' || CASE m.伝票番号 WHEN @p0 THEN 1 WHEN @p1 THEN 2 WHEN @p2 THEN 3 END, ','" +
                " ORDER BY m.業務id, m.伝票番号 = @p2) FROM 売上マスター m JOIN 売上詳細マスター d ON d.売上id = m.売上id WHERE m.業務id BETWEEN 96500 AND 96599", first, second, typed));
        }

        [Fact]
        public void DeletedLine_IsLeftOutOfTheSave()
        {
            Open();
            Fill(new object[] { "試作品A", 1, 1000 }, new object[] { "試作品B", 1, 500 });
            Edit(0, "clm_InstructionsNumber", "S96501");
            Edit(0, "clm_Detail", 96501);
            Edit(2, "clm_ModelName", "試作品C");

            // Delete on a line selected by its header, as the grid receives them: an incomplete
            // line and a line with sales records go, the totals follow.
            foreach (int row in new[] { 2, 0 })
            {
                GridInput.ClickRowHeader(Grid, row, MouseButtons.Left);
                Assert.Empty(Dialogs.Answer(() => GridInput.Press(Grid, Keys.Delete)));
            }
            Assert.Equal(new object[] { "試作品B" }, Grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["clm_ModelName"].Value));
            Assert.Equal(@"\ 550", Get<TextBox>("tbx_TotalAmount").Text);
            var texts = Register(DialogResult.No, DialogResult.OK);

            Assert.Equal("登録が完了しました", texts.Last());
            int slip = int.Parse(Get<TextBox>("tbx_SlipNum").Text);
            Assert.Equal("試作品B", Scalar("SELECT string_agg(品名, ',') FROM 売上明細テーブル WHERE 伝票番号 = @p0", slip));
            Assert.Equal(0L, Scalar("SELECT count(*) FROM 売上マスター WHERE 伝票番号 = @p0", slip));
        }

        [Fact]
        public void CustomerMaster_OpensOnTheChosenCustomer()
        {
            Open();
            Assert.Equal(new[] { "顧客を選択してください" }, Dialogs.Answer(() => Get<Button>("btn_CustomerMaster").PerformClick()));

            Combo("cmb_CustomerName").ItemSelect("96501");
            string shown = null;
            WhileOpen<MasutaMentenansu.MasterCustomerReg.MasterCustomerRegForm>(() => Get<Button>("btn_CustomerMaster").PerformClick(),
                "btn_Close", 1, f => shown = Field<Label>(f, "lbl_CustomerName").Text + "|" + string.Join(",",
                    Field<DataGridView>(f, "grid_Invoice").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value)));

            Assert.Equal("(株)テスト商事|96501 (株)テスト商事,96502 テスト商事 大阪", shown);
        }
    }
}
