/*
 * Exports the current sales slip to an Excel workbook and controls typing in the detail grid.
 * printingInvoice copies a template chosen by the language radio button to a network folder, or to
 * a local folder when that share is missing. It fills the header, pages the grid rows across
 * copied sheets, and adds the discount and totals. The remaining handlers work as a chain on the
 * grid: CellEnter sets the IME, EditingControlShowing attaches key filters and a Shift_JIS
 * byte-length check, and CellValidating turns free text in the detail combo into an ID, adding a
 * row to its DataTable when needed. CellFormatting turns stored text into numbers for display.
 */
using System;
using System.Windows.Forms;

using static CommonClassLib.Globals;
using CommonConstant = CommonProcessLib.CommonConstantClass;
using System.Linq;
using CommonProcessLib.ExcelOutput;
using System.Globalization;
using System.Data;

namespace SalesInput
{
	/// <summary>
	/// 売上入力画面クラス
	/// </summary>
	public partial class SalesInputForm : Form
	{
		#region "請求書表示の印刷を行う"

		/// <summary>
		/// 請求書表示の印刷を行う
		/// </summary>
		private void printingInvoice()
		{
			string fileTempName = string.Empty;

			//カルチャーを指定
			CultureInfo culture = null;
			// The one radio button decides both the template file and the culture used later for
			// every price and amount string.
			if (this.rbn_En.Checked)
			{
				fileTempName = DELIVERY_EN_FileTemplateName;
				culture = CommonProcessLib.CommonConstantClass.EnCultureInfo;
			}
			else
			{
				fileTempName = DELIVERY_DOL_FileTemplateName;
				culture = CommonProcessLib.CommonConstantClass.DolCultureInfo;
			}

			//日付型に変換
			DateTime dateTimeDocumentDate = this.dtp_DocumentDate.Value.Value;

			//伝票名称
			string CreateFileName = string.Empty;

			// 年・月を取得
			int year = dateTimeDocumentDate.Year;
			int month = dateTimeDocumentDate.Month;

			// 年度を取得
			string setTargetDateYear = CommonProcessLib.CommonConstantClass.getTargetDateYear(dateTimeDocumentDate);

			//Excelテンプレート
			string TemplateFile = System.IO.Directory.GetCurrentDirectory() + "\\SalesInputExcel\\" + fileTempName;

			// ファイル名取得
			var sheetNameBookName = string.Format("{0:yyyyMMdd}",this.dtp_DocumentDate.Value.Value);
			// The name joins slip number, billing name and document date as yyyyMMdd, and ends in
			// .xls to match the template copy.
			if (rbn_En.Checked)
			{
				//生成するファイル名
				CreateFileName = string.Format("{0}_{1}_{2}.xls", this.tbx_SlipNum.Text, this.cmb_Billing.SelectedItem.Name, sheetNameBookName);
			}
			else
			{
				//生成するファイル名
				CreateFileName = string.Format("{0}_{1}_{2}_English.xls", this.tbx_SlipNum.Text, this.cmb_Billing.SelectedItem.Name, sheetNameBookName);
			}

			string savePath = InitParam.NAS.GeneralAffairsPath;
			// The save folder is the general-affairs root plus a subpath built from the
			// fiscal-year string, the calendar year and the month of the document date.
			savePath += string.Format(InitParam.NAS.ManagerFormatPath, setTargetDateYear, year, month);

			//総務部フォルダが存在する場合
			if (System.IO.Directory.Exists(InitParam.NAS.GeneralAffairsPath))
			{
				// CreateDirectory builds every missing level and does nothing if the folder
				// already exists, so repeated prints reuse it.
				System.IO.Directory.CreateDirectory(savePath);
				savePath += string.Format("\\{0}", CreateFileName);
			}
			else
			{
				//実行ファイルのあるフォルダの位置取得
				string curDir = System.IO.Directory.GetCurrentDirectory();

				// When the network root is absent, the workbook goes under the executable's
				// working directory instead, and the user is told where it went.
				string localFileName =
					string.Format("{0}{1}", CommonProcessLib.CommonConstantClass.LOCAL_DIRECTORY_SLIP_PATH, CreateFileName);
				string pathSave = string.Format("{0}\\{1}", curDir, CommonProcessLib.CommonConstantClass.LOCAL_DIRECTORY_SLIP_PATH);
				string savepathLocal = curDir + localFileName;

				string message = string.Format(InitParam.NAS.GeneralAffairsPath + "は存在しません\nファイル" + Environment.NewLine + CreateFileName + "は" + pathSave + "に出力しています");
				MessageBox.Show(message,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				//出力先のフォルダが存在しない場合は、そのフォルダを作らない
				System.IO.Directory.CreateDirectory(curDir + CommonProcessLib.CommonConstantClass.LOCAL_DIRECTORY_SLIP_PATH);
				savePath = savepathLocal;
			}

			// Overwrite is true, so printing the same slip again replaces the earlier workbook
			// with a fresh template copy.
			System.IO.File.Copy(TemplateFile, savePath, true);

			// ExcelApp
			ExcelObject excelObj = null;

			try
			{
				excelObj = new ExcelObject(false, false, savePath);

				// The last grid row is not exported.
				int gridRow = this.grid.Rows.Count - 1;
				int excelRow = 0;
				// InvoicePrintingStartCol is the first-sheet start position. It changes to the
				// second-sheet value once a page break happens, and the totals section below
				// checks it to tell which layout was last used.
				int excelColumnStart = InvoicePrintingStartCol;
				

				// Zero means no sheet has been numbered yet. The first grid row raises it to 1,
				// and each page break raises it again.
				int sheetIndex = 0;

				excelObj.SetTextForRange(AddressCol, 2, AddressCol, 2, this._billingMasterData.PostCode);
				excelObj.SetTextForRange(AddressCol, 3, AddressCol, 3, this._billingMasterData.Address1);

				// Post code and Address1 fill rows 2 and 3. An Address2 takes row 4 and pushes the
				// addressee down to row 5; otherwise the addressee lands on row 4.
				int addressRow = 4;

				if (!string.IsNullOrEmpty(this._billingMasterData.Address2))
				{
					excelObj.SetTextForRange(AddressCol, addressRow, AddressCol, addressRow, this._billingMasterData.Address2);
					addressRow++;
				}


				string addressee = this.cmb_Billing.SelectedItem.Name;
				string Title = string.Empty;

				//略称の変換
				addressee = CommonConstant.changeCompanyAcronym(addressee);

				// Only the English layout appends a title. Otherwise Title stays empty and the
				// addressee keeps a trailing space.
				if (this.rbn_En.Checked)
				{
					Title = _MasterCustomerRegData.Title;
				}
				
				addressee = string.Format("{0} {1}", addressee, Title);
				excelObj.SetTextForRange(AddressCol, addressRow, AddressCol, addressRow, addressee);
				
				excelObj.SetTextForRange(DateCol, 5, DateCol, 5, this.dtp_DocumentDate.Value.Value.ToString("yyyy/MM/dd"));
				excelObj.SetTextForRange(CustomerCodeCol, 5, CustomerCodeCol, 5, this.tbx_CustomerCode.Text);
				excelObj.SetTextForRange(SalesCol, 5, SalesCol, 5, this.cmb_Sales.Text);
				excelObj.SetTextForRange(SlipNuCol, 5, SlipNuCol, 5, this.tbx_SlipNum.Text);
				DataGridViewComboBoxColumn detailColumn = (DataGridViewComboBoxColumn)grid.Columns[clm_Detail.Name];
				DataTable data_Detail = (DataTable)detailColumn.DataSource;

				#region -- grid出力 --

				// Page breaks follow from the row index. For example, with RowMax1st 10 and
				// RowMax2nd 20, row 0 names sheet 1, row 10 copies sheet 2, and with sheetIndex 2
				// the divisor becomes 20*1+10=30, so row 30 copies sheet 3 and row 50 copies sheet
				// 4.
				for (int i = 0; i < gridRow; i++)
				{

					//2枚目以降のシートの場合
					if ((i != 0 && i % (RowMax2nd * (sheetIndex - 1) + RowMax1st) == 0) || i == RowMax1st)
					{
						sheetIndex++;
						excelObj.ExcelSheetCopy(sheetIndex);
						excelObj.SetSheetName(sheetIndex.ToString());

						// Each copied sheet starts writing from its own first row at the
						// second-sheet start position.
						excelRow = 0;
						excelColumnStart = InvoicePrintingStartCol2nd;
					}
					else if (i == 0 && i % RowMax1st == 0)
					{
						// The first sheet is the template sheet itself, so it is only renamed, not
						// copied.
						sheetIndex++;
						excelObj.SetSheetName(sheetIndex.ToString());
					}

					DataGridViewRow row = this.grid.Rows[i];

					if (row.Cells[clm_ModelName.Name].Value != null)
					{
						string modelName = string.Empty;
						// When a detail is chosen, its stored Value is looked up in the combo's
						// DataTable to get the display text, giving "model,detail". A Value
						// missing from the table makes the [0] index throw, and the catch below
						// closes the book.
						if (row.Cells[clm_Detail.Name].Value != null && !string.IsNullOrEmpty(row.Cells[clm_Detail.Name].Value.ToString()))
						{
							string flItem = string.Format("Value ='{0}'", row.Cells[clm_Detail.Name].Value);
							DataRow[] foundRowsItem;
							foundRowsItem = data_Detail.Select(flItem);
							string detail = foundRowsItem[0]["Display"].ToString();
							modelName = string.Format("{0},{1}", row.Cells[clm_ModelName.Name].Value.ToString(),detail);
						}
						else
						{
							modelName = row.Cells[clm_ModelName.Name].Value.ToString();
						}
						excelObj.SetTextForRange(InvoicePrintingModelNamePosX, excelColumnStart + excelRow, InvoicePrintingModelNamePosX, excelColumnStart + excelRow, modelName);
					}
					if (row.Cells[clm_Quantity.Name].Value != null)
					{
						excelObj.SetTextForRange(InvoicePrintingQuantityPosX, excelColumnStart + excelRow, InvoicePrintingQuantityPosX, excelColumnStart + excelRow, row.Cells[clm_Quantity.Name].Value.ToString());
					}
					// The unit is written only when its stored value is an integer other than
					// _BlankCode, and the cell's FormattedValue supplies the text shown in the
					// combo rather than the code.
					if (row.Cells[clm_Unit.Name].Value != null)
					{
						int check = 0;
						bool isValue = int.TryParse(row.Cells[clm_Unit.Name].Value.ToString(), out check);
						if (isValue && !row.Cells[clm_Unit.Name].Value.ToString().Equals(CommonConstant._BlankCode))
						{
							excelObj.SetTextForRange(InvoicePrintingUnitX, excelColumnStart + excelRow, InvoicePrintingUnitX, excelColumnStart + excelRow, row.Cells[clm_Unit.Name].FormattedValue.ToString());
						}
					}
					if (row.Cells[clm_UnitPrice.Name].Value != null)
					{
						//数値が単価を日本またはアメリカのカルチャー情報が条件になっているため、小数を合わせるため、
						// 変換用に使用する。画面と同様の方法で出力する。
						double value = double.Parse(row.Cells[clm_UnitPrice.Name].Value.ToString());
						// The number is formatted with the shared unit-price format in the chosen
						// culture, then passed through ReplaceComma, matching how the grid shows
						// it.
						string amountString = CommonConstant.ReplaceComma(value.ToString(clmUnitPriceDefaultCellStyleFormat_EnDouble, culture));

						excelObj.SetTextForRange(InvoicePrintingUnitPriceX, excelColumnStart + excelRow, InvoicePrintingUnitPriceX, excelColumnStart + excelRow, amountString);
					}
					if (row.Cells[clm_Amount.Name].Value != null)
					{
						long value = long.Parse(row.Cells[clm_Amount.Name].Value.ToString());
						// C0 gives the culture's currency format with no decimal places. The
						// result then goes through ReplaceComma before it is written.
						string amountString = CommonConstant.ReplaceComma(value.ToString("C0", culture));

						excelObj.SetTextForRange(InvoicePrintingAmountX, excelColumnStart + excelRow, InvoicePrintingAmountX, excelColumnStart + excelRow, amountString);
					}
					if (row.Cells[clm_Remarks.Name].Value != null)
					{
						excelObj.SetTextForRange(InvoicePrintingRemarksX, excelColumnStart + excelRow, InvoicePrintingRemarksX, excelColumnStart + excelRow, row.Cells[clm_Remarks.Name].Value.ToString());
					}

					excelRow++;
				}
				#endregion

				#region -- 値引き --
				string discount = tbx_Discount.Text;
				if (!string.IsNullOrEmpty(discount))
				{
					// A zero discount writes nothing. Any other value is negated so the sheet
					// shows it as a reduction.
					long value = int.Parse(discount);

					if (value != 0)
					{
						value = value * -1;

						//1つ目のシートの場合
						if (gridRow <= RowMax1st)
						{
							// Slips that fit on the first sheet put the discount at the
							// first-sheet discount row.
							excelObj.SetTextForRange(InvoicePrintingModelNamePosX, DiscountRow1st, InvoicePrintingModelNamePosX, DiscountRow1st, "出精値引き");
							discount = CommonConstant.ReplaceComma(value.ToString("C0", culture));
							excelObj.SetTextForRange(InvoicePrintingAmountX, DiscountRow1st, InvoicePrintingAmountX, DiscountRow1st, discount);

						}
						else
						{
							// Using the same divisor as the page-break test, a sheet is copied
							// when the rows exactly fill the last sheet. For example, 30 rows with
							// sheetIndex 2 gives 30%30=0, so sheet 3 is created before the
							// discount is written.
							if (gridRow % (RowMax2nd * (sheetIndex - 1) + RowMax1st) == 0)
							{
								sheetIndex++;
								excelObj.ExcelSheetCopy(sheetIndex);
								excelObj.SetSheetName(sheetIndex.ToString());
							}

							excelObj.SetTextForRange(InvoicePrintingModelNamePosX, DiscountRow2st, InvoicePrintingModelNamePosX, DiscountRow2st, "出精値引き");
							discount = CommonConstant.ReplaceComma(value.ToString("C0", culture));
							excelObj.SetTextForRange(InvoicePrintingAmountX, DiscountRow2st, InvoicePrintingAmountX, DiscountRow2st, discount);
						}


					}
				}
				#endregion

				#region -- 合計 強制対応等 --

				string amountHidde = string.Empty;
				string totalTaxHidde = string.Empty;

				// Taxation method Id "2" or "3", or tax category Id "3", replaces both the amount
				// and tax figures with a dash. Any other case copies them from the form's text
				// boxes.
				if (cmb_TaxationMethod.SelectedItem.Id.Equals("3")
					|| cmb_TaxationMethod.SelectedItem.Id.Equals("2"))
				{
					amountHidde = "－";
					totalTaxHidde = "－";
				}
				else if(cmb_TaxCategory.SelectedItem.Id.Equals("3"))
				{
					amountHidde = "－";
					totalTaxHidde = "－";
				}
				else
				{
					amountHidde = this.txb_Amount_Hidde.Text;
					totalTaxHidde = this.tbx_TotalTax.Text;
				}

				// The totals go to the first-sheet total row only when no page break occurred,
				// because a break changes excelColumnStart to the second-sheet start.
				if (excelColumnStart == InvoicePrintingStartCol)
				{
					string taxAmount = String.Empty;

					//英語版の場合
					if (this.rbn_En.Checked)
					{
						//課税計(消費税+合計金額)
						taxAmount = CommonConstant.ReplaceComma(totalTaxHidde);
						excelObj.SetTextForRange(TotalTaxCol, TotalRow1st, TotalTaxCol, TotalRow1st, taxAmount);

						//課税計(消費税+合計金額)
						taxAmount = CommonConstant.ReplaceComma(amountHidde);
						excelObj.SetTextForRange(AmountCol, TotalRow1st, AmountCol, TotalRow1st, taxAmount);
					}

					//合計
					if (tbx_TotalAmount.Text.Equals("-"))
					{
						// When the total amount box holds "-", the tax total box supplies the
						// figure written in the total cell.
						taxAmount = CommonConstant.ReplaceComma(tbx_TotalTax.Text);
					}
					else
					{
						taxAmount = CommonConstant.ReplaceComma(tbx_TotalAmount.Text);
					}
					excelObj.SetTextForRange(TotalAmount, TotalRow1st, TotalAmount, TotalRow1st, taxAmount);
				}
				else
				{
					string taxAmount = string.Empty;

					//英語版の場合
					if (this.rbn_En.Checked)
					{
						//課税計(消費税+合計金額)
						taxAmount = CommonConstant.ReplaceComma(totalTaxHidde);
						excelObj.SetTextForRange(TotalTaxCol, TotalRow2nd, TotalTaxCol, TotalRow2nd, taxAmount);

						//課税計(消費税+合計金額)
						taxAmount = CommonConstant.ReplaceComma(amountHidde);
						excelObj.SetTextForRange(AmountCol, TotalRow2nd, AmountCol, TotalRow2nd, taxAmount);
					}

					//合計
					if (tbx_TotalAmount.Text.Equals("-"))
					{
						taxAmount = CommonConstant.ReplaceComma(tbx_TotalTax.Text);
					}
					else
					{
						taxAmount = CommonConstant.ReplaceComma(tbx_TotalAmount.Text);
					}
					excelObj.SetTextForRange(TotalAmount, TotalRow2nd, TotalAmount, TotalRow2nd, taxAmount);
				}
				#endregion

				// テンプレートシート削除
				excelObj.DeleteSheet(@"納品書テンプレート (2)");

				//シート保護を解除する
				int intSheetCount = excelObj.getSheetCount();
				// Sheets are addressed from 1 here. Each one is activated in turn, and
				// setSheetProtection is called with an empty string.
				for (int i = 0; i < intSheetCount; i++)
				{
					excelObj.ActivateSheet(i + 1);
					excelObj.setSheetProtection(string.Empty);
				}

				// The book is saved before it is shown, so the file on disk already has all the
				// values when the user sees Excel. Sheet 1 is activated first so it is the one on
				// screen.
				excelObj.ExcelSave();
				excelObj.ActivateSheet(1);
				excelObj.Visible(true);
			}
			catch (Exception ex)
			{
				// On any failure, the partly filled workbook is closed and the message is shown.
				// The copied file stays at savePath.
				if (excelObj != null)
				{
					excelObj.CloseBook();
				}
				MessageBox.Show(ex.Message,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
			finally
			{
				if (excelObj != null)
				{
					// Release runs after both success and failure, so the ExcelObject's resources
					// are handed back even while Excel stays open for the user.
					excelObj.Release();
				}
			}
		}

		#endregion

		/// <summary>
		/// ☆明細欄の消費税にKeyPress発生時保存イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void QuantityCell_KeyPress(object sender, KeyPressEventArgs e)
		{
			// 押されたキーが 0～9でない場合は、イベントをキャンセルする
			if ((e.KeyChar < '0' || e.KeyChar > '9'))
			{
				//押されたキーが BackSpace(\x08)キー以外の場合
				if (e.KeyChar != '\b')
				{
					// Setting Handled drops the character, so quantity cells accept only digits
					// and backspace.
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// ☆明細欄の単価にKeyPress発生時の保存
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UnitPriceCell_KeyPress(object sender, KeyPressEventArgs e)
		{
			// 押されたキーが 0～9でない場合は、イベントをキャンセルする
			if ((e.KeyChar < '0' || e.KeyChar > '9'))
			{
				//押されたキーが BackSpace(\x08)キーと-と.以外の場合
				if (e.KeyChar != '\b' && e.KeyChar != '-'&& e.KeyChar != '.')
				{
					// Unit price also allows '-' and '.'. Each key is judged on its own, so where
					// those signs appear is left to the later double.Parse.
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// ☆明細欄の商品名と備考を検証（Validating）する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// Only the detail combo column is handled: its typed text is turned into a Value ID
			// before the cell commits. Errors are shown rather than rethrown, so validation does
			// not cancel.
			try
			{
				//列が商品名
				if (this.grid.Columns[e.ColumnIndex].Name == this.clm_Detail.Name 
					&& this.grid.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
				{
					this.setGridClmDetail(e.FormattedValue.ToString(), e.RowIndex);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}
		/// <summary>
		/// 商品名列の値を設定
		/// </summary>
		/// <param name="DetailValue">入力値</param>
		/// <param name="RowIndex">行</param>
		private void setGridClmDetail(string DetailValue,int RowIndex)
		{
			// Empty text leaves the cell unchanged.
			if (string.IsNullOrEmpty(DetailValue))
			{
				return;
			}

			DataGridViewComboBoxColumn detailColumn = (DataGridViewComboBoxColumn)this.grid.Columns[this.clm_Detail.Name];
			DataTable data_Detail = (DataTable)detailColumn.DataSource;
			int detailKey = 0;
			DataRow[] flItemRows = null;

			// 数値以外の場合
			if (!int.TryParse(DetailValue, out detailKey))
			{
				// Non-numeric text is matched against Display, with single quotes doubled so names
				// like O'Neil form a valid filter.
				string flItem = string.Format("Display ='{0}'", DetailValue.Replace("'", "''"));
				flItemRows = data_Detail.Select(flItem);

				// 存在しない場合
				if (flItemRows == null || flItemRows.Length == 0)
				{
					// 追加
					flItemRows = newDataDetailTable(DetailValue, data_Detail);
				}

			}
			else
			{
				// Numeric text is treated as an ID and matched against Value. An unknown number is
				// added as a new entry whose display text is that number.
				string flItem = string.Format("Value ={0}", DetailValue);
				flItemRows = data_Detail.Select(flItem);

				// 存在しない場合
				if (flItemRows == null || flItemRows.Length == 0)
				{
					// 追加
					flItemRows = newDataDetailTable(DetailValue, data_Detail);
				}

			}

			// 受注明細のデータを取得する
			DataRow flItemRow = flItemRows[0];

			// 4列目（商品名列のIndex=3）のセルに、IDをセットしておく
			this.grid[this.clm_Detail.Name, RowIndex].Value = flItemRow["Value"];
		}



		/// <summary>
		/// 受注明細に新規データを作成する
		/// </summary>
		/// <param name="DetailValue"></param>
		/// <param name="DetailTable"></param>
		/// <returns></returns>
		private DataRow[] newDataDetailTable(string DetailValue, DataTable DetailTable)
		{
			// 値が最大のレコードを取得
			DataRow[] flItemRows = DetailTable.Select("Value = MAX(Value)");

			//「最大のID + 1」を、明細列のIDとする
			int id = int.Parse(flItemRows[0]["Value"].ToString()) + 1;

			// 今回追加して発行したIDを保持しておく
			this._ProvisionalIDList.Add(id);

			// 行を追加
			DetailTable.Rows.Add(DetailValue, id);

			// The new ID is the table's largest Value plus one; for example, a largest Value of 12
			// gives 13. Each new ID is also recorded in _ProvisionalIDList. The row is then
			// fetched back by that ID, so the caller handles the array the same way as a lookup.
			// An empty table gives no maximum row, and the [0] index above throws.
			string flItem = string.Format("Value ={0}", id);
			flItemRows = DetailTable.Select(flItem);
			return flItemRows;
		}

		/// <summary>
		/// ☆明細欄の指示番号を入力できないように設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grid_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			// The IME starts On for every column, and only quantity, unit price, instruction
			// number and detail choose their own mode. Quantity and price use Disable, so the user
			// cannot switch it back on.
			try
			{
				DataGridView grid = (DataGridView)sender;
				int focusColumnIndex = grid.CurrentCell.ColumnIndex;

				//IMEを日本語入力可能なひらがな状態に設定する
				grid.ImeMode = ImeMode.On;

				//列が数量と単価
				if (grid.Columns[focusColumnIndex].Name.Equals(this.clm_Quantity.Name)
					|| grid.Columns[focusColumnIndex].Name.Equals(this.clm_UnitPrice.Name))
				{
					//IMEオン/オフを変更できない状態に設定し、IMEをオフにする
					grid.ImeMode = ImeMode.Disable;
				}
				//列が指示番号
				else if (grid.Columns[focusColumnIndex].Name.Equals(this.clm_InstructionsNumber.Name))
				{
					//IMEをオフにする
					grid.ImeMode = ImeMode.Off;
				}
				//列が商品名
				else if (grid.Columns[focusColumnIndex].Name.Equals(this.clm_Detail.Name))
				{

					//IMEをオンにする
					grid.ImeMode = ImeMode.On;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}


		/// <summary>
		/// ☆明細欄をフォーカス行に変更の保存
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			try
			{
				//DataGridViewのコントロールがDataGridViewTextBoxColumnのときだけ
				if (e.Control is DataGridViewTextBoxEditingControl)
				{
					DataGridView grid = (DataGridView)sender;
					DataGridViewTextBoxEditingControl editedTextBox = (DataGridViewTextBoxEditingControl)e.Control;
					int focusColumnIndex = grid.CurrentCell.ColumnIndex;


					//KeyPressイベントハンドラを一度削除
					editedTextBox.KeyPress -= new KeyPressEventHandler(QuantityCell_KeyPress);
					// The editing control is reused between cells, so both filters are removed
					// first. Without that, a filter from an earlier column would stay attached,
					// and repeated edits would stack handlers.
					editedTextBox.KeyPress -= new KeyPressEventHandler(UnitPriceCell_KeyPress);

					//列が数量か単価
					if (grid.Columns[focusColumnIndex].Name.Equals(this.clm_Quantity.Name)
						|| grid.Columns[focusColumnIndex].Name.Equals(this.clm_UnitPrice.Name))
					{
						//列が数量
						if (grid.Columns[focusColumnIndex].Name.Equals(this.clm_Quantity.Name))
						{
							//KeyPressイベントハンドラを追加
							editedTextBox.KeyPress += new KeyPressEventHandler(QuantityCell_KeyPress);
						}
						//列が単価
						else if (grid.Columns[focusColumnIndex].Name.Equals(this.clm_UnitPrice.Name))
						{
							//KeyPressイベントハンドラを追加
							editedTextBox.KeyPress += new KeyPressEventHandler(UnitPriceCell_KeyPress);
						}
					}
				}

				//「DataGridViewTextBoxEditingControl」か
				//「DataGridViewComboBoxEditingControl」に
				//TextBoxChangedイベントハンドラを追加する
				if (e.Control is DataGridViewTextBoxEditingControl
					|| e.Control is DataGridViewComboBoxEditingControl)
				{
					// The editing control is reused, so the handler is removed before it is added.
					this.grid.EditingControl.TextChanged -= new EventHandler(EditingControl_TextChanged);
					// Any text or combo edit gets the byte-length check.
					this.grid.EditingControl.TextChanged += new EventHandler(EditingControl_TextChanged);
				}

				//DataGridViewのコントロールがDataGridViewComboBoxEditingControlの場合
				if (e.Control is DataGridViewComboBoxEditingControl)
				{
					// DropDown lets the user type a name that is not in the list. CellValidating
					// then maps it to an ID or adds it as a new entry.
					DataGridView dgv = (DataGridView)sender;

					//列が商品名の場合
					if (dgv.CurrentCell.OwningColumn.Name.Equals(this.clm_Detail.Name))
					{
						DataGridViewComboBoxEditingControl combo = (DataGridViewComboBoxEditingControl)e.Control;

						// DropDownStyleをDropDownにする（デフォルトはDropDownList）
						combo.DropDownStyle = ComboBoxStyle.DropDown;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// セル入力制御でDBCSサイズを利用しているため、編集時にもチェックを行う
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EditingControl_TextChanged(object sender, EventArgs e)
		{
			// Length is measured in Shift_JIS bytes against MaxInputLength, so a full-width
			// character counts as two. With a limit of 10, six kanji (12 bytes) are cut back by
			// LeftB.
			if (this.ActiveControl is DataGridViewTextBoxEditingControl)
			{
				int _beforeByteCount = 0;

				//DataGridView内で編集されているコントロールを取得する
				DataGridViewTextBoxEditingControl txt = (DataGridViewTextBoxEditingControl)this.grid.FindForm().ActiveControl;
				DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)this.grid.CurrentCell;
				_beforeByteCount = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(txt.Text);
				
				//文字数が上限値を超えた場合
				if (_beforeByteCount > cell.MaxInputLength)
				{
					// Assigning Text raises TextChanged again, so this handler runs a second time
					// on the shortened text.
					txt.Text = CommonConstant.LeftB(txt.Text, cell.MaxInputLength);

					//カーソルを文末に移動させる
					txt.SelectionStart = txt.TextLength;
				}
			}
		}

		/// <summary>
		/// ☆明細欄の指示番号に Formatイベント発生時の保存
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			try
			{
				//明細の指示番号か単価
				if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()))
				{
					// Empty cells keep their default display.
					return;
				}
				//DBから取得したデータを9,999,999 9,999.00書式で表示する

				//数量か金額の場合
				if (this.grid.Columns[e.ColumnIndex].Name.Equals(this.clm_Quantity.Name)
					|| this.grid.Columns[e.ColumnIndex].Name.Equals(this.clm_Amount.Name))
				{
					// Converting to a number lets the column's format string apply; text that is
					// not a whole number throws and shows a message box.
					e.Value = long.Parse(e.Value.ToString());
				}
				else if (this.grid.Columns[e.ColumnIndex].Name.Equals(this.clm_UnitPrice.Name))
				{
					//数値が単価を日本またはアメリカのカルチャー情報が条件になっているため、小数を合わせるため、
					//フォーマットを変更する
					e.Value = double.Parse(e.Value.ToString());
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}
	}
}
