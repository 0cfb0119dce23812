using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonClassLib;
using CommonClassLib.Db;
using CommonControlsLib.Controls;
using CommonProcessLib;
using CommonProcessLib.Control.DataGridViewControl;
using CommonProcessLib.Process;
using CommonProcessLib.Types;
using DatType.MasterCustomerReg;

namespace SalesInput
{
    /// <summary>
    /// 売上入力画面の画面部品と起動時の読み込み
    /// </summary>
    public partial class SalesInputForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        private SalesInputDataForTerms _searchData;
        private List<SalesInputData> _SalesListDatas;
        private List<SalesInputData> _DeleteSalesListDatas;
        private bool _isClose;
        private bool isInstructionsNumber;
        private bool _isRate;
        private SalesInputFormType _type;
        private MasterCustomerRegData _MasterCustomerRegData;
        private BillingMasterData _billingMasterData;
        private InstructionsNumberData _instructionsNumberData;
        private ConsumptionTaxTableData _consumptionTaxTableData;
        private List<int> _ProvisionalIDList;
        /// <summary>
        /// 売上項目マスターの行（主キー 売上項目id）
        /// </summary>
        private DataRowCollection _DetailDatas;
        private int _SlipNum;

        private DataGridView grid;
        private DataGridViewTextBoxColumn clm_InstructionsNumber;
        private DataGridViewTextBoxColumn clm_ModelName;
        private DataGridViewComboBoxColumn clm_Detail;
        private DataGridViewTextBoxColumn clm_Quantity;
        private DataGridViewComboBoxColumn clm_Unit;
        private DataGridViewTextBoxColumn clm_UnitPrice;
        private DataGridViewTextBoxColumn clm_Amount;
        private DataGridViewTextBoxColumn clm_Remarks;
        private ContextMenuStrip cms_gridMenu;
        private CustomComboBox cmb_CustomerName, cmb_Sales, cmb_Billing, cmb_TaxCategory, cmb_TaxationMethod;
        private TextBox tbx_CustomerCode, txb_Billing, tbx_SlipNum, tbx_EstimateNum, tbx_Discount, tbx_Rate;
        private TextBox tbx_TotalTax, tbx_TotalAmount, txb_Amount_Hidde, txb_Memo, lbx_InstructionsNumber;
        private CustomDateTimePicker dtp_DocumentDate, dtp_BillingDate, dtp_DatePayment;
        private RadioButton rdb_Interim, rdb_Confirm, rbn_En, rbn_Dol;
        private GroupBox grb_Confirm, grb_Currency;
        private Label label1, label2, label3, label4, label5, label6, label7, label8, label9;
        private Label label10, label11, label12, label13, label14, label15, label16, label17;
        private Button btn_CustomerMaster, btn_CustomerDetail, btn_Registration, btn_Cancel, btn_InstructionsNumber;
        private Button btn_CutoffDateAuto, btn_DatePaymentAuto, btn_Rate, button1;

        public SalesInputForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cms_gridMenu = new ContextMenuStrip(this.components);
            this.SuspendLayout();
            int tab = 0;
            // 位置・大きさ・順を決めて載せる
            Func<Control, Control, string, string, int, int, int, int, Control> place = (parent, c, name, text, x, y, w, h) =>
            {
                c.Name = name;
                c.Text = text;
                c.Location = new Point(x, y);
                c.Size = new Size(w, h);
                c.TabIndex = tab++;
                parent.Controls.Add(c);
                return c;
            };

            // 伝票番号・仮／確定
            place(this, this.label1 = new Label(), "label1", "伝票番号", 12, 15, 80, 20);
            place(this, this.tbx_SlipNum = new TextBox { ReadOnly = true }, "tbx_SlipNum", "", 95, 12, 100, 20);
            place(this, this.grb_Confirm = new GroupBox(), "grb_Confirm", "伝票区分", 600, 4, 220, 40);
            place(this.grb_Confirm, this.rdb_Interim = new RadioButton(), "rdb_Interim", "仮伝票", 10, 15, 90, 20);
            place(this.grb_Confirm, this.rdb_Confirm = new RadioButton { Checked = true }, "rdb_Confirm", "確定伝票", 110, 15, 100, 20);

            // 指示書番号・見積番号
            place(this, this.label7 = new Label(), "label7", "指示書番号", 12, 50, 80, 20);
            place(this, this.lbx_InstructionsNumber = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true }, "lbx_InstructionsNumber", "", 95, 47, 120, 60);
            place(this, this.btn_InstructionsNumber = new Button(), "btn_InstructionsNumber", "指示書番号検索", 220, 47, 110, 25);
            place(this, this.label2 = new Label(), "label2", "見積番号", 350, 50, 70, 20);
            place(this, this.tbx_EstimateNum = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true }, "tbx_EstimateNum", "", 425, 47, 150, 60);

            // 顧客・請求先・営業担当
            place(this, this.label4 = new Label(), "label4", "顧客", 12, 118, 80, 20);
            place(this, this.tbx_CustomerCode = new TextBox(), "tbx_CustomerCode", "", 95, 115, 60, 20);
            place(this, this.cmb_CustomerName = new CustomComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cmb_CustomerName", "", 160, 115, 260, 20);
            place(this, this.btn_CustomerMaster = new Button(), "btn_CustomerMaster", "顧客マスター", 425, 113, 100, 25);
            place(this, this.btn_CustomerDetail = new Button { Visible = false }, "btn_CustomerDetail", "詳細", 530, 113, 60, 25);
            place(this, this.label14 = new Label(), "label14", "請求先", 12, 148, 80, 20);
            place(this, this.txb_Billing = new TextBox(), "txb_Billing", "", 95, 145, 60, 20);
            place(this, this.cmb_Billing = new CustomComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cmb_Billing", "", 160, 145, 260, 20);
            place(this, this.label5 = new Label(), "label5", "営業担当", 600, 118, 70, 20);
            place(this, this.cmb_Sales = new CustomComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cmb_Sales", "", 675, 115, 150, 20);

            // 日付
            place(this, this.label10 = new Label(), "label10", "伝票日付", 12, 181, 80, 20);
            place(this, this.dtp_DocumentDate = NewDatePicker(), "dtp_DocumentDate", "", 95, 178, 130, 20);
            place(this, this.label11 = new Label(), "label11", "請求日", 240, 181, 60, 20);
            place(this, this.dtp_BillingDate = NewDatePicker(), "dtp_BillingDate", "", 300, 178, 130, 20);
            place(this, this.btn_CutoffDateAuto = new Button(), "btn_CutoffDateAuto", "自動", 435, 176, 50, 25);
            place(this, this.label12 = new Label(), "label12", "入金予定日", 500, 181, 75, 20);
            place(this, this.dtp_DatePayment = NewDatePicker(), "dtp_DatePayment", "", 575, 178, 130, 20);
            place(this, this.btn_DatePaymentAuto = new Button(), "btn_DatePaymentAuto", "自動", 710, 176, 50, 25);

            // 課税方法・税率・通貨
            place(this, this.label16 = new Label(), "label16", "課税方法", 12, 216, 80, 20);
            place(this, this.cmb_TaxationMethod = new CustomComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cmb_TaxationMethod", "", 95, 213, 110, 20);
            place(this, this.label13 = new Label(), "label13", "税率", 215, 216, 40, 20);
            place(this, this.cmb_TaxCategory = new CustomComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cmb_TaxCategory", "", 255, 213, 110, 20);
            place(this, this.grb_Currency = new GroupBox(), "grb_Currency", "通貨", 380, 203, 170, 40);
            place(this.grb_Currency, this.rbn_En = new RadioButton { Checked = true }, "rbn_En", "円", 10, 15, 60, 20);
            place(this.grb_Currency, this.rbn_Dol = new RadioButton(), "rbn_Dol", "外貨", 80, 15, 70, 20);
            place(this, this.label15 = new Label(), "label15", "為替レート", 560, 216, 70, 20);
            place(this, this.tbx_Rate = new TextBox(), "tbx_Rate", "", 635, 213, 80, 20);
            place(this, this.btn_Rate = new Button(), "btn_Rate", "換算", 720, 211, 50, 25);

            // 明細
            this.clm_InstructionsNumber = new DataGridViewTextBoxColumn { Name = "clm_InstructionsNumber", HeaderText = "指示書番号", MaxInputLength = 9, Width = 90 };
            this.clm_ModelName = new DataGridViewTextBoxColumn { Name = "clm_ModelName", HeaderText = "品名", MaxInputLength = 100, Width = 200 };
            this.clm_Detail = new DataGridViewComboBoxColumn { CellTemplate = new DisplayComboBoxCell(), Name = "clm_Detail", HeaderText = "詳細", DisplayMember = "Display", ValueMember = "Value", Width = 120 };
            this.clm_Quantity = new DataGridViewTextBoxColumn { Name = "clm_Quantity", HeaderText = "数量", MaxInputLength = 9, Width = 60 };
            this.clm_Unit = new DataGridViewComboBoxColumn { CellTemplate = new DisplayComboBoxCell(), Name = "clm_Unit", HeaderText = "単位", DisplayMember = "Display", ValueMember = "Value", Width = 60 };
            this.clm_UnitPrice = new DataGridViewTextBoxColumn { Name = "clm_UnitPrice", HeaderText = "単価", MaxInputLength = 15, Width = 100 };
            this.clm_Amount = new DataGridViewTextBoxColumn { Name = "clm_Amount", HeaderText = "金額", ReadOnly = true, Width = 100 };
            this.clm_Remarks = new DataGridViewTextBoxColumn { Name = "clm_Remarks", HeaderText = "備考", MaxInputLength = 200, Width = 150 };
            this.clm_Quantity.DefaultCellStyle.Format = "#,0";
            this.clm_UnitPrice.DefaultCellStyle.Format = clmUnitPriceDefaultCellStyleFormat_EnDouble;
            this.clm_Amount.DefaultCellStyle.Format = "C0";
            this.clm_Quantity.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.clm_UnitPrice.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.clm_Amount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.grid = new DataGridView();
            this.grid.Columns.AddRange(new DataGridViewColumn[] { this.clm_InstructionsNumber, this.clm_ModelName, this.clm_Detail,
                this.clm_Quantity, this.clm_Unit, this.clm_UnitPrice, this.clm_Amount, this.clm_Remarks });
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            place(this, this.grid, "grid", "", 12, 250, 930, 290);

            // 合計
            place(this, this.label17 = new Label(), "label17", "値引", 12, 553, 40, 20);
            place(this, this.tbx_Discount = new TextBox { TextAlign = HorizontalAlignment.Right }, "tbx_Discount", "", 55, 550, 100, 20);
            place(this, this.label3 = new Label(), "label3", "税抜合計", 180, 553, 65, 20);
            place(this, this.tbx_TotalTax = new TextBox { ReadOnly = true, TextAlign = HorizontalAlignment.Right }, "tbx_TotalTax", "", 245, 550, 120, 20);
            place(this, this.label6 = new Label(), "label6", "消費税", 390, 553, 55, 20);
            place(this, this.txb_Amount_Hidde = new TextBox { ReadOnly = true, TextAlign = HorizontalAlignment.Right }, "txb_Amount_Hidde", "", 445, 550, 120, 20);
            place(this, this.label9 = new Label(), "label9", "合計", 590, 553, 40, 20);
            place(this, this.tbx_TotalAmount = new TextBox { ReadOnly = true, TextAlign = HorizontalAlignment.Right }, "tbx_TotalAmount", "", 630, 550, 120, 20);
            place(this, this.label8 = new Label(), "label8", "メモ", 12, 583, 40, 20);
            place(this, this.txb_Memo = new TextBox { Multiline = true, AcceptsReturn = true }, "txb_Memo", "", 55, 580, 510, 50);

            place(this, this.btn_Registration = new Button(), "btn_Registration", "登録", 730, 640, 100, 30);
            place(this, this.btn_Cancel = new Button(), "btn_Cancel", "取消", 840, 640, 100, 30);
            place(this, this.button1 = new Button { Visible = false }, "button1", "テスト", 620, 640, 100, 30);

            // イベント
            this.btn_CustomerMaster.Click += new EventHandler(this.btn_CustomerMaster_Click);
            this.btn_CustomerDetail.Click += new EventHandler(this.btn_CustomerDetail_Click);
            this.btn_Registration.Click += new EventHandler(this.btn_Registration_Click);
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            this.btn_InstructionsNumber.Click += new EventHandler(this.btn_InstructionsNumber_Click);
            this.btn_CutoffDateAuto.Click += new EventHandler(this.btn_CutoffDateAuto_Click);
            this.btn_DatePaymentAuto.Click += new EventHandler(this.btn_DatePaymentAuto_Click);
            this.btn_Rate.Click += new EventHandler(this.btn_Rate_Click);
            this.button1.Click += new EventHandler(this.button1_Click);
            this.grid.RowsAdded += new DataGridViewRowsAddedEventHandler(this.grid_RowsAdded);
            this.grid.CellValidating += new DataGridViewCellValidatingEventHandler(this.grid_CellValidating);
            this.grid.CellEnter += new DataGridViewCellEventHandler(this.grid_CellEnter);
            this.grid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.grid_EditingControlShowing);
            this.grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            this.grid.CellClick += new DataGridViewCellEventHandler(this.grid_CellClick);
            this.grid.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.grid_UserDeletingRow);
            // Mono の DataGridView は UserDeletingRow を通知せずに選択行を消すため、Delete では一覧自身には消させず、
            // 下の行から通知して、取り消されなかった行を消す
            DataGridViewControl.UseDeleteKey(this.grid);
            this.grid.CellEndEdit += new DataGridViewCellEventHandler(this.grid_CellEndEdit);
            // Mono の DataGridView は新規行を CellEndEdit の後で確定するため、確定してから行の値を記録し直す
            this.grid.CellEndEdit += (s, e) =>
            {
                if (this.grid.Rows[e.RowIndex].IsNewRow && this.grid.IsHandleCreated)
                {
                    this.grid.BeginInvoke(new MethodInvoker(() => { if (e.RowIndex < this.grid.Rows.Count) this.grid_CellEndEdit(s, e); }));
                }
            };
            this.grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.grid_CellBeginEdit);
            this.tbx_CustomerCode.Validating += new System.ComponentModel.CancelEventHandler(this.tbx_CustomerCode_Validating);
            this.tbx_CustomerCode.Validated += new EventHandler(this.tbx_CustomerCode_Validated);
            this.cmb_CustomerName.SelectionChangeCommitted += new EventHandler(this.cmb_CustomerName_SelectionChangeCommitted);
            this.cmb_CustomerName.SelectedValueChanged += new EventHandler(this.cmb_CustomerName_SelectedValueChanged);
            this.txb_Billing.Validating += new System.ComponentModel.CancelEventHandler(this.txb_Billing_Validating);
            this.txb_Billing.Validated += new EventHandler(this.txb_Billing_Validated);
            this.cmb_Billing.SelectionChangeCommitted += new EventHandler(this.cmb_Billing_SelectionChangeCommitted);
            this.cmb_TaxationMethod.SelectionChangeCommitted += new EventHandler(this.cmb_TaxationMethod_SelectionChangeCommitted);
            this.cmb_TaxCategory.SelectionChangeCommitted += new EventHandler(this.cmb_TaxCategory_SelectionChangeCommitted);
            this.cmb_Sales.SelectionChangeCommitted += new EventHandler(this.cmb_Sales_SelectionChangeCommitted);
            this.tbx_Discount.Leave += new EventHandler(this.tbx_Discount_Leave);
            this.tbx_Discount.Validated += new EventHandler(this.tbx_Discount_Validated);
            this.dtp_DocumentDate.Validated += new EventHandler(this.dtp_DocumentDate_Validated);
            this.dtp_BillingDate.Validated += new EventHandler(this.dtp_BillingDate_Validated);
            this.dtp_DatePayment.Validated += new EventHandler(this.dtp_DatePayment_Validated);
            this.lbx_InstructionsNumber.Validated += new EventHandler(this.lbx_InstructionsNumber_Validated);
            this.txb_Memo.Validated += new EventHandler(this.txb_Memo_Validated);
            this.rbn_En.CheckedChanged += new EventHandler(this.rbn_En_CheckedChanged);

            // SalesInputForm
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.ClientSize = new Size(955, 680);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SalesInputForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "売上入力";
            this.Load += new EventHandler(this.SalesInputForm_Load);
            this.KeyDown += new KeyEventHandler(this.SalesInputForm_KeyDown);
            this.FormClosing += new FormClosingEventHandler(this.SalesInputForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 表示文字列（FormattedValue）を、値に対応する列の DataSource の表示名にするコンボボックスのセル
        /// （Mono の DataGridViewComboBoxCell は値をそのまま返し、列の DataSource は後から作られるセルにしか渡らないため）。
        /// DataSource の無いセルは列の DataSource を使い、選んだ表示名は値に戻す
        /// </summary>
        private class DisplayComboBoxCell : DataGridViewComboBoxCell
        {
            public override object DataSource
            {
                get { return base.DataSource ?? (OwningRow != null && OwningColumn is DataGridViewComboBoxColumn column ? column.DataSource : null); }
                set { base.DataSource = value; }
            }

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
                System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
            {
                DataTable table = DataSource as DataTable;
                DataRow found = table == null ? null : table.Rows.Cast<DataRow>().FirstOrDefault(row => Convert.ToString(row[DisplayMember]) == Convert.ToString(formattedValue));
                return found != null ? found[ValueMember] : formattedValue;
            }

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter,
                System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                DataTable table = ((DataGridViewComboBoxColumn)OwningColumn).DataSource as DataTable;
                DataRow found = table == null || value == null ? null : table.Rows.Cast<DataRow>().FirstOrDefault(row => Convert.ToString(row[ValueMember]) == value.ToString());
                return found != null ? found[DisplayMember] : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }
        }

        private static CustomDateTimePicker NewDatePicker()
        {
            return new CustomDateTimePicker
            {
                NullValueSupport = true,
                OriginalFormatForDate = CustomDateTimePicker.OriginalFormatForDateValues.ｙｙｙｙＭＭｄｄ,
            };
        }

        /// <summary>
        /// 選択肢（品名詳細・単位・課税方法・税率・営業担当・顧客）を読み込み、伝票日付を今日にして税率を引く
        /// </summary>
        private void SalesInputForm_Load(object sender, EventArgs e)
        {
            DBAccess dba = null;
            try
            {
                this._SalesListDatas = new List<SalesInputData>();
                this._DeleteSalesListDatas = new List<SalesInputData>();
                this._ProvisionalIDList = new List<int>();
                this._instructionsNumberData = new InstructionsNumberData();
                this._consumptionTaxTableData = new ConsumptionTaxTableData();

                dba = new DBAccess(Globals.InitParam);
                dba.Connect();

                this._DetailDatas = dba.Select売上項目マスター();
                DataTable detail = NewItemTable();
                foreach (DataRow row in this._DetailDatas)
                {
                    row.Table.PrimaryKey = new[] { row.Table.Columns["売上項目id"] };
                    detail.Rows.Add(row["売上項目名"].ToString(), (int)row["売上項目id"]);
                }
                this.clm_Detail.DataSource = detail;

                DataTable unit = NewItemTable();
                unit.Rows.Add("", int.Parse(CommonConstantClass._BlankCode));
                foreach (DataRow row in dba.Select区分マスターFor区分コード(CommonConstantClass.区分コード_単位))
                {
                    unit.Rows.Add(row["名称"].ToString(), (int)row["区分id"]);
                }
                this.clm_Unit.DataSource = unit;

                SetItems(this.cmb_TaxationMethod, dba.Select区分マスターFor区分コード(CommonConstantClass.区分コード_課税方法), false);
                SetItems(this.cmb_TaxCategory, dba.Select区分マスターFor区分コード(CommonConstantClass.区分コード_税率), true);

                this.cmb_Sales.Items.Add(new CustomComboBoxItemType(CommonConstantClass._BlankCode, CommonConstantClass._BlankName));
                foreach (StaffData staff in StaffInfo.GetWithoutGoOffWorkDay())
                {
                    this.cmb_Sales.Items.Add(new CustomComboBoxItemType(staff.Get社員().社員ID.ToString(), staff.Get社員().氏名));
                }
                this.cmb_Sales.SelectedIndex = 0;

                this.cmb_CustomerName.Items.Add(new CustomComboBoxItemType(CommonConstantClass._BlankCode, CommonConstantClass._BlankName) { _Code = CommonConstantClass._BlankCode });
                foreach (DataRow row in dba.Select顧客マスター())
                {
                    string id = row["顧客id"].ToString();
                    this.cmb_CustomerName.Items.Add(new CustomComboBoxItemType(id, row["会社名"].ToString()) { _Code = id });
                }
                dba.Disconnect();
                dba = null;

                this.dtp_DocumentDate.Value = DateTime.Today;
                this.dtp_BillingDate.Value = null;
                this.dtp_DatePayment.Value = null;
                getConsumptionTaxTableData();

                this.cmb_CustomerName.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (dba != null)
                {
                    dba.Disconnect();
                }
            }
        }

        /// <summary>
        /// 明細のコンボボックス列の選択肢（Display, Value）
        /// </summary>
        private static DataTable NewItemTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Display", typeof(string));
            table.Columns.Add("Value", typeof(int));
            return table;
        }

        /// <summary>
        /// 区分マスターの行（区分id, 名称）を選択肢にして先頭を選ぶ。withBlank なら先頭に(空白)を置く
        /// </summary>
        private static void SetItems(CustomComboBox combo, DataRowCollection rows, bool withBlank)
        {
            if (withBlank)
            {
                combo.Items.Add(new CustomComboBoxItemType(CommonConstantClass._BlankCode, CommonConstantClass._BlankName));
            }
            foreach (DataRow row in rows)
            {
                combo.Items.Add(new CustomComboBoxItemType(row["区分id"].ToString(), row["名称"].ToString()));
            }
            combo.ItemSelect();
        }
    }
}
