/*
 * Base for the SalesInputForm tests. It makes the process report a command line with staff
 * argument "1", seeds 965xx customers, billing addresses, a sales item, 業務 rows and quotes, and
 * opens the form on request. The constructor must run before Open, and Open before any helper,
 * because Get, Set, Call and Grid reach the form's private members by reflection through the form
 * field. Dispose undoes the setup: the form is closed and disposed, the rows deleted, and the
 * host's command line and current directory put back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SalesInput;
using Tests.Support;

namespace Tests.P006
{
    /// <summary>
    /// Opens SalesInputForm as PayMaster does, on the test's own rows (ids 965xx), with the
    /// command line "PayMaster.exe 1" that the login program would give.
    /// </summary>
    public abstract class SalesInputFixture : IDisposable
    {
        // The form reads the staff id from the process command line itself.
        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        /// <summary>
        /// Field initializers run before the constructor body, so these hold the host's arguments
        /// and directory before the constructor replaces them.
        /// </summary>
        private readonly string[] hostArgs = Environment.GetCommandLineArgs();
        private readonly string hostDirectory = Environment.CurrentDirectory;
        protected SalesInputForm form;

        protected SalesInputFixture()
        {
            // Mono's runtime entry point installs two arguments, a program name and the staff id
            // "1", so Environment.GetCommandLineArgs returns them to the form.
            mono_runtime_set_main_args(2, new[] { "PayMaster.exe", "1" });
            TestEnvironment.Start();
            // Relative paths then resolve against the test assembly's folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Application.DoEvents();
            // Old 965xx rows are deleted first so a failed earlier run cannot break the inserts.
            DeleteRows();
            // Customer 96501 has two billing addresses: 96501 with cutoff day 20 and 96502 with
            // 専用伝票 '1'; customer 96502 has none. Q96501 and Q96502 belong to customer 96501 but
            // name different billing addresses, and Q96503 belongs to customer 96502 with none.
            TestEnvironment.Sql(
                "INSERT INTO 顧客マスター (顧客id, 会社名, 取引区分) VALUES (96501, '(株)テスト商事', 1), (96502, '請求先なし工業', 1);" +
                "INSERT INTO 請求先マスター (請求先no, 顧客id, 請求先名, 郵便番号, 住所1, 住所2, 締日1, 締日2, 端数処理, 回収予定月数, 回収予定日数, 課税方法, 税率, 専用伝票, 敬称) VALUES" +
                " (96501, 96501, '(株)テスト商事', '100-0001', '東京都千代田区1-1', 'テストビル2F', 20, NULL, 0, 1, 31, 1, '1', '0', 2)," +
                " (96502, 96501, 'テスト商事 大阪', '530-0001', '大阪市北区1-1', '', 0, NULL, 1, 0, 0, 2, '1', '1', 1);" +
                "INSERT INTO 売上項目マスター VALUES (96501, '設計', 3, '設計', 2, '3D設計');" +
                "INSERT INTO 業務マスター (業務id, 指示書no, 見積書no, 顧客id, 担当者id) VALUES" +
                " (96501, 'S96501', 'Q96501', 96501, 7), (96502, 'S96502', 'Q96502', 96501, 7), (96503, 'S96503', 'Q96503', 96502, 7);" +
                "INSERT INTO 見積管理テーブル (見積番号, 発行年月, 発行連番, 顧客id, 請求先no, 受渡場所, 支払い条件, 営業担当者, 有効期限日数, 有効期限, 見積発行日, 更新日時) VALUES" +
                " ('Q96501', '202610', 1, 96501, 96501, 0, 0, 1, 30, '2026-11-01', '2026-10-01', now())," +
                " ('Q96502', '202610', 2, 96501, 96502, 0, 0, 1, 30, '2026-11-01', '2026-10-01', now())," +
                " ('Q96503', '202610', 3, 96502, NULL, 0, 0, 1, 30, '2026-11-01', '2026-10-01', now());" +
                "INSERT INTO 見積明細テーブル VALUES ('Q96501', 1, 1, '試作品A', 96501, 3, 1, 1000), ('Q96501', 1, 2, '試作品B', 96501, 1, 2, 500)," +
                " ('Q96502', 1, 1, '試作品C', 96501, 1, 1, 100), ('Q96503', 1, 1, '試作品D', 96501, 1, 1, 100);");
        }

        public virtual void Dispose()
        {
            if (form != null && !form.IsDisposed)
            {
                // The private _isClose field is set before Close, and any dialog raised while
                // closing is answered through Dialogs.Answer.
                Set("_isClose", true);
                Dialogs.Answer(() => form.Close());
                form.Dispose();
            }
            DeleteRows();
            Application.DoEvents();
            // The saved host arguments are restored only after the form is gone.
            mono_runtime_set_main_args(hostArgs.Length, hostArgs);
            Environment.CurrentDirectory = hostDirectory;
        }

        private static void DeleteRows()
        {
            // Child rows go first: sale lines through their slips, sale details through their
            // sales, then sales, slips, quote lines, quotes, 業務, sales items, billing addresses
            // and customers.
            TestEnvironment.Sql(
                "DELETE FROM 売上明細テーブル WHERE 伝票番号 IN (SELECT 伝票番号 FROM 売上管理テーブル WHERE 顧客id BETWEEN 96500 AND 96599);" +
                "DELETE FROM 売上詳細マスター WHERE 売上id IN (SELECT 売上id FROM 売上マスター WHERE 業務id BETWEEN 96500 AND 96599);" +
                "DELETE FROM 売上マスター WHERE 業務id BETWEEN 96500 AND 96599;" +
                "DELETE FROM 売上管理テーブル WHERE 顧客id BETWEEN 96500 AND 96599;" +
                "DELETE FROM 見積明細テーブル WHERE 見積番号 LIKE 'Q965%'; DELETE FROM 見積管理テーブル WHERE 見積番号 LIKE 'Q965%';" +
                "DELETE FROM 業務マスター WHERE 業務id BETWEEN 96500 AND 96599; DELETE FROM 売上項目マスター WHERE 売上項目id BETWEEN 96500 AND 96599;" +
                "DELETE FROM 請求先マスター WHERE 請求先no BETWEEN 96500 AND 96599; DELETE FROM 顧客マスター WHERE 顧客id BETWEEN 96500 AND 96599;");
        }

        /// <summary>
        /// Opens the form (its Load reads the lists) on document date 2026/10/10 (10% tax).
        /// </summary>
        protected SalesInputForm Open()
        {
            form = new SalesInputForm();
            Dialogs.Answer(() => form.Show());
            // Setting Value in code does not raise Validated, which fires when focus leaves the
            // picker, so the handler is called directly with a null sender.
            Get<CommonControlsLib.Controls.CustomDateTimePicker>("dtp_DocumentDate").Value = new DateTime(2026, 10, 10);
            Call("dtp_DocumentDate_Validated", null, EventArgs.Empty);
            return form;
        }

        protected T Get<T>(string name)
        {
            // Reads a private instance field; with a wrong name GetField returns null and the call
            // throws.
            return (T)typeof(SalesInputForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        protected void Set(string name, object value)
        {
            typeof(SalesInputForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        protected object Call(string name, params object[] args)
        {
            // The first private method with that name and argument count is taken; Call("x", null,
            // EventArgs.Empty) passes two arguments, a null sender and the event args.
            MethodInfo method = typeof(SalesInputForm).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(form, args);
        }

        protected DataGridView Grid { get { return Get<DataGridView>("grid"); } }

        protected CommonControlsLib.Controls.CustomComboBox Combo(string name)
        {
            return Get<CommonControlsLib.Controls.CustomComboBox>(name);
        }

        /// <summary>
        /// Types a value into a grid cell (a combo column gets its value picked in the drop-down).
        /// </summary>
        protected void Edit(int row, string column, object value)
        {
            Grid.CurrentCell = Grid[column, row];
            Grid.BeginEdit(true);
            // A combo editor takes the value through SelectedValue, any other editor the value's
            // text, so a null value works only in a combo column.
            if (Grid.EditingControl is ComboBox combo) combo.SelectedValue = value;
            else Grid.EditingControl.Text = value.ToString();
            // EndEdit runs inside Dialogs.Answer because the grid's checks may show a message.
            Dialogs.Answer(() => { Grid.EndEdit(); Application.DoEvents(); });
        }

        /// <summary>
        /// Picks the customer and a sales rep, and types one line per (name, quantity, price).
        /// </summary>
        protected void Fill(params object[][] lines)
        {
            // Customer 96501 and rep "1" are picked before the lines; line i fills grid row i with
            // name, quantity and unit price.
            Combo("cmb_CustomerName").ItemSelect("96501");
            Combo("cmb_Sales").ItemSelect("1");
            for (int i = 0; i < lines.Length; i++)
            {
                Edit(i, "clm_ModelName", lines[i][0]);
                Edit(i, "clm_Quantity", lines[i][1]);
                Edit(i, "clm_UnitPrice", lines[i][2]);
            }
        }

        protected List<string> Register(params DialogResult[] answers)
        {
            // The answers go to the registration dialogs in turn and their texts are returned.
            return Dialogs.Answer(() => Get<Button>("btn_Registration").PerformClick(), answers);
        }

        protected static object Scalar(string sql, params object[] values)
        {
            return TestEnvironment.Scalar(sql, values);
        }
    }
}
