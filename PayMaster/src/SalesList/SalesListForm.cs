/*
 * Lists sales slips that match a document-date range, a customer and a slip number. It lets the
 * user edit the selected slip in SalesInputForm or export the listed slips for import into Yayoi
 * accounting. A search stores its terms in _searchData, then getDBData groups the flat query rows
 * into one SalesListDatas per slip, sorted by slip number. setGridData shows one row per slip, and
 * selecting a row lists that slip's lines in grid_Detail. Grid row i and _SalesListDatas[i] always
 * stand for the same slip, and getSelectedSlip depends on that. Editing and export both work on
 * the slips loaded by the last search, not on the current state of the search controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CommonClassLib;
using CommonClassLib.Db;
using CommonControlsLib.Controls;
using CommonProcessLib;
using Common;
using SalesInput;
using PayMaster.Properties;

namespace SalesList
{
	/// <summary>
	/// 売上一覧画面（伝票の一覧、伝票の修正、弥生エクスポート）
	/// </summary>
	public class SalesListForm : Form
	{
		private IContainer components = null;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private DateTimePicker dtp_StartDocumentDate;
		private DateTimePicker dtp_EndDocumentDate;
		private CustomComboBox cmb_Customer;
		private CustomTextBoxForNumberOnly tbx_SlipNum;
		private Button btn_Search;
		private Button btn_Update;
		private Button btn_Export;
		private Button btn_Back;
		private DataGridView grid;
		private DataGridView grid_Detail;

		//検索条件
		private SalesListDataForTerms _searchData = new SalesListDataForTerms();

		//一覧の伝票（伝票番号順）
		private List<SalesListDatas> _SalesListDatas = new List<SalesListDatas>();

		#region コンストラクタ
		/// <summary>
		/// Builds the controls only. The date defaults and the customer list are set in the Load
		/// handler.
		/// </summary>
		public SalesListForm()
		{
			InitializeComponent();
		}
		#endregion

		#region 破棄
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region デザイナ
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.dtp_StartDocumentDate = new DateTimePicker();
			this.dtp_EndDocumentDate = new DateTimePicker();
			this.cmb_Customer = new CustomComboBox();
			this.tbx_SlipNum = new CustomTextBoxForNumberOnly();
			this.btn_Search = new Button();
			this.btn_Update = new Button();
			this.btn_Export = new Button();
			this.btn_Back = new Button();
			this.grid = new DataGridView();
			this.grid_Detail = new DataGridView();
			((ISupportInitialize)(this.grid)).BeginInit();
			((ISupportInitialize)(this.grid_Detail)).BeginInit();
			this.SuspendLayout();
			// 
			// label1, dtp_StartDocumentDate, label2, dtp_EndDocumentDate
			// 
			this.label1.Location = new Point(12, 15);
			this.label1.Size = new Size(70, 19);
			this.label1.Text = "伝票日付";
			this.dtp_StartDocumentDate.Location = new Point(88, 12);
			this.dtp_StartDocumentDate.Name = "dtp_StartDocumentDate";
			this.dtp_StartDocumentDate.Size = new Size(140, 19);
			this.dtp_StartDocumentDate.ShowCheckBox = true;
			this.dtp_StartDocumentDate.Format = DateTimePickerFormat.Short;
			this.label2.Location = new Point(232, 15);
			this.label2.Size = new Size(20, 19);
			this.label2.Text = "～";
			this.dtp_EndDocumentDate.Location = new Point(256, 12);
			this.dtp_EndDocumentDate.Name = "dtp_EndDocumentDate";
			this.dtp_EndDocumentDate.Size = new Size(140, 19);
			this.dtp_EndDocumentDate.ShowCheckBox = true;
			this.dtp_EndDocumentDate.Format = DateTimePickerFormat.Short;
			// 
			// label3, cmb_Customer
			// 
			this.label3.Location = new Point(12, 41);
			this.label3.Size = new Size(70, 19);
			this.label3.Text = "顧客";
			this.cmb_Customer.DisplayMember = "Name";
			this.cmb_Customer.ValueMember = "Id";
			this.cmb_Customer.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmb_Customer.Location = new Point(88, 38);
			this.cmb_Customer.Name = "cmb_Customer";
			this.cmb_Customer.Size = new Size(308, 20);
			// 
			// label4, tbx_SlipNum
			// 
			this.label4.Location = new Point(410, 15);
			this.label4.Size = new Size(70, 19);
			this.label4.Text = "伝票番号";
			this.tbx_SlipNum.ImeMode = ImeMode.Disable;
			this.tbx_SlipNum.Location = new Point(486, 12);
			this.tbx_SlipNum.Name = "tbx_SlipNum";
			this.tbx_SlipNum.Size = new Size(100, 19);
			// 
			// ボタン
			// 
			this.btn_Search.Location = new Point(486, 36);
			this.btn_Search.Name = "btn_Search";
			this.btn_Search.Size = new Size(100, 25);
			this.btn_Search.Text = "検索";
			this.btn_Search.Click += new EventHandler(this.btn_Search_Click);
			this.btn_Update.Location = new Point(12, 470);
			this.btn_Update.Name = "btn_Update";
			this.btn_Update.Size = new Size(120, 30);
			this.btn_Update.Text = "伝票修正";
			this.btn_Update.Click += new EventHandler(this.btn_Update_Click);
			this.btn_Export.Location = new Point(138, 470);
			this.btn_Export.Name = "btn_Export";
			this.btn_Export.Size = new Size(120, 30);
			this.btn_Export.Text = "弥生エクスポート";
			this.btn_Export.Click += new EventHandler(this.btn_Export_Click);
			this.btn_Back.Location = new Point(652, 470);
			this.btn_Back.Name = "btn_Back";
			this.btn_Back.Size = new Size(120, 30);
			this.btn_Back.Text = "戻る";
			this.btn_Back.Click += new EventHandler(this.btn_Back_Click);
			// 
			// grid（伝票）
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.ReadOnly = true;
			this.grid.MultiSelect = false;
			this.grid.RowHeadersVisible = false;
			this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grid.Location = new Point(12, 70);
			this.grid.Name = "grid";
			this.grid.Size = new Size(760, 230);
			this.grid.Columns.Add("clm_SlipNum", "伝票番号");
			this.grid.Columns.Add("clm_DocumentDate", "伝票日付");
			this.grid.Columns.Add("clm_Customer", "顧客");
			this.grid.Columns.Add("clm_Billing", "請求先");
			this.grid.Columns.Add("clm_TotalAmount", "合計(税抜)");
			this.grid.Columns.Add("clm_TotalAmountTax", "合計(税込)");
			this.grid.SelectionChanged += new EventHandler(this.grid_SelectionChanged);
			this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			// 
			// grid_Detail（明細）
			// 
			this.grid_Detail.AllowUserToAddRows = false;
			this.grid_Detail.AllowUserToDeleteRows = false;
			this.grid_Detail.ReadOnly = true;
			this.grid_Detail.RowHeadersVisible = false;
			this.grid_Detail.Location = new Point(12, 306);
			this.grid_Detail.Name = "grid_Detail";
			this.grid_Detail.Size = new Size(760, 155);
			this.grid_Detail.Columns.Add("clm_ModelName", "品名");
			this.grid_Detail.Columns.Add("clm_Quantity", "数量");
			this.grid_Detail.Columns.Add("clm_UnitPrice", "単価");
			this.grid_Detail.Columns.Add("clm_Amount", "金額");
			this.grid_Detail.Columns.Add("clm_Remarks", "備考");
			// 
			// SalesListForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.LightBlue;
			this.ClientSize = new Size(784, 512);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtp_StartDocumentDate);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dtp_EndDocumentDate);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmb_Customer);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.tbx_SlipNum);
			this.Controls.Add(this.btn_Search);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.grid_Detail);
			this.Controls.Add(this.btn_Update);
			this.Controls.Add(this.btn_Export);
			this.Controls.Add(this.btn_Back);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "SalesListForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "売上一覧";
			this.Load += new EventHandler(this.SalesListForm_Load);
			((ISupportInitialize)(this.grid)).EndInit();
			((ISupportInitialize)(this.grid_Detail)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region イベント
		/// <summary>
		/// フォームロード（伝票日付は今月1日から、顧客の一覧）
		/// </summary>
		private void SalesListForm_Load(object sender, EventArgs e)
		{
			try
			{
				// In CM mode only the icon and background color change.
				if (Globals.InitParam.Mode.AppMode.Equals(CommonConstantClass.APP_MODE_CM))
				{
					this.Icon = Resources.iconM;
					this.BackColor = CommonConstantClass.CM_FORM_COLOR;
				}

				// By default the search covers the first day of the current month onward. The end
				// picker is unchecked, so there is no upper bound.
				this.dtp_StartDocumentDate.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
				this.dtp_StartDocumentDate.Checked = true;
				this.dtp_EndDocumentDate.Value = DateTime.Today;
				this.dtp_EndDocumentDate.Checked = false;
				// Any database error from here goes to the catch below.
				this.SetCustomerComboBox();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 検索
		/// </summary>
		private void btn_Search_Click(object sender, EventArgs e)
		{
			try
			{
				this.setTermsData();
				this.getDBData();
				this.setGridData();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 選んだ伝票の明細を表示する
		/// </summary>
		private void grid_SelectionChanged(object sender, EventArgs e)
		{
			// The detail grid is cleared first, so it stays empty when no slip is selected.
			this.grid_Detail.Rows.Clear();
			SalesListDatas slip = this.getSelectedSlip();
			if (slip == null)
			{
				return;
			}
			// Currency flag 0 formats amounts with the yen culture, and any other value with the
			// dollar culture.
			CultureInfo culture = slip.CurrencyFlag == 0 ? CommonConstantClass.EnCultureInfo : CommonConstantClass.DolCultureInfo;
			foreach (SalesListData data in slip.data)
			{
				// The dollar price is used only for a foreign-currency slip that has one.
				// Otherwise the yen price is used. The amount is quantity times price shown with
				// no decimals, so 3 × 12.4 = 37.2 is shown as 37 in the slip's currency.
				double unitPrice = slip.CurrencyFlag != 0 && data.UnitPriceDol.HasValue ? data.UnitPriceDol.Value : data.UnitPrice;
				this.grid_Detail.Rows.Add(data.ModelName, data.Quantity, unitPrice.ToString("C0", culture),
					(data.Quantity * unitPrice).ToString("C0", culture), data.Remarks);
			}
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 for a header double-click, which is ignored.
			if (e.RowIndex >= 0)
			{
				this.btn_Update_Click(sender, e);
			}
		}

		/// <summary>
		/// 選んだ伝票を売上入力画面で修正する（登録したら一覧を読み直す）
		/// </summary>
		private void btn_Update_Click(object sender, EventArgs e)
		{
			try
			{
				SalesListDatas slip = this.getSelectedSlip();
				if (slip == null)
				{
					MessageBox.Show("伝票を選択してください", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// The edit form is disposed after it closes. Only an OK result reloads the list,
				// using the saved search terms.
				using (SalesInputForm form = new SalesInputForm(slip.SlipNum))
				{
					if (form.ShowDialog() == DialogResult.OK)
					{
						this.getDBData();
						this.setGridData();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 弥生エクスポート：開始伝票番号を聞き、一覧の伝票を保存先のファイルへ書き出す
		/// </summary>
		private void btn_Export_Click(object sender, EventArgs e)
		{
			try
			{
				// Empty before any search or when the last search found nothing.
				if (this._SalesListDatas.Count == 0)
				{
					MessageBox.Show("出力する伝票がありません", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				InputSlipForm inputSlipForm = new InputSlipForm();
				if (inputSlipForm.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// Text that is not an integer makes int.Parse throw, and the catch reports it
				// without writing a file.
				int startSlipCode = int.Parse(inputSlipForm.getStartSlipCode());

				string saveFilePath = string.Empty;
				// The default file name carries today's date as yyyyMMdd.
				string defaultFileName = string.Format("弥生エクスポート({0}).txt", DateTime.Today.ToString("yyyyMMdd"));
				if (CommonFileDialog.showSaveFileDialog(ref saveFilePath, defaultFileName, "テキストファイル(*.txt)|*.txt;") != DialogResult.OK)
				{
					return;
				}

				// Exports the slips from the last search in slip-number order. The current search
				// controls are not reapplied.
				this.writeYayoiFile(saveFilePath, this.getYayoiExportDatas(startSlipCode));
				MessageBox.Show("弥生エクスポートが完了しました", Application.ProductName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btn_Back_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 顧客コンボボックスの設定（先頭は条件なしの空白）
		/// </summary>
		private void SetCustomerComboBox()
		{
			// There is no catch here, so errors go to the caller's handler. The finally block
			// still disconnects.
			DBAccess db = null;
			try
			{
				db = new DBAccess(Globals.InitParam);
				db.Connect();
				this.cmb_Customer.Items.Clear();
				// The blank first item has an empty id, and setTermsData treats an empty id as no
				// customer condition.
				this.cmb_Customer.Items.Add(new CustomComboBoxItemType(string.Empty, string.Empty));
				foreach (DataRow row in db.Select顧客マスター())
				{
					this.cmb_Customer.Items.Add(new CustomComboBoxItemType(row["顧客id"].ToString(), row["会社名"].ToString()));
				}
				this.cmb_Customer.SelectedIndex = 0;
			}
			finally
			{
				if (db != null)
				{
					db.Disconnect();
				}
			}
		}

		/// <summary>
		/// 検索条件データセット（日付はチェックしたときだけ）
		/// </summary>
		private void setTermsData()
		{
			// Every condition starts unset, and only checked pickers, a chosen customer and a
			// numeric slip number fill it in. Value.Date drops the time part, so the range
			// compares whole days. An empty or non-numeric slip-number box adds no condition.
			this._searchData.Clear();
			if (this.dtp_StartDocumentDate.Checked)
			{
				this._searchData.StartDocumentDate = this.dtp_StartDocumentDate.Value.Date;
			}
			if (this.dtp_EndDocumentDate.Checked)
			{
				this._searchData.EndDocumentDate = this.dtp_EndDocumentDate.Value.Date;
			}
			if (this.cmb_Customer.SelectedItem != null && !string.IsNullOrEmpty(this.cmb_Customer.SelectedItem.Id))
			{
				this._searchData.Customer = this.cmb_Customer.SelectedItem.Id;
			}
			int slipNum;
			if (int.TryParse(this.tbx_SlipNum.Text, out slipNum))
			{
				this._searchData.SlipNum = slipNum;
			}
		}

		/// <summary>
		/// 検索条件に合う伝票と明細を読み、伝票番号順に並べる
		/// </summary>
		private void getDBData()
		{
			DBAccess db = null;
			try
			{
				db = new DBAccess(Globals.InitParam);
				db.Connect();

				int? customer = null;
				if (!string.IsNullOrEmpty(this._searchData.Customer))
				{
					// The stored customer id is a string and is converted to int here. A
					// non-numeric id throws.
					customer = int.Parse(this._searchData.Customer);
				}
				DataRowCollection rows = db.Select売上一覧(this._searchData.SlipNum, customer,
					this._searchData.StartDocumentDate, this._searchData.EndDocumentDate);

				// Each result row is one detail line with its slip's header columns repeated.
				// Keying by slip number reads the header and the tax rates only from the first row
				// of each slip. When no tax row matches the document date, the rates keep their
				// defaults, and a rate of 0 later gives an empty export tax category.
				var slips = new Dictionary<int, SalesListDatas>();
				foreach (DataRow row in rows)
				{
					int slipNum = (int)row["伝票番号"];
					SalesListDatas slip;
					if (!slips.TryGetValue(slipNum, out slip))
					{
						slip = new SalesListDatas();
						slip.SlipNum = slipNum;
						slip.DeliveryDate = (DateTime)row["伝票日付"];
						slip.BillingDate = row["請求日"] as DateTime?;
						slip.CustomerID = row["顧客id"].ToString();
						slip.Discount = Convert.ToInt32(row["値引"]);
						// A blank or non-numeric tax category leaves the field at 0.
						int.TryParse(row["税区分"].ToString(), out slip.TaxCategory);
						slip.TaxationMethod = Convert.ToInt32(row["課税方法"]);
						slip.CurrencyFlag = Convert.ToInt32(row["通貨flag"]);
						slip.ExchangeRate = row.IsNull("為替レート") ? (double?)null : Convert.ToDouble(row["為替レート"]);
						DataRowCollection taxRows = db.Select消費税テーブル(slip.DeliveryDate.Value);
						if (taxRows.Count != 0)
						{
							slip._consumptionTaxTableData.消費税 = (decimal)taxRows[0]["消費税"];
							slip._consumptionTaxTableData.税率 = (decimal)taxRows[0]["税率"];
							slip._consumptionTaxTableData.税 = (decimal)taxRows[0]["税"];
						}
						slips.Add(slipNum, slip);
					}

					SalesListData data = new SalesListData();
					data.SlipNum = slipNum;
					data.MoreNum = (int)row["詳細番号"];
					data.Customers = row["顧客名"].ToString();
					data.CustomersCode = row["顧客id"].ToString();
					data.SalesDate = slip.DeliveryDate.Value.ToString("yyyy/MM/dd");
					data.Sales = Convert.ToInt32(row["営業担当id"]);
					data.SalesName = row["営業担当名"].ToString();
					data.BillingName = row["請求先名"].ToString();
					data.BillingNameCode = row["請求先no"].ToString();
					// A null rounding setting is treated as 0.
					data.Fraction = row.IsNull("端数処理") ? 0 : Convert.ToInt32(row["端数処理"]);
					data.ModelName = row["品名"].ToString();
					data.MoreContent = row["明細内容"].ToString();
					data.Quantity = Convert.ToInt32(row["数量"]);
					data.Unit = row["単位"].ToString();
					data.UnitPrice = Convert.ToDouble(row["単価"]);
					data.UnitPriceForTax = row.IsNull("単価消費税") ? 0 : Convert.ToDouble(row["単価消費税"]);
					data.UnitPriceDol = row.IsNull("単価ドル") ? (double?)null : Convert.ToDouble(row["単価ドル"]);
					data.Remarks = row["備考"].ToString();
					slip.data.Add(data);
				}

				// The dictionary does not keep slip numbers in order, so the list is sorted to fix
				// both the grid order and the export numbering.
				this._SalesListDatas = new List<SalesListDatas>(slips.Values);
				this._SalesListDatas.Sort(new SlipNumComparer());
			}
			finally
			{
				if (db != null)
				{
					db.Disconnect();
				}
			}
		}

		/// <summary>
		/// 伝票の一覧を表示する（外貨の伝票の税抜合計は外貨単価で）
		/// </summary>
		private void setGridData()
		{
			this.grid.Rows.Clear();
			foreach (SalesListDatas slip in this._SalesListDatas)
			{
				CultureInfo culture = slip.CurrencyFlag == 0 ? CommonConstantClass.EnCultureInfo : CommonConstantClass.DolCultureInfo;
				// The pre-tax total is in the slip's own currency. The tax-included total is
				// always computed and formatted in yen. data[0] always exists, because a slip is
				// created only from one of its rows.
				double total = slip.CurrencyFlag == 0 ? slip.getTotalUnitPrice() : slip.getTotalUnitPriceDol();
				this.grid.Rows.Add(slip.SlipNum, slip.DeliveryDate.Value.ToString("yyyy/MM/dd"), slip.data[0].Customers,
					slip.data[0].BillingName, total.ToString("C0", culture), slip.getTotalUnitPriceForTax().ToString("C0", CommonConstantClass.EnCultureInfo));
			}
			// Called directly after the rows are rebuilt, so grid_Detail matches the current row
			// once the refill is done.
			this.grid_SelectionChanged(this, EventArgs.Empty);
		}

		private SalesListDatas getSelectedSlip()
		{
			// Checks the row index against the list, because the list and the grid are matched by
			// position.
			if (this.grid.CurrentRow == null || this.grid.CurrentRow.Index >= this._SalesListDatas.Count)
			{
				return null;
			}
			return this._SalesListDatas[this.grid.CurrentRow.Index];
		}

		/// <summary>
		/// 一覧の伝票ごとに1行の仕訳（伝票Noは開始伝票番号からの連番、金額は税込合計、税金額はその消費税分）
		/// </summary>
		private List<YAYOIKAIKEIExportData> getYayoiExportDatas(int startSlipCode)
		{
			var exportDatas = new List<YAYOIKAIKEIExportData>();
			foreach (SalesListDatas slip in this._SalesListDatas)
			{
				// Both totals are truncated, and the tax is their difference. For example, 10800.9
				// with tax and 10000.4 without gives an amount of 10800 and a tax of 800.
				long amount = (long)slip.getTotalUnitPriceForTax();
				int tax = (int)(amount - (long)slip.getTotalUnitPrice());

				YAYOIKAIKEIExportData data = new YAYOIKAIKEIExportData();
				data.識別フラグ = "50";
				// Slips are numbered in list order from the start code, so a start of 100 gives
				// 100, 101, 102 and so on.
				data.伝票No = startSlipCode + exportDatas.Count;
				data.取引日時 = slip.DeliveryDate.Value.ToString("yyyy/MM/dd");
				data.借方勘定科目 = "売掛金";
				// Uses the billing name of the slip's first line.
				data.借方補助科目 = slip.data[0].BillingName;
				data.借方金額 = amount;
				data.借方税金額 = tax;
				data.貸方勘定科目 = "諸口";
				data.貸方税区分 = getTaxCategoryName(slip._consumptionTaxTableData.税率);
				data.貸方金額 = amount;
				data.貸方税金額 = tax;
				data.適用 = "仕訳摘要";
				exportDatas.Add(data);
			}
			return exportDatas;
		}

		/// <summary>
		/// 税率（0.08 など）から貸方税区分「対象取引－８％」を作る。税率が無ければ空白
		/// </summary>
		private static string getTaxCategoryName(decimal rate)
		{
			// A rate of 0, which is the value when no tax row was found, gives a blank category.
			if (rate <= 0)
			{
				return string.Empty;
			}
			StringBuilder percent = new StringBuilder();
			// The rate times 100 is truncated to an integer, and each ASCII digit is shifted to
			// its full-width form. 0.08 gives "８", 0.10 gives "１０", and 0.085 is cut to "８".
			foreach (char c in ((int)(rate * 100)).ToString())
			{
				percent.Append((char)('０' + (c - '0')));
			}
			return string.Format("対象取引－{0}％", percent);
		}

		/// <summary>
		/// 弥生会計の取込形式（Shift_JIS、カンマ区切り、クラスの項目順）。「－」は Shift_JIS の 817C（U+FF0D）で書き出す
		/// </summary>
		private void writeYayoiFile(string filePath, List<YAYOIKAIKEIExportData> exportDatas)
		{
			// Overwrites any existing file, and every row ends in CRLF.
			using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.GetEncoding("Shift_JIS")))
			{
				writer.NewLine = "\r\n";
				foreach (YAYOIKAIKEIExportData d in exportDatas)
				{
					// 25 fields in a fixed order. Text fields are quoted, and numeric fields are
					// written bare in the default number format.
					writer.WriteLine(string.Join(",", new string[] {
						Quote(d.識別フラグ), d.伝票No.ToString(), Quote(d.決算), Quote(d.取引日時),
						Quote(d.借方勘定科目), Quote(d.借方補助科目), Quote(d.借方部門), Quote(d.借方税区分), d.借方金額.ToString(), d.借方税金額.ToString(),
						Quote(d.貸方勘定科目), Quote(d.貸方補助科目), Quote(d.貸方部門), Quote(d.貸方税区分), d.貸方金額.ToString(), d.貸方税金額.ToString(),
						Quote(d.適用), Quote(d.番号), Quote(d.期日), d.タイプ.ToString(), Quote(d.生成元), Quote(d.仕訳メモ),
						d.付箋1.ToString(), d.付箋2.ToString(), Quote(d.調整) }));
				}
			}
		}

		private static string Quote(string text)
		{
			// Embedded quotes are doubled, so a"b becomes "a""b".
			return "\"" + text.Replace("\"", "\"\"") + "\"";
		}
		#endregion
	}
}
