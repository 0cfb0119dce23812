/*
 * Shows a small window where the user picks a date, a 請求先 or the 全て entry, and yen or dollar, then
 * exports one Excel row per 請求先. On load the combo box is filled from the 請求先 master, with 全て
 * inserted at index 0 and selected. The output button runs setSearchData, getDBData and
 * ExcelOutput in that order. The first builds _sellTakesResidualDatas, the second fills each
 * item's 請求金額 and 入金金額 from the database, and the third writes them into a copy of a template
 * workbook. Any exception is shown in a message box instead of closing the form.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using CommonClassLib.Db;
using CommonClassLib;
using CommonControlsLib.Controls;
using CommonProcessLib.ExcelOutput;
using Common;

namespace SellTakesResidual
{
	public class SellTakesResidualForm : Form
	{
		/// <summary>
		/// "C0" formats as currency with no decimals in the chosen culture; for example, 1234.4
		/// becomes 1,234 with that culture's currency symbol.
		/// </summary>
		private static string toStringFormat = "C0";

		/// <summary>
		/// The 全て item carries the Id "-1" so setSearchData can tell it apart from real 請求先no
		/// values, which setData parses as int.
		/// </summary>
		private static string _AllCode = "-1";
		private static string _AllName = "全て";

		private IContainer components = null;
		private CustomComboBox cmb_CustomersData;
		private CustomDateTimePicker dtp_Calendar;
		private Button btn_Output;
		private Label label1;
		private Label label2;
		private GroupBox groupBox7;
		private RadioButton rbn_CurrencyDol;
		private RadioButton rbn_CurrencyEn;

		/// <summary>
		/// This list is rebuilt on every output click by setSearchData, then filled by getDBData
		/// and read by ExcelOutput.
		/// </summary>
		private List<SellTakesResidualData> _sellTakesResidualDatas;

		#region コンストラクタ
		public SellTakesResidualForm()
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SellTakesResidualForm));
			this.btn_Output = new Button();
			this.label1 = new Label();
			this.label2 = new Label();
			this.dtp_Calendar = new CustomDateTimePicker();
			this.cmb_CustomersData = new CustomComboBox();
			this.groupBox7 = new GroupBox();
			this.rbn_CurrencyDol = new RadioButton();
			this.rbn_CurrencyEn = new RadioButton();
			this.groupBox7.SuspendLayout();
			this.SuspendLayout();
			// 
			// btn_Output
			// 
			this.btn_Output.Location = new Point(237, 66);
			this.btn_Output.Name = "btn_Output";
			this.btn_Output.Size = new Size(89, 36);
			this.btn_Output.TabIndex = 5;
			this.btn_Output.Text = "出力";
			this.btn_Output.UseVisualStyleBackColor = true;
			this.btn_Output.Click += new EventHandler(this.btn_Output_Click);
			// 
			// label1
			// 
			this.label1.Location = new Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new Size(119, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "入金・請求日";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Location = new Point(12, 30);
			this.label2.Name = "label2";
			this.label2.Size = new Size(119, 21);
			this.label2.TabIndex = 2;
			this.label2.Text = "請求先";
			this.label2.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// dtp_Calendar
			// 
			this.dtp_Calendar.CheckOfNotInput = false;
			this.dtp_Calendar.CustomFormat = "";
			this.dtp_Calendar.Format = DateTimePickerFormat.Custom;
			this.dtp_Calendar.Location = new Point(137, 11);
			this.dtp_Calendar.Name = "dtp_Calendar";
			this.dtp_Calendar.NullValueSupport = false;
			this.dtp_Calendar.Role = null;
			this.dtp_Calendar.Size = new Size(189, 19);
			this.dtp_Calendar.TabIndex = 1;
			this.dtp_Calendar.Value = new DateTime(2012, 9, 18, 14, 57, 14, 475);
			// 
			// cmb_CustomersData
			// 
			this.cmb_CustomersData.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.cmb_CustomersData.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.cmb_CustomersData.CheckOfNotSelect = false;
			this.cmb_CustomersData.DisplayMember = "Name";
			this.cmb_CustomersData.FormattingEnabled = true;
			this.cmb_CustomersData.IdField = null;
			this.cmb_CustomersData.ImeMode = ImeMode.On;
			this.cmb_CustomersData.Location = new Point(137, 36);
			this.cmb_CustomersData.Name = "cmb_CustomersData";
			this.cmb_CustomersData.NameField = null;
			this.cmb_CustomersData.Role = null;
			this.cmb_CustomersData.SelectedItem = null;
			this.cmb_CustomersData.Size = new Size(189, 20);
			this.cmb_CustomersData.TabIndex = 3;
			this.cmb_CustomersData.ValueMember = "Id";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.rbn_CurrencyDol);
			this.groupBox7.Controls.Add(this.rbn_CurrencyEn);
			this.groupBox7.Location = new Point(132, 62);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new Size(99, 40);
			this.groupBox7.TabIndex = 4;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "通貨";
			// 
			// rbn_CurrencyDol
			// 
			this.rbn_CurrencyDol.AutoSize = true;
			this.rbn_CurrencyDol.Location = new Point(49, 18);
			this.rbn_CurrencyDol.Name = "rbn_CurrencyDol";
			this.rbn_CurrencyDol.Size = new Size(42, 16);
			this.rbn_CurrencyDol.TabIndex = 1;
			this.rbn_CurrencyDol.Text = "ドル";
			this.rbn_CurrencyDol.UseVisualStyleBackColor = true;
			// 
			// rbn_CurrencyEn
			// 
			this.rbn_CurrencyEn.AutoSize = true;
			this.rbn_CurrencyEn.Checked = true;
			this.rbn_CurrencyEn.Location = new Point(8, 18);
			this.rbn_CurrencyEn.Name = "rbn_CurrencyEn";
			this.rbn_CurrencyEn.Size = new Size(35, 16);
			this.rbn_CurrencyEn.TabIndex = 0;
			this.rbn_CurrencyEn.TabStop = true;
			this.rbn_CurrencyEn.Text = "円";
			this.rbn_CurrencyEn.UseVisualStyleBackColor = true;
			// 
			// SellTakesResidualForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.LightBlue;
			this.ClientSize = new Size(343, 114);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btn_Output);
			this.Controls.Add(this.dtp_Calendar);
			this.Controls.Add(this.cmb_CustomersData);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "SellTakesResidualForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "売掛算出力";
			this.KeyPreview = true;
			this.Load += new EventHandler(this.SellTakesResidualForm_Load);
			this.KeyDown += new KeyEventHandler(this.SellTakesResidualForm_KeyDown);
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region イベント
		/// <summary>
		/// 出力ボタン押下
		/// </summary>
		private void btn_Output_Click(object sender, EventArgs e)
		{
			try
			{
				// The order matters: getDBData and ExcelOutput both iterate the list that
				// setSearchData builds here.
				this.setSearchData();
				this.getDBData();
				this.ExcelOutput();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// フォームロード
		/// </summary>
		private void SellTakesResidualForm_Load(object sender, EventArgs e)
		{
			try
			{
				// In CM mode the form switches to that mode's icon and back color.
				if (Globals.InitParam.Mode.AppMode.Equals(CommonProcessLib.CommonConstantClass.APP_MODE_CM))
				{
					this.Icon = PayMaster.Properties.Resources.iconM;
					this.BackColor = CommonProcessLib.CommonConstantClass.CM_FORM_COLOR;
				}

				this.dtp_Calendar.Value = DateTime.Now;
				// The combo box is filled here because setSearchData later reads SelectedItem,
				// which this call sets to the 全て item.
				this.SetCustomerNameComboBox();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// キー押下（Enterでフォーカス移動）
		/// </summary>
		private void SellTakesResidualForm_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Enter)
				{
					// ProcessTabKey(true) moves focus to the next control in tab order, so Enter
					// acts like Tab; KeyPreview lets the form see the key before the focused
					// control does.
					this.ProcessTabKey(true);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 売掛残をExcelへ出力する
		/// </summary>
		private void ExcelOutput()
		{
			ExcelObject excel = null;
			try
			{
				string saveFilePath = string.Empty;
				// dtp_Calendar.Value is nullable, hence .Value.Value; the default file name embeds
				// the picked date as yyyyMMdd.
				string defaultFileName = string.Format("売掛残一覧({0}).xls", this.dtp_Calendar.Value.Value.ToString("yyyyMMdd"));

				DialogResult result = CommonFileDialog.showSaveFileDialog(ref saveFilePath, defaultFileName, "Excelファイル(*.xls)|*.xls;");
				// Cancelling ends the output without writing a file; the amounts already fetched
				// stay in the list.
				if (result == DialogResult.Cancel)
				{
					return;
				}

				// The template path is built from the current working directory.
				string templatePath = Directory.GetCurrentDirectory() + @"\SellTakesResidualExcel\売掛残テンプレート.xls";

				CultureInfo culture = null;
				// The same radio button also decided which queries getDBData ran. The save dialog
				// is modal, so the choice cannot change between the two steps.
				if (this.rbn_CurrencyEn.Checked)
				{
					culture = CommonProcessLib.CommonConstantClass.EnCultureInfo;
				}
				else
				{
					culture = CommonProcessLib.CommonConstantClass.DolCultureInfo;
				}

				// The template is copied over the chosen path, overwriting any existing file, and
				// that copy is what gets filled and saved.
				File.Copy(templatePath, saveFilePath, true);
				excel = new ExcelObject(false, false, saveFilePath);

				// Data rows start at row 10, and each row fills columns 2 to 6 with 請求先no, 請求先名,
				// 入金金額, 請求金額 and the residual. col is 6 when SetLine runs, so the line spans
				// columns 2 to 6 of that row.
				int row = 10;
				foreach (SellTakesResidualData data in this._sellTakesResidualDatas)
				{
					int col = 2;
					excel.SetTextForRange(col, row, col, row, data.請求先no.ToString());
					col++;
					excel.SetTextForRange(col, row, col, row, data.請求先名);
					col++;
					excel.SetTextForRange(col, row, col, row, data.入金金額.ToString(toStringFormat, culture));
					col++;
					excel.SetTextForRange(col, row, col, row, data.請求金額.ToString(toStringFormat, culture));
					col++;
					decimal residual = data.get売掛残();
					excel.SetTextForRange(col, row, col, row, residual.ToString(toStringFormat, culture));
					excel.SetLine(2, row, col, row);
					row++;
				}

				// The picked date goes into column 6, row 7, as yyyy/MM/dd.
				excel.SetTextForRange(6, 7, 6, 7, this.dtp_Calendar.Value.Value.ToString("yyyy/MM/dd"));
				excel.ExcelSave();
				excel.Visible(true);
			}
			catch (Exception)
			{
				// CloseBook runs only on failure, so a successful workbook stays open and visible.
				// Release in finally runs on both paths.
				if (excel != null)
				{
					excel.CloseBook();
				}
				throw;
			}
			finally
			{
				if (excel != null)
				{
					excel.Release();
				}
			}
		}

		/// <summary>
		/// 請求金額・入金金額をDBから取得する
		/// </summary>
		private void getDBData()
		{
			DBAccess db = null;
			try
			{
				db = new DBAccess(Globals.InitParam);
				db.Connect();

				foreach (SellTakesResidualData data in this._sellTakesResidualDatas)
				{
					DataRowCollection rows = null;
					if (this.rbn_CurrencyEn.Checked)
					{
						// For yen a single query is used. If it returns no rows, 請求金額 is left
						// unchanged.
						rows = db.Select請求金額合計(data.請求日.Value, data.請求先no);
						if (rows.Count != 0)
						{
							data.請求金額 = (decimal)rows[0]["金額"];
						}
					}
					else
					{
						// For dollars, the second query is tried only when this one returns no
						// rows.
						rows = db.Select請求金額合計Forドル通貨(data.請求日.Value, data.請求先no);
						if (rows.Count != 0)
						{
							data.請求金額 = (decimal)rows[0]["金額"];
						}
						else
						{
							rows = db.Select請求金額合計Forドル通貨2nd(data.請求日.Value, data.請求先no);
							if (rows.Count != 0)
							{
								data.請求金額 = (decimal)rows[0]["金額"];
							}
						}
					}

					// 入金金額 uses the same query for both currencies. 入金日 holds the same date as
					// 請求日, because setData sets both from the picker.
					rows = db.Select入金金額合計(data.入金日.Value, data.請求先no);
					if (rows.Count != 0)
					{
						data.入金金額 = (decimal)rows[0]["金額"];
					}
				}
			}
			finally
			{
				if (db != null)
				{
					// Disconnect runs in finally, so the connection is closed even when a query
					// throws partway through the list.
					db.Disconnect();
				}
			}
		}

		/// <summary>
		/// 検索対象の請求先を設定する
		/// </summary>
		private void setSearchData()
		{
			this._sellTakesResidualDatas = new List<SellTakesResidualData>();

			// When 全て is selected, every other combo box item gets a row, in combo box order;
			// otherwise only the selected item does.
			if (this.cmb_CustomersData.SelectedItem.Id.Equals(_AllCode))
			{
				foreach (CustomComboBoxItemType item in this.cmb_CustomersData.Items)
				{
					if (!item.Id.Equals(_AllCode))
					{
						this.setData(item);
					}
				}
			}
			else
			{
				this.setData(this.cmb_CustomersData.SelectedItem);
			}
		}

		/// <summary>
		/// 請求先1件分のデータを追加する
		/// </summary>
		private void setData(CustomComboBoxItemType itemType)
		{
			SellTakesResidualData data = new SellTakesResidualData();
			this._sellTakesResidualDatas.Add(data);

			// int.Parse throws on a non-numeric Id. The 全て item never reaches here, because
			// setSearchData filters it out.
			data.請求先no = int.Parse(itemType.Id);
			data.請求先名 = itemType.Name;
			data.請求日 = this.dtp_Calendar.Value;
			data.入金日 = this.dtp_Calendar.Value;
		}

		/// <summary>
		/// 請求先コンボボックスの設定
		/// </summary>
		private void SetCustomerNameComboBox()
		{
			DBAccess db = null;
			try
			{
				db = new DBAccess(Globals.InitParam);
				db.Connect();

				CustomComboBoxItemType item;
				DataRowCollection rows = db.Select請求先マスター();
				foreach (DataRow row in rows)
				{
					// Items are added in the order the query returns them. 全て is then inserted at
					// index 0 and selected, so the default output covers every 請求先.
					item = new CustomComboBoxItemType(row["請求先no"].ToString(), row["請求先名"].ToString());
					this.cmb_CustomersData.Items.Add(item);
				}

				item = new CustomComboBoxItemType(_AllCode, _AllName);
				this.cmb_CustomersData.Items.Insert(0, item);
				this.cmb_CustomersData.SelectedIndex = 0;
			}
			finally
			{
				if (db != null)
				{
					db.Disconnect();
				}
			}
		}
		#endregion
	}
}
