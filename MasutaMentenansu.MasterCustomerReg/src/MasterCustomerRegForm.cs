/*
 * Shows one customer's company name and its billing destinations in a read-only grid, and only
 * when the form is opened from sales input. The constructor stores the mode and customer code, and
 * InitializeComponent hooks the Load event. On Load the form connects a DBAccess, reads the
 * customer by code, and then reads that customer's billing rows into the grid. Any failure shows
 * an error box and leaves the form open, and the connection is closed in finally.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CommonClassLib;
using CommonClassLib.Db;

namespace MasutaMentenansu.MasterCustomerReg
{
    /// <summary>
    /// 顧客マスター画面の開き方
    /// </summary>
    public enum MasterCustomerRegFormModeType
    {
        /// <summary>
        /// 売上入力画面から、選ばれている顧客を表示する
        /// </summary>
        MasterCustomerReg_Load_From_SalesInputForm,
    }

    /// <summary>
    /// 顧客マスター画面（顧客と、その請求先の一覧）
    /// </summary>
    public class MasterCustomerRegForm : Form
    {
        /// <summary>
        /// Load reads mode to decide whether anything is shown. customerCode is queried as text for
        /// the customer and parsed as an int for the billing list.
        /// </summary>
        private readonly MasterCustomerRegFormModeType mode;
        private readonly string customerCode;
        private Label lbl_CustomerID;
        private Label lbl_CustomerName;
        private DataGridView grid_Invoice;
        private Button btn_Close;

        public MasterCustomerRegForm(MasterCustomerRegFormModeType mode, string customerCode)
        {
            this.mode = mode;
            this.customerCode = customerCode;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lbl_CustomerID = new Label { Name = "lbl_CustomerID", Location = new Point(12, 12), Size = new Size(200, 20) };
            this.lbl_CustomerName = new Label { Name = "lbl_CustomerName", Location = new Point(220, 12), Size = new Size(400, 20) };
            this.grid_Invoice = new DataGridView
            {
                Name = "grid_Invoice", Location = new Point(12, 40), Size = new Size(760, 280),
                ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            };
            foreach (string header in new[] { "請求先№", "請求先名", "郵便番号", "住所1", "住所2", "締日1", "締日2", "回収予定月", "回収予定日" })
            {
                this.grid_Invoice.Columns.Add(header, header);
            }
            this.btn_Close = new Button { Name = "btn_Close", Text = "閉じる", Location = new Point(672, 330), Size = new Size(100, 30) };
            this.btn_Close.Click += (s, e) => this.Close();
            this.Controls.AddRange(new Control[] { this.lbl_CustomerID, this.lbl_CustomerName, this.grid_Invoice, this.btn_Close });
            this.ClientSize = new Size(784, 372);
            this.BackColor = Color.LightBlue;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "顧客マスター";
            this.Load += new EventHandler(this.MasterCustomerRegForm_Load);
        }

        /// <summary>
        /// 売上入力画面から開かれたときは、渡された顧客とその請求先を表示する
        /// </summary>
        private void MasterCustomerRegForm_Load(object sender, EventArgs e)
        {
            // Any other mode leaves the labels blank and the grid empty.
            if (mode != MasterCustomerRegFormModeType.MasterCustomerReg_Load_From_SalesInputForm)
            {
                return;
            }
            DBAccess dba = null;
            try
            {
                dba = new DBAccess(Globals.InitParam);
                dba.Connect();
                DataRowCollection customers = dba.Select顧客マスターFor顧客id(customerCode);
                // A missing customer is raised as an exception so that the shared catch shows its
                // message; the labels and the grid stay empty.
                if (customers.Count == 0)
                {
                    throw new Exception("顧客が登録されていません");
                }
                this.lbl_CustomerID.Text = "顧客ID " + customerCode;
                this.lbl_CustomerName.Text = customers[0]["会社名"].ToString();

                // A non-numeric customerCode throws FormatException here, after the labels are
                // already filled.
                foreach (DataRow row in dba.Select請求先マスターFor顧客ID(int.Parse(customerCode)))
                {
                    InvoiceData data = new InvoiceData();
                    // The direct int casts throw on a DBNull column; rows added before the failing
                    // one stay in the grid.
                    data.CustomerID = (int)row["顧客id"];
                    data.NOBilling = (int)row["請求先no"];
                    data.BillingName = row["請求先名"].ToString();
                    data.PostalCode = row["郵便番号"].ToString();
                    data.Address1 = row["住所1"].ToString();
                    data.Address2 = row["住所2"].ToString();
                    data.CutoffDate1 = row["締日1"].ToString();
                    data.CutoffDate2 = row["締日2"].ToString();
                    data.Rounding = (int)row["端数処理"];
                    data.TaxationMethod = (int)row["課税方法"];
                    data.Title = (int)row["敬称"];
                    data.Months = (int)row["回収予定月数"];
                    data.Days = (int)row["回収予定日数"];
                    this.grid_Invoice.Rows.Add(data.NOBilling, data.BillingName, data.PostalCode, data.Address1, data.Address2,
                        data.CutoffDate1, data.CutoffDate2, data.Months, data.Days);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // dba is null only when the constructor threw, so there is nothing to disconnect.
                if (dba != null)
                {
                    dba.Disconnect();
                }
            }
        }
    }
}
