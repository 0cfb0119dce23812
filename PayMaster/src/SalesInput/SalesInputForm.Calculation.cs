/*
 * Handles the sales-input grid and header calculations. Cell edits copy grid values into the
 * parallel _SalesListDatas list by row index, and edits to quantity or unit price trigger
 * setUnitPrice, which recomputes each row's amount and the tax and total boxes. Billing and
 * payment dates are derived from the customer's cutoff and collection settings through
 * setBillingDate, setDatePayment and checkCutoffDate. The instruction-number search fills the
 * whole screen from estimate rows and keeps a baseline in _instructionsNumberData; while
 * isInstructionsNumber is true, values that differ from it change row backgrounds or label
 * colours. Every handler reports exceptions in an error box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DatType.MasterCustomerReg;

namespace SalesInput
{
    public partial class SalesInputForm : Form
    {
        /// <summary>
        /// Keeps _SalesListDatas aligned with grid rows by index. The list gains an entry only when
        /// the edited row is exactly one past its end, so a row index further out makes the list
        /// indexer throw, and the catch reports it. Each column branch copies the cell into the
        /// model, then, in search mode, colours the row against the baseline row with the same
        /// index.
        /// </summary>
        private void grid_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                int listDataCount = this._SalesListDatas.Count;
                int rowIndex = e.RowIndex;

                //行が新規行の場合はスルー
                if (this.grid.Rows[e.RowIndex].IsNewRow)
                {
                    return;
                }

                //_SalesListDatasに指定したカラムがない場合は追加
                SalesInputData salesInputData;
                // Example: with three stored rows (indexes 0 to 2), editing row 3 appends a fourth
                // SalesInputData, while editing row 1 updates the existing one in place.
                if (listDataCount == rowIndex)
                {
                    salesInputData = new SalesInputData();
                    this._SalesListDatas.Add(salesInputData);
                }
                else
                {
                    //追加されていたらModelにデータをセット
                    salesInputData = this._SalesListDatas[rowIndex];
                }

                string colmName = this.grid.Columns[e.ColumnIndex].Name;

                // The detail cell holds a combo value id. After this branch the model carries the
                // process name, detail number, detail name and revenue item id looked up from
                // _DetailDatas, plus MoreContent.
                if (colmName.Equals(this.clm_Detail.Name))
                {
                    if (this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                    {
                        salesInputData.MoreContent = String.Empty;
                    }
                    else
                    { 
                        // A typed 詳細 can reach here as its text: it is turned into its id first.
                        string typedDetail = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        int typedCode;
                        if (!int.TryParse(typedDetail, out typedCode))
                        {
                            this.setGridClmDetail(typedDetail, e.RowIndex);
                        }
                        // From here the cell must hold numeric text; if it still holds anything
                        // else, int.Parse throws into the outer catch and the model is left
                        // unchanged.
                        int moreContentCode = int.Parse(this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                        string moreContent = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                        bool isComboboxItem = false;
                        // Ids listed in _ProvisionalIDList are combo entries without a detail row
                        // of their own. Their display text from the combo's DataTable becomes
                        // MoreContent, and the detail lookup below uses OtherCode instead of the
                        // id.
                        foreach (int code in this._ProvisionalIDList)
                        {
                            if (code == moreContentCode)
                            {
                                DataGridViewComboBoxColumn combo = (DataGridViewComboBoxColumn)this.grid.Columns[this.clm_Detail.Name];
                                DataTable dtb = (System.Data.DataTable)combo.DataSource;
                                string filter = string.Format("Value ={0}", moreContentCode);
                                DataRow[] rows = dtb.Select(filter);
                                // Select returns an empty array when no row has this Value, and
                                // then rows[0] throws IndexOutOfRangeException, which the outer
                                // catch reports.
                                DataRow row = rows[0];
                                moreContent = row["Display"].ToString();
                                isComboboxItem = true;
                                break;
                            }
                        }

                        DataRow detailDataRow = null;
                        if (!isComboboxItem)
                        {
                            // For ordinary ids MoreContent is still the numeric text, so it is
                            // parsed back into the key for Find.
                            detailDataRow = this._DetailDatas.Find(int.Parse(moreContent));
                        }
                        else
                        {
                            detailDataRow = this._DetailDatas.Find(OtherCode);
                        }

                        salesInputData.ProcessName = detailDataRow["工程名"].ToString();
                        salesInputData.ProcessDetailsNo = int.Parse(detailDataRow["工程詳細no"].ToString());
                        salesInputData.ProcessMoreName = detailDataRow["工程詳細名"].ToString();
                        salesInputData.RevenueItemId = int.Parse(detailDataRow["売上項目id"].ToString());
                        salesInputData.MoreContent = moreContent;
                        
                    }

                    // In search mode only rows that existed in the loaded baseline are compared;
                    // rows added later return here and keep their colour. A match restores
                    // beforeCellColor, so undoing an edit clears the highlight.
                    if (isInstructionsNumber)
                    {
                        if (_instructionsNumberData.salesListDatas.Count <= rowIndex)
                        {
                            return;
                        }

                        //保持データと違う場合表の背景色変更
                        if (!_instructionsNumberData.salesListDatas[rowIndex].MoreContent.Equals(salesInputData.MoreContent))
                        {
                            this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = changeColor;
                        }
                        else
                        {
                            this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = beforeCellColor;
                        }
                    }

                }
                else if (colmName.Equals(this.clm_InstructionsNumber.Name))
                {
                    // An empty cell is stored as String.Empty, so clearing a value compares
                    // unequal to a non-empty baseline and highlights the row.
                    if (this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                    {
                        salesInputData.InstructionsNo = String.Empty;
                    }
                    else
                    {
                        salesInputData.InstructionsNo = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    }

                    if (isInstructionsNumber)
                    {
                        if (_instructionsNumberData.salesListDatas.Count <= rowIndex)
                        {
                            return;
                        }
                        
                        //保持データと違う場合表の背景色変更
                        if (!_instructionsNumberData.salesListDatas[rowIndex].InstructionsNo.Equals(salesInputData.InstructionsNo))
                        {
                            this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = changeColor;
                        }
                        else
                        {
                            this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = beforeCellColor;
                        }
                    }
                }
                else if (colmName.Equals(this.clm_ModelName.Name))
                {
                    if (this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                    {
                        salesInputData.ModelName = String.Empty;
                    }
                    else
                    {
                        salesInputData.ModelName = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    }

                    if (isInstructionsNumber)
                    {
                        if (_instructionsNumberData.salesListDatas.Count <= rowIndex)
                        {
                            return;
                        }
                        
                        //保持データと違う場合表の背景色変更
                        if (!_instructionsNumberData.salesListDatas[rowIndex].ModelName.Equals(salesInputData.ModelName))
                        {
                            this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = changeColor;
                        }
                        else
                        {
                            this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = beforeCellColor;
                        }
                    }
                }
                else if (colmName.Equals(this.clm_Quantity.Name))
                {
                    // An empty quantity counts as 0. Non-integer text makes int.Parse throw before
                    // setUnitPrice runs, so the stored quantity and the totals keep their previous
                    // values.
                    if (this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                    {
                        salesInputData.Quantity = 0;
                    }
                    else
                    {
                        salesInputData.Quantity = int.Parse(this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                    }

                    if (isInstructionsNumber)
                    {
                        if (_instructionsNumberData.salesListDatas.Count <= rowIndex)
                        {
                            return;
                        }
                        
                        //保持データと違う場合表の背景色変更
                        if (_instructionsNumberData.salesListDatas[rowIndex].Quantity != salesInputData.Quantity)
                        {
                            this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = changeColor;
                        }
                        else
                        {
                            this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = beforeCellColor;
                        }
                    }

                    // Quantity feeds every row amount and the totals, so the full recalculation
                    // runs only after the model has been updated.
                    this.setUnitPrice();
                }
                else if (colmName.Equals(this.clm_Unit.Name))
                {
                    // Unit is parsed as an integer; an empty cell stores 0, and non-numeric text
                    // throws into the catch without touching the model.
                    if (this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                    {
                        salesInputData.Unit = 0;
                    }
                    else
                    {
                        salesInputData.Unit = int.Parse(this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                    }

                    if (isInstructionsNumber)
                    {
                        if (_instructionsNumberData.salesListDatas.Count <= rowIndex)
                        {
                            return;
                        }
                        
                        //保持データと違う場合表の背景色変更
                        if (_instructionsNumberData.salesListDatas[rowIndex].Unit != salesInputData.Unit)
                        {
                            this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = changeColor;
                        }
                        else
                        {
                            this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = beforeCellColor;
                        }
                    }
                }
                else if (colmName.Equals(this.clm_UnitPrice.Name))
                {
                    // A typed price is the one that the next 換算 converts.
                    salesInputData.UnitPriceDol = null;

                    // An empty cell clears the price and the amount cell, recalculates the totals
                    // and stops. UnitPriceTax and the baseline colour are left as they were.
                    if (this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || string.IsNullOrEmpty(this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()))
                    {
                        salesInputData.UnitPrice = 0;
                        this.grid.Rows[e.RowIndex].Cells[clm_Amount.Name].Value = string.Empty;
                        this.setUnitPrice();
                        return;
                    }

                    double enteredPrice;

                    // Text that is not a number resets the cell and the price to 0, recalculates,
                    // and restores the display format that grid_CellBeginEdit switched to N2 for
                    // editing.
                    if (!double.TryParse(this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out enteredPrice))
                    {
                        this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                        salesInputData.UnitPrice = 0;
                        this.setUnitPrice();
                        this.grid.Columns[clm_UnitPrice.Name].DefaultCellStyle.Format = clmUnitPriceDefaultCellStyleFormat_EnDouble;
                        return;
                    }

                    // With taxation method id "2" the typed figure is the tax-inclusive price. It
                    // is kept as UnitPriceTax, and UnitPrice becomes the typed figure minus the
                    // fraction-rounded result of dividing it by 税. Other methods take the typed
                    // figure as UnitPrice and derive UnitPriceTax by multiplying by 消費税.
                    string id = cmb_TaxationMethod.SelectedItem.Id; 
                    if (id.Equals("2"))
                    {
                        double unitPrice = enteredPrice / (double)this._consumptionTaxTableData.税;
                        int unitFraction = this.setFraction(unitPrice);

                        salesInputData.UnitPrice = enteredPrice - unitFraction;
                        salesInputData.UnitPriceTax = enteredPrice;
                    }
                    else
                    {
                        salesInputData.UnitPrice = enteredPrice;
                        salesInputData.UnitPriceTax = enteredPrice * (double)this._consumptionTaxTableData.消費税;
                    }

                    // Unlike the other columns, this branch compares the stored prices with == and
                    // does not return early for rows beyond the baseline, so setUnitPrice and the
                    // format reset below still run for them.
                    if (isInstructionsNumber)
                    {
                        if (_instructionsNumberData.salesListDatas.Count > rowIndex)
                        {
                            grid.Columns[clm_UnitPrice.Name].DefaultCellStyle.Format = clmUnitPriceDefaultCellStyleFormat_EnDouble;

                            //保持データと違う場合表の背景色変更
                            if (!(_instructionsNumberData.salesListDatas[rowIndex].UnitPrice == salesInputData.UnitPrice))
                            {
                                this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = changeColor;
                            }
                            else
                            {
                                this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = beforeCellColor;
                            }
                        }
                    }

                    // setUnitPrice may convert UnitPrice through the rate and writes the result
                    // back into the cell, so the displayed price can differ from the typed one.
                    this.setUnitPrice();
                    this.grid.Columns[clm_UnitPrice.Name].DefaultCellStyle.Format = clmUnitPriceDefaultCellStyleFormat_EnDouble;
                }
                else if (colmName.Equals(this.clm_Remarks.Name))
                {
                    if (this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                    {
                        salesInputData.Remarks = String.Empty;
                    }
                    else
                    {
                        salesInputData.Remarks = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    }

                    if (isInstructionsNumber)
                    {
                        if (_instructionsNumberData.salesListDatas.Count <= rowIndex)
                        {
                            return;
                        }
                        
                        //保持データと違う場合表の背景色変更
                        if (!_instructionsNumberData.salesListDatas[rowIndex].Remarks.Equals(salesInputData.Remarks))
                        {
                            this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = changeColor;
                        }
                        else
                        {
                            this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = beforeCellColor;
                        }
                    }
                }
            }
            catch (Exception se)
            {
                System.Windows.Forms.MessageBox.Show(se.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Before a unit-price edit, the cell is switched to the stored model value with two
        /// decimals: UnitPriceTax for taxation id "2", UnitPrice otherwise, and 0 when unset. The
        /// user therefore edits the same figure that grid_CellEndEdit reads back.
        /// </summary>
        private void grid_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (grid.Columns[e.ColumnIndex].Name.Equals(clm_UnitPrice.Name))
                {
                    // A count equal to RowIndex means this row has no model yet, matching the
                    // append rule in grid_CellEndEdit.
                    if (this._SalesListDatas.Count == e.RowIndex)
                    {
                        return;
                    }

                    SalesInputData salesInputData = this._SalesListDatas[e.RowIndex];
                    grid.Columns[clm_UnitPrice.Name].DefaultCellStyle.Format = "N2";
                    DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

                    double unitPrice = 0;
                    string id = cmb_TaxationMethod.SelectedItem.Id;
                    if (id.Equals("2"))
                    {
                        if (!salesInputData.UnitPriceTax.HasValue)
                        {
                            unitPrice = 0;
                        }
                        else
                        {
                            unitPrice = (double)salesInputData.UnitPriceTax;
                        }
                    }
                    else
                    {
                        if (!salesInputData.UnitPrice.HasValue)
                        {
                            unitPrice = 0;
                        }
                        else
                        {
                            unitPrice = (double)salesInputData.UnitPrice;
                        }
                    }

                    cell.Value = unitPrice;
                }
            }
            catch (Exception se)
            {
                System.Windows.Forms.MessageBox.Show(se.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// テストボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // The sample row is added to both the grid and _SalesListDatas so that the two stay
            // index-aligned before the totals are recalculated.
            SalesInputData sampleData = sample();
            setGridData(sampleData);
            _SalesListDatas.Add(sampleData);

            setUnitPrice();

        }

        /// <summary>
        /// 締日自動算出ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_CutoffDateAuto_Click(object sender, EventArgs e)
        {
            try
            {
                // When no customer record is loaded, or when the cutoff or the document date is
                // missing, dtp_BillingDate stays unchanged because setBillingDate returns early.
                this.setBillingDate(this._MasterCustomerRegData);

                if (this.isInstructionsNumber)
                {

                    //保持データと違う場合ラベルの文字色変更
                    if (this._instructionsNumberData.BillingDate != this.dtp_BillingDate.Value)
                    {
                        this.label11.ForeColor = changeColor;
                    }
                    else
                    {
                        this.label11.ForeColor = beforeColor;
                    }
                }
            }
            catch (Exception se)
            {
                System.Windows.Forms.MessageBox.Show(se.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 締日填入
        /// </summary>
        private DateTime? setBillingDate( MasterCustomerRegData data)
        {
            // Returns null without touching the picker when no customer record is loaded. It shows
            // an error and returns null when 締日1 or the document date is missing, and the search
            // stores that null as its baseline date.
            if(data == null)
            {
                return null;
            }

            if (!data.CutoffDate1.HasValue)
            {
                this.ShowDefaultErrorMessageBox("締日1が設定されていません");
                return null;
            }
            

            if (!dtp_DocumentDate.Value.HasValue)
            {
                this.ShowDefaultErrorMessageBox("伝票日付が設定されていません");
                return null;
            }
            DateTime documentDate = (DateTime)dtp_DocumentDate.Value;
            // The branches are tried in order. A cutoff of 0 bills on the document date. A day on
            // or before 締日1 gives 締日1 of the same month. Otherwise, with no 締日2, it gives 締日1 of
            // the next month. A day on or before 締日2 gives 締日2 of the same month. When 締日1 is
            // later than 締日2, the result is 締日2 of the next month; otherwise it is 締日1 of the next
            // month.
            DateTime billingDate;

            //締日に0が設定されている
            if (data.CutoffDate1 == 0 && data.CutoffDate1.HasValue)
            {
                billingDate = dtp_DocumentDate.Value.Value; 
            }
            //締日1より前
            else if (documentDate.Day <= data.CutoffDate1 && data.CutoffDate1.HasValue)
            {
                billingDate = checkCutoffDate((int)data.CutoffDate1 , (DateTime)(this.dtp_DocumentDate.Value));

            }
            //締日2は未設定
            else if (!data.CutoffDate2.HasValue)
            {
                billingDate = checkCutoffDate((int)data.CutoffDate1 , (DateTime)(this.dtp_DocumentDate.Value));
                // Example: 締日1 is 20, there is no 締日2, and the document is on the 25th.
                // checkCutoffDate gives the 20th of that month, and AddMonths moves it to the 20th
                // of the next month.
                billingDate = billingDate.AddMonths(1);
            }
            //締日2より前
            else if (documentDate.Day <= data.CutoffDate2 && data.CutoffDate2.HasValue)
            {
                // Example: 締日1 is 10, 締日2 is 25, and the document is on the 15th; this gives the
                // 25th of the same month.
                billingDate = checkCutoffDate((int)data.CutoffDate2 , (DateTime)(this.dtp_DocumentDate.Value));
            }
            //2<1
            else if (data.CutoffDate1 > data.CutoffDate2 && data.CutoffDate1.HasValue && data.CutoffDate2.HasValue)
            {
                // Example: 締日1 is 25, 締日2 is 10, and the document is on the 28th. The day is past
                // both cutoffs, so the result is the 10th of the next month.
                billingDate = checkCutoffDate((int)data.CutoffDate2 , (DateTime)(this.dtp_DocumentDate.Value));
                billingDate = billingDate.AddMonths(1);
            }
            else
            {
                // This branch is reached when 締日1 is not later than 締日2 and the day is past both.
                // For example, 締日 10 and 25 with a document on the 28th gives the 10th of the next
                // month.
                billingDate = checkCutoffDate((int)data.CutoffDate1 , (DateTime)(this.dtp_DocumentDate.Value));
                billingDate = billingDate.AddMonths(1);
            }

            // The picker is written on every path that reaches here, so the colour check below
            // compares the newly derived date.
            this.dtp_BillingDate.Value = billingDate;

            if (this.isInstructionsNumber)
            {

                //保持データと違う場合ラベルの文字色変更
                if (this._instructionsNumberData.BillingDate != this.dtp_BillingDate.Value)
                {
                    this.label11.ForeColor = changeColor;
                }
                else
                {
                    this.label11.ForeColor = beforeColor;
                }
            }

            return billingDate;
        }

        
        /// <summary>
        /// 末日を確認
        /// </summary>
        /// <returns></returns>
        private DateTime checkCutoffDate(int cutoffDate, DateTime targetDateTime)
        {
            
            // Returns the cutoff day in the target's own month. A cutoff of 0 keeps the target as
            // is. A day beyond the month's length is clamped to the last day, so 31 in a 30-day
            // month gives the 30th. Any other day simply replaces the day. Every result except the
            // 0 case has its time set to midnight, and a negative cutoff makes the DateTime
            // constructor throw.
            DateTime billingDate= targetDateTime;
            int daysinMonth = DateTime.DaysInMonth(billingDate.Year, billingDate.Month);
            
            if (cutoffDate == 0)
            {
                //特に処理がない場合値が消えるため
                billingDate = targetDateTime;
            }
            else if (cutoffDate > daysinMonth)
            {
                
                //月を足して月初-1に設定
                billingDate = new DateTime(billingDate.Year, billingDate.Month, 1, 0, 0, 0);
                // The first of the month plus one month minus one day gives the month's last day,
                // whatever the month's length.
                billingDate = billingDate.AddMonths(1);
                billingDate = billingDate.AddDays(-1);

            }
            else
            {
                //指定した日付に設定
                billingDate = new DateTime(billingDate.Year, billingDate.Month, cutoffDate);
            }


            return billingDate;
        }


        /// <summary>
        /// 回収日自動算出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_DatePaymentAuto_Click(object sender, EventArgs e)
        {
            try
            {

                // Nothing changes when no customer record is loaded or no billing date is set,
                // because setDatePayment returns early.
                this.setDatePayment(this._MasterCustomerRegData);

                if (this.isInstructionsNumber)
                {

                    //保持データと違う場合ラベルの文字色変更
                    if (this._instructionsNumberData.DatePayment != this.dtp_DatePayment.Value)
                    {
                        this.label12.ForeColor = changeColor;
                    }
                    else
                    {
                        this.label12.ForeColor = beforeColor;
                    }
                }
            }
            catch (Exception se)
            {
                System.Windows.Forms.MessageBox.Show(se.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 回収日設定
        /// </summary>
        private DateTime? setDatePayment(MasterCustomerRegData data)
        {

            if (data == null)
            {
                return null;
            }
            if (!this.dtp_BillingDate.Value.HasValue)
            {
                this.ShowDefaultErrorMessageBox("請求日が設定されていません");
                return null;
            }
            // Starts from the billing date, so the billing date must be set first; the collection
            // month count is added before the day is applied.
            DateTime newDateTime = (DateTime)(this.dtp_BillingDate.Value);
            newDateTime = newDateTime.AddMonths((int)data.DateRecoveryMonths);

            // A collection day of 0 keeps the shifted billing date. Otherwise the date moves to
            // that day of the same month when months are non-zero or the day is not yet past, and
            // else to that day of the next month. Example: billed on the 20th with 0 months and
            // day 10 gives the 10th of the next month; 1 month and day 10 also gives the 10th of
            // the month after billing.
            if (data.DateRecoveryDay != 0)
            {
                if (newDateTime.Day <= data.DateRecoveryDay || data.DateRecoveryMonths != 0)
                {
                    newDateTime = checkCutoffDate((int)data.DateRecoveryDay, newDateTime);
                }
                else
                {
                    newDateTime = checkCutoffDate((int)data.DateRecoveryDay, newDateTime);
                    newDateTime = newDateTime.AddMonths(1);
                }
            }

            this.dtp_DatePayment.Value = newDateTime;

            if (this.isInstructionsNumber)
            {

                //保持データと違う場合ラベルの文字色変更
                if (this._instructionsNumberData.DatePayment != this.dtp_DatePayment.Value)
                {
                    this.label12.ForeColor = changeColor;
                }
                else
                {
                    this.label12.ForeColor = beforeColor;
                }
            }

            return newDateTime;
        }
        
        /// <summary>
        /// 内外区分の切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmb_TaxCategory_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Totals are recalculated first. label13 is marked as changed only when the baseline
            // had a category and it differs, so a baseline without a category never highlights.
            this.setUnitPrice();

            if (isInstructionsNumber)
            {

                //保持データと違う場合ラベルの文字色変更
                if (!(this._instructionsNumberData.TaxCategory.Equals(this.cmb_TaxCategory.SelectedItem.Id)))
                {
                    if (string.IsNullOrEmpty(_instructionsNumberData.TaxCategory))
                    {
                        this.label13.ForeColor = beforeColor;
                    }
                    else
                    {
                        this.label13.ForeColor = changeColor;
                    }
                }
                else
                {
                    this.label13.ForeColor = beforeColor;
                }
            }
        }

        /// <summary>
        /// 端数処理
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int setFraction(double data)
        {
            //端数処理値
            int result = 0;
            // Without a customer record or its rounding setting, the value is truncated toward
            // zero by the int cast: 12.9 becomes 12 and -12.9 becomes -12. Otherwise rounding is
            // left to getFraction with the customer's Fraction.
            if(this._MasterCustomerRegData == null || !this._MasterCustomerRegData.Fraction.HasValue)
            {
                return (int)data;
            }

            //データが含む最小小数を計算
            result = CommonProcessLib.CommonConstantClass.getFraction(data, (int)this._MasterCustomerRegData.Fraction);

            return result;
        }

        /// <summary>
        /// Recomputes every row amount and the three total boxes from _SalesListDatas, and writes
        /// the converted unit prices back to both the model and the grid. Rows missing a unit price
        /// or a quantity are skipped and add nothing to any total.
        /// </summary>
        private void setUnitPrice(_UnitPriceType type)
        {
            //税抜価格合計
            double totalUnitPrice = 0;
            //消費税合計
            long totalTax = 0;
            //金額合計
            long totalAmount = 0;

            //滞在行分ループ
            for (int i = 0; i < _SalesListDatas.Count; i++)
            {
                SalesInputData data = _SalesListDatas[i];

                //単価、数量がある場合計算
                
                if (data.UnitPrice != null && data.Quantity != null)
                {
                    double unitPrice = 0;
                    double amount = 0;
                    long totalTaxPrice = 0;


                    // Type E treats UnitPriceTax as the inclusive price. Each row's tax comes from
                    // getAmountTax on it, the pre-tax total gains the rounded inclusive amount
                    // minus that tax, and the row total is the inclusive amount passed through
                    // getFraction with 2.
                    if (type == _UnitPriceType.UnitPriceTypeE)
                    {
                        data.UnitPriceTax = this.setRate((double)data.UnitPriceTax);

                        unitPrice = (double)data.UnitPriceTax;
                        totalTaxPrice = this.setFraction(_consumptionTaxTableData.getAmountTax(unitPrice) * (double)data.Quantity);

                        totalUnitPrice = totalUnitPrice + this.setFraction(unitPrice * (double)data.Quantity) - totalTaxPrice;

                        amount = CommonProcessLib.CommonConstantClass.getFraction(unitPrice * (double)data.Quantity, 2);

                        totalAmount = totalAmount + (long)amount;
                    }
                    else
                    {
                        //外貨（換算は毎回、最初に控えた外貨の単価から）
                        if (this._isRate)
                        {
                            // UnitPriceDol is captured only while it is null; grid_CellEndEdit
                            // clears it after a typed price, so that price becomes the new source
                            // for conversion.
                            data.UnitPriceDol = data.UnitPriceDol ?? data.UnitPrice;
                            data.UnitPrice = data.UnitPriceDol;
                        }


                        //実際の金額
                        data.UnitPrice = this.setRate((double)data.UnitPrice);

                        unitPrice = (double)data.UnitPrice;
                        // Other types compute the tax per row as the rounded product of price,
                        // quantity and 税率. The row total is the rounded sum of that tax and the
                        // net amount, and subtracting the tax again gives the row's share of the
                        // pre-tax total.
                        totalTaxPrice = this.setFraction(unitPrice * (double)data.Quantity * (double)this._consumptionTaxTableData.税率);

                        totalAmount = totalAmount + this.setFraction(totalTaxPrice + unitPrice * (double)data.Quantity);

                        totalUnitPrice = totalUnitPrice + this.setFraction(totalTaxPrice + unitPrice * (double)data.Quantity) - totalTaxPrice;

                        // The row amount here is the unrounded net amount; setFraction rounds it
                        // when it is written to the grid below.
                        amount = (double)data.Quantity * unitPrice;
                    }

                    // Writing the price back means the grid shows the rate-converted figure, not
                    // the one the user typed.
                    this.grid.Rows[i].Cells[this.clm_UnitPrice.Name].Value = unitPrice;

                    //数量がある場合金額と消費税計算
                    if (data.Quantity.HasValue)
                    {
                        totalTax = totalTax + totalTaxPrice;

                        this.grid.Rows[i].Cells[this.clm_Amount.Name].Value = this.setFraction(amount);
                    }
                }

            }

            //標準小数点表示用
            string format = string.Empty;

            if (rbn_En.Checked)
            {
                format = EnStringFormat;
            }
            else
            {
                format = DolStringFormat;
            }

            //内税の場合消費税「-」
            if (type == _UnitPriceType.UnitPriceTypeE)
            {
                this.tbx_TotalTax.Text = "-";
            }
            else
            {
                
                this.tbx_TotalTax.Text = string.Format(format, (long)totalUnitPrice);
            }

            // Type D recomputes the tax once on the summed pre-tax total instead of adding the
            // per-row taxes, and its grand total is then rebuilt from those same two figures
            // below.
            if (_UnitPriceType.UnitPriceTypeD == type)
            {
                totalTax = this.setFraction(totalUnitPrice * (double)_consumptionTaxTableData.税率);
            }
            this.txb_Amount_Hidde.Text = string.Format(format, totalTax);
            

            //本体値引き額を取得
            int discount = 0;
            // An empty or non-integer discount counts as 0. The discount is subtracted only from
            // the displayed grand total, not from the tax.
            if (!string.IsNullOrEmpty(this.tbx_Discount.Text))
            {
                bool result = int.TryParse(this.tbx_Discount.Text, out discount);

                if (result == false)
                {
                    discount = 0;
                }
            }

            
            if (_UnitPriceType.UnitPriceTypeD == type)
            {
                totalAmount = this.setFraction(totalUnitPrice + totalTax);
            }

            this.tbx_TotalAmount.Text = string.Format(format, totalAmount - discount);
        }

        /// <summary>
        /// Converts only when _isRate is set. The rate box is read on every call, and text that
        /// does not parse leaves the rate at 0, so every converted price becomes 0.
        /// </summary>
        private double setRate(double price)
        {
            if (_isRate)
            {
                double rate = 0;
                double.TryParse(this.tbx_Rate.Text, out rate);

                price = price * rate;
            }
            return price;
        }

        /// <summary>
        /// 指示書番号検索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_InstructionsNumber_Click(object sender, EventArgs e)
        {

            CommonClassLib.Db.DBAccess dba = null;
            // Search mode is switched off at the start and switched on only after the screen is
            // fully filled, so an early return or an exception leaves no baseline comparison
            // active.
            this.isInstructionsNumber = false;

            try
            {
                // An empty box stops before any connection is made; dba stays null, so finally
                // skips Disconnect.
                if (string.IsNullOrEmpty(this.lbx_InstructionsNumber.Text))
                {
                    this.ShowDefaultErrorMessageBox("指示書番号を入力してください");
                    return;
                }

                // The box holds one instruction number per line. CR characters are removed and
                // trailing newlines trimmed, so Windows line ends and a final blank line yield no
                // empty entries; for example, "A\r\nB\r\n" becomes A and B.
                string text = this.lbx_InstructionsNumber.Text.Replace("\r", "");
                text = text.TrimEnd('\n');
                string[] instructionsNoList = text.Split('\n');

                // More than ten numbers are rejected before any database connection is opened.
                if (instructionsNoList.Length > 10)
                {
                    this.ShowDefaultErrorMessageBox("指示書番号が10件を超えています。");
                    return;
                }
                dba = new CommonClassLib.Db.DBAccess(CommonClassLib.Globals.InitParam);

                dba.Connect();

                var instructionsNoEstimateDatas = new List<DataRow>();
                for (int i = 0; i < instructionsNoList.Length; i++)
                {
                    string instructionsNo = instructionsNoList[i];
                    // Each number is queried separately and all returned rows are pooled. A number
                    // with no rows adds nothing, and only a fully empty pool stops the search.
                    var instructionsNoEstimate = dba.Select見積データ関係For指示書番号(instructionsNo);


                    //情報を取得
                    foreach (DataRow data in instructionsNoEstimate)
                    {
                        instructionsNoEstimateDatas.Add(data);
                    }
                }

                if (instructionsNoEstimateDatas.Count == 0)
                {
                    this.ShowDefaultErrorMessageBox("データが見つかりませんでした");
                    return;
                }

                this._instructionsNumberData = new InstructionsNumberData();
                this._instructionsNumberData.DocumentDate = this.dtp_DocumentDate.Value;

                //データの確認
                DataRow baseData = null;
                // Every row is compared with every later one, which requires a single customer id
                // and a single billing number across all rows. The first mismatch stops the search
                // before the screen is filled.
                for (int i = 0; i < instructionsNoEstimateDatas.Count; i++)
                {
                    baseData = instructionsNoEstimateDatas[i];

                    string customerId = baseData["顧客id"].ToString();
                    string billingNo = baseData["請求先no"].ToString();
                    for (int x = i + 1; x < instructionsNoEstimateDatas.Count; x++)
                    {
                        DataRow targetdata = instructionsNoEstimateDatas[x];

                        string newCustomerId = targetdata["顧客id"].ToString();
                        string newBillingNo = targetdata["請求先no"].ToString();

                        if (!customerId.Equals(newCustomerId))
                        {
                            this.ShowDefaultErrorMessageBox("顧客IDが一致しません");
                            return;
                        }
                        if (!billingNo.Equals(newBillingNo))
                        {
                            this.ShowDefaultErrorMessageBox("請求先NOが一致しません");
                            return;
                        }
                    }
                }

                baseData = instructionsNoEstimateDatas[0];

                //見積番号
                string estimateNum = string.Empty;
                foreach (DataRow data in instructionsNoEstimateDatas)
                {
                    // The accumulated text is split back into lines to skip numbers already added,
                    // so each estimate number appears once, each followed by a newline; rows with
                    // estimates A, A, B give A and B.
                    if (Array.IndexOf(estimateNum.Split(new[] { Environment.NewLine }, StringSplitOptions.None), data["見積番号"].ToString()) == -1)
                    {
                        estimateNum = estimateNum + data["見積番号"].ToString();
                        estimateNum = estimateNum + Environment.NewLine;
                    }
                }
                this.tbx_EstimateNum.Text = estimateNum;


                //顧客情報をセット
                foreach (CommonControlsLib.Controls.CustomComboBoxItemType item in this.cmb_CustomerName.Items)
                {
                    // Customer items are matched by _Code against the row's 顧客id, and the item's
                    // Id goes into the customer code box; with no match, the selection stays as it
                    // was.
                    if (item._Code.Equals(baseData["顧客id"].ToString()))
                    {
                        this.cmb_CustomerName.ItemSelect(item.Id);
                        this.tbx_CustomerCode.Text = item.Id;
                        this._instructionsNumberData.CustomerID = item._Code;

                        //ラベル色変更
                        this.label4.ForeColor = beforeColor;
                        break;
                    }
                }

                //営業担当者
                if (baseData["担当者id"] != null)
                {
                    this.cmb_Sales.ItemSelect(baseData["担当者id"].ToString());
                    this._instructionsNumberData.SalesRepresentative = baseData["営業担当者"].ToString();
                    //営業担当者セット
                    this.cmb_Sales.ItemSelect(_instructionsNumberData.SalesRepresentative);
                    //ラベル色変更
                    this.label5.ForeColor = beforeColor;
                }


                //請求先情報セット
                bool hasBilling = this.setBillingData(int.Parse(this.cmb_CustomerName.SelectedItem._Code));

                if (!hasBilling)
                {
                    string message = "顧客に対して、請求先が登録されていません。" + Environment.NewLine + "顧客登録画面で請求先を登録してください";
                    this.ShowDefaultErrorMessageBox(message);
                    this.Close();
                    // A confirmed close ends the search; when the user keeps the screen open it
                    // is filled in as before.
                    if (this.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // With a billing number, the billing selection is set, both date pickers are
                // cleared, getBillingData loads the billing record, and the dates are recomputed.
                // The billing date comes first because setDatePayment starts from it. The returned
                // dates, which may be null, become the baseline for later colour checks.
                if (baseData["請求先no"] != null)
                {
                    string billingNo = baseData["請求先no"].ToString();
                    if (!string.IsNullOrEmpty(billingNo))
                    {
                        this.cmb_Billing.ItemSelect(billingNo);
                        this.txb_Billing.Text = billingNo;
                        this._instructionsNumberData.BillingID = this.txb_Billing.Text;

                        //ラベル色変更
                        this.label14.ForeColor = beforeColor;

                        //締日と回収日をnull
                        this.dtp_BillingDate.Value = null;
                        this.dtp_DatePayment.Value = null;
                        this.getBillingData(int.Parse(this.cmb_Billing.SelectedItem.Id));

                        this._instructionsNumberData.BillingDate = this.setBillingDate(this._MasterCustomerRegData);
                        //ラベル色変更
                        this.label11.ForeColor = beforeColor;

                        this._instructionsNumberData.DatePayment = this.setDatePayment(this._MasterCustomerRegData);
                        //ラベル色変更
                        this.label12.ForeColor = beforeColor;
                    }
                }

                List<SalesInputData> salesListDatas = new List<SalesInputData>();
                foreach (DataRow row in instructionsNoEstimateDatas)
                {
                    // Each estimate row becomes a SalesInputData. MoreContent holds the 売上項目id
                    // text, numeric fields stay unset when their column does not parse, and
                    // UnitPriceTax is the unit price times 消費税, or null when there is no price.
                    SalesInputData salesInputData = new SalesInputData();

                    if (!string.IsNullOrEmpty(this.tbx_SlipNum.Text))
                    {
                        // The current slip number is copied into every row when the box is not
                        // empty; non-numeric text makes int.Parse throw into the catch.
                        salesInputData.SlipNum = int.Parse(this.tbx_SlipNum.Text);
                    }

                    salesInputData.MoreContent = row["売上項目id"].ToString();
                    salesInputData.MoreNum = null;

                    salesInputData.ModelName = row["品名"].ToString();

                    int quantity = 0;
                    bool result = int.TryParse(row["数量"].ToString(), out quantity);
                    if (result)
                    {
                        salesInputData.Quantity = quantity;
                    }

                    int unit = 0;
                    result = int.TryParse(row["単位"].ToString(), out unit);
                    if (result)
                    {
                        salesInputData.Unit = unit;
                    }


                    double unitPrice = 0;
                    result = double.TryParse(row["単価"].ToString(), out unitPrice);
                    if (result)
                    {
                        salesInputData.UnitPrice = unitPrice;
                    }

                    salesInputData.UnitPriceTax = salesInputData.UnitPrice * (double)this._consumptionTaxTableData.消費税;
                    
                    salesInputData.ProcessName = row["工程名"].ToString();

                    int revenueItemId = 0;
                    result = int.TryParse(row["売上項目id"].ToString(), out revenueItemId);
                    if (result)
                    {
                        salesInputData.RevenueItemId = revenueItemId;
                    }

                    int processDetailsNo = 0;
                    result = int.TryParse(row["工程詳細no"].ToString(), out processDetailsNo);
                    if (result)
                    {
                        salesInputData.ProcessDetailsNo = processDetailsNo;
                    }

                    salesInputData.ProcessMoreName = row["工程詳細名"].ToString();

                    salesInputData.InstructionsNo = row["指示書no"].ToString();


                    salesListDatas.Add(salesInputData);

                    // The baseline receives DeepCopy of each row while the working list keeps the
                    // original object, and the colour checks compare the two lists by index.
                    this._instructionsNumberData.salesListDatas.Add(salesInputData.DeepCopy());
                }

                // The list is replaced and the grid is cleared and refilled from it, so row
                // indexes line up again before the totals are recalculated.
                this._SalesListDatas = salesListDatas;
                
                this.grid.Rows.Clear();

                foreach (SalesInputData item in this._SalesListDatas)
                {
                    this.setGridData(item);
                }

                this.setUnitPrice();

                this.isInstructionsNumber = true;
                
            }
            catch (Exception se)
            {
                System.Windows.Forms.MessageBox.Show(se.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // The connection is closed on every path after construction, including validation
                // returns that follow Connect.
                if (dba != null)
                {
                    dba.Disconnect();
                }
            }
        }
    }
}
