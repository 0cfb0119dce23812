/*
 * Handles the sales input form's actions: opening the customer master, validating input, saving a
 * slip and printing a delivery note, plus helpers that fill grid rows. Registration runs
 * checkEntryData first, then setTermsData, which rebuilds _searchData from the controls. It then
 * opens one transaction that assigns a slip number, groups the lines in _SalesListDatas by
 * instruction number into sales master data, and deletes the lines held in _DeleteSalesListDatas.
 * Next it inserts or updates the header and detail rows according to _type, rewrites the sales
 * master and detail rows, and commits. The grid helpers keep _SalesListDatas index-aligned with
 * grid rows and attach cms_gridMenu to row headers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CommonControlsLib.Controls;
using CommonProcessLib;


namespace SalesInput
{
    /// <summary>
    /// 売上入力フォーム
    /// </summary>
    public partial class SalesInputForm : Form
    {
        /// <summary>
        /// 顧客マスターを開く
        /// </summary>
        private void btn_CustomerMaster_Click(object sender, EventArgs e)
        {
            // Three checks run in order: no selection, the blank entry, then an empty code. The
            // first one that fails shows an error and returns without opening the master form; any
            // exception is shown in an error box instead of propagating.
            try
            {
                //顧客が選択されているか
                if (this.cmb_CustomerName.SelectedItem == null)
                {
                    this.ShowDefaultErrorMessageBox("顧客を選択してください");
                    return;
                }

                // This check reads the item's _Code, whereas checkEntryData checks Id; the master
                // form is opened with this code.
                string customerCode = cmb_CustomerName.SelectedItem._Code;
                //顧客が(空白)かどうか
                if (customerCode.Equals(CommonConstantClass._BlankCode))
                {
                    this.ShowDefaultErrorMessageBox("顧客を選択してください");
                    return;
                }

                //顧客CDがあるかどうか
                if (String.IsNullOrEmpty(customerCode))
                {
                    this.ShowDefaultErrorMessageBox("得意先コードが無いため、顧客先参照を行うことができません");
                    return;
                }

                // Opens the customer registration form in its mode for being launched from this
                // form; ShowDialog blocks until it closes, and its result is not read.
                MasutaMentenansu.MasterCustomerReg.MasterCustomerRegForm masterCustomerRegForm = new MasutaMentenansu.MasterCustomerReg.MasterCustomerRegForm(MasutaMentenansu.MasterCustomerReg.MasterCustomerRegFormModeType.MasterCustomerReg_Load_From_SalesInputForm, customerCode);
                masterCustomerRegForm.ShowDialog();

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void btn_CustomerDetail_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 登録
        /// </summary>
        private void btn_Registration_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the catch can roll back and the finally can disconnect.
            // result carries the delivery-note answer and later decides whether printing happens.
            CommonClassLib.Db.DBAccess dataBase = null;
            DialogResult result = DialogResult.No;
            
            try
            {
                //入力チェック
                if (!checkEntryData())
                {
                    // checkEntryData has already shown its own message and set focus, so this only
                    // stops.
                    return;
                }
              
                // Must run before the branch below, because the Billing value it derives from
                // rdb_Confirm is overwritten here by the user's answers.
                setTermsData();

                // An interim slip asks nothing: Billing is 0 and result stays No, so nothing is
                // printed. Otherwise Billing becomes 1 only if every question is answered Yes. For
                // a customer whose PrivateVoucher equals _PrivateVoucherCode, a second question is
                // asked. Example: Yes to the first question and No to the private-voucher question
                // gives Billing 0 and result No, so the form closes after commit without printing.
                if (rdb_Interim.Checked)
                {
                    result = DialogResult.No;
                    _searchData.Billing = 0;
                }
                else
                {
                    result = MessageBox.Show("納品書を出力しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        _searchData.Billing = 0;
                    }
                    else if (CommonConstantClass._PrivateVoucherCode.Equals(_MasterCustomerRegData.PrivateVoucher))
                    {
                        result = MessageBox.Show("専用伝票です。発行しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            _searchData.Billing = 0;
                        }
                        else
                        {
                            _searchData.Billing = 1;
                        }
                    }
                    else
                    {
                        _searchData.Billing = 1;    
                    }
                }

                // args[1] is the first command-line argument and is parsed as an int for the
                // employee ids. A missing or non-numeric argument throws inside the try, so the
                // catch rolls back and shows the message.
                string[] args = System.Environment.GetCommandLineArgs();

                dataBase = new CommonClassLib.Db.DBAccess(CommonClassLib.Globals.InitParam);
                dataBase.Connect();
                
                // Everything from here to Commit runs in one transaction; any exception reaches
                // the catch, which calls Rollback.
                dataBase.Transaction();
                // An empty slip number means a new slip. The next sequence value is written both
                // to _searchData and to the text box, because later steps parse both.
                if (string.IsNullOrEmpty(tbx_SlipNum.Text))
                {
                    _searchData.SlipNum = dataBase.Select売上管理テーブルFor伝票番NextVal().ToString();
                    this.tbx_SlipNum.Text = _searchData.SlipNum;
                }
                
                // Holds one SalesMasterData per distinct instruction number; the lines that share
                // a number become detail rows of that one group.
                var salesMasterDataCollection = new List<SalesMasterData>();
                
                // The current maxima are read once, and new ids come from incrementing these local
                // counters. Example: a maximum 売上id of 40 and two new groups gives ids 41 and 42.
                int salesId = dataBase.Select売上マスターMAX売上id();
                int salesDetailId = dataBase.Select売上詳細マスターMAX売上詳細id();

                bool isError = false;
                

                // A line without an instruction number still gets a detail id, stored later in the
                // 売上明細テーブル row. It joins no group, so it gets no 売上マスター or 売上詳細マスター row.
                foreach (SalesInputData data in this._SalesListDatas)
                {
                    SalesMasterData salesMaster = null;
                    
                    if (string.IsNullOrEmpty(data.InstructionsNo))
                    {
                        if (!data.SalesDetailsID.HasValue)
                        {
                            salesDetailId++;
                            data.SalesDetailsID = salesDetailId;
                        }
                        continue;
                    }
                   
                    // Groups are only created when no match is found, so each instruction number
                    // has at most one group and this finds it.
                    foreach (var master in salesMasterDataCollection)
                    {
                        if (master.指示書no.Equals(data.InstructionsNo))
                        {
                            salesMaster = master;
                        }
                    }

                    // The group's fields are set once, from the first line carrying that
                    // instruction number; later lines only add detail rows.
                    if (salesMaster == null)
                    {
                        salesMaster = new SalesMasterData();
                        salesMasterDataCollection.Add(salesMaster);

                        salesMaster.指示書no = data.InstructionsNo;
                        // A line that already has an earnings id reuses it, so editing a slip
                        // keeps the existing sales id; otherwise the next id after the maximum is
                        // used, so a new group never takes another slip's sales id.
                        if (data.EarningsID.HasValue)
                        {
                            salesMaster.売上id = data.EarningsID.Value;
                        }
                        else
                        {
                            salesId++;
                            salesMaster.売上id = salesId;
                        }

                        // The same argument value is stored as the input, creator and confirmer
                        // employee id.
                        int secondID = int.Parse(args[1]);
                        
                        DataRowCollection businessRows = dataBase.Select業務マスターFor指示書番号(data.InstructionsNo);
                        // checkEntryData confirmed that the instruction number exists in the
                        // business master, so row 0 is expected. An empty result would throw here
                        // and roll back.
                        DataRow businessRow = businessRows[0];
                        
                        
                        salesMaster.業務id = (int)businessRow["業務id"];
                        salesMaster.業務詳細id = 0;
                        salesMaster.入力社員id = secondID;
                        salesMaster.入力日 = DateTime.Now;
                        salesMaster.その他 = string.Empty;
                        salesMaster.作成者id = secondID;
                        salesMaster.確認者id = secondID;
                        salesMaster.伝票 = false;
                        salesMaster.入金 = false;
                        // For a new slip the text box was filled from the sequence above, so this
                        // equals _searchData.SlipNum.
                        salesMaster.伝票番号 = int.Parse(this.tbx_SlipNum.Text);
                        data.SlipNum = int.Parse(this._searchData.SlipNum);

                    }

                    // Every line with an instruction number adds exactly one detail row to its
                    // group.
                    SalesDetailsMaster sdm = new SalesDetailsMaster();
                    salesMaster.salesDetailsMaster.Add(sdm);

                    // The detail id is written back to the line, so the 売上明細テーブル row saved below
                    // carries the same id as its 売上詳細マスター row.
                    if (!data.SalesDetailsID.HasValue)
                    {
                        salesDetailId++;
                        sdm.売上詳細id = salesDetailId;
                        data.SalesDetailsID = salesDetailId;
                    }
                    else
                    {
                        sdm.売上詳細id = data.SalesDetailsID;
                    }

                    // RevenueItemId.Value throws if the line has no revenue item, which rolls back
                    // the save. The first row supplies only 工程no.
                    DataRowCollection revenueItemRows = dataBase.Select売上項目マスターFor売上項目id( data.RevenueItemId.Value);
                    DataRow revenueItemRow = revenueItemRows[0];

                    sdm.売上id = salesMaster.売上id;
                    sdm.工程no = (int)revenueItemRow["工程no"];
                    sdm.工程 = data.ProcessName;
                    sdm.工程詳細no = (int)data.ProcessDetailsNo;
                    sdm.工程詳細 = data.ProcessMoreName;
                    sdm.数量 = (int)data.Quantity;
                    sdm.アットマーク = (double)data.UnitPrice;
                    // Both adjustment amounts are always saved as 0.
                    sdm.マイナス調整金額 = 0;
                    sdm.プラス調整金額 = 0;
                    sdm.備考 = data.Remarks;
                }

                // Removed lines are deleted from the detail table by slip and detail number; a
                // line without MoreNum was never saved, so there is nothing to delete.
                foreach (SalesInputData data in this._DeleteSalesListDatas)
                {
                    if (data.MoreNum.HasValue)
                    {
                        dataBase.Delete売上明細テーブル(data.SlipNum, (int)data.MoreNum);
                    }
                }

                // Only the insert and update types write the header and detail lines. The sales
                // master rewrite further down runs for every type.
                switch (this._type)
                {
                    case SalesInputFormType.SalesInputFormType_Insert:
                        // The .Value reads throw on a missing date or billing number, which rolls
                        // back the save. checkEntryData only ensures the billing and payment
                        // dates, not DocumentDate.
                        dataBase.Insert売上管理テーブル(int.Parse(_searchData.SlipNum), _searchData.InstructionsNum, int.Parse(_searchData.Customer), int.Parse( _searchData.SalesRepresentative), _searchData.DocumentDate.Value,
                                _searchData.BillingDate.Value, _searchData.DatePayment.Value, _searchData.TaxCategory, _searchData.Billing, _searchData.Deposit
                                , int.Parse(args[1]), _searchData.BillingNo.Value, _searchData.Memo, _searchData.EstimatedNum, _searchData.TaxationMethod, _searchData.Discount, _searchData.CurrencyFlag, _searchData.ExchangeRate);

                        SalesInputData preData = null;
                        foreach (SalesInputData data in this._SalesListDatas)
                        {
                            data.SlipNum = int.Parse(_searchData.SlipNum);
                            if (preData == null)
                            {
                                data.MoreNum = 1;
                            }
                            else
                            {
                                data.MoreNum = (int)preData.MoreNum + 1;
                            }

                            dataBase.Insert売上明細テーブル(data.SlipNum
                                                            , (int)data.MoreNum
                                                            , data.ModelName
                                                            , data.MoreContent
                                                            , (int)data.Quantity
                                                            , data.Unit
                                                            , (double)data.UnitPrice
                                                            , data.Remarks
                                                            , data.InstructionsNo
                                                            , (int)data.SalesDetailsID
                                                            , (double)data.UnitPriceTax
                                                            , data.UnitPriceDol);

                            preData=data;
                        }
                        break;
                    // Lines that already have a MoreNum are updated in place. New lines are
                    // inserted with the current maximum plus one, read again for each line after
                    // the previous insert in the same transaction. Example: with a maximum of 5,
                    // two new lines get 6 and 7.
                    case SalesInputFormType.SalesInputFormType_UpData:
                    
                        dataBase.Update売上管理テーブル(int.Parse(_searchData.SlipNum), _searchData.InstructionsNum, int.Parse(_searchData.Customer), int.Parse(_searchData.SalesRepresentative), _searchData.DocumentDate.Value,
                                    _searchData.BillingDate.Value, _searchData.DatePayment.Value, _searchData.TaxCategory, _searchData.Billing, _searchData.Deposit
                                    , int.Parse(args[1]), _searchData.BillingNo.Value, _searchData.Memo, _searchData.EstimatedNum, _searchData.TaxationMethod, _searchData.Discount, _searchData.CurrencyFlag,_searchData.ExchangeRate);
                        
                        foreach (SalesInputData data in this._SalesListDatas)
                        {
                            if (data.MoreNum.HasValue)
                            {
                                dataBase.Update売上明細テーブル(data.SlipNum, (int)data.MoreNum, data.ModelName, data.MoreContent, (int)data.Quantity, data.Unit, (double)data.UnitPrice, data.Remarks, data.InstructionsNo,(int)data.SalesDetailsID,(double)data.UnitPriceTax, data.UnitPriceDol);
                            }
                            else
                            {
                                data.SlipNum = int.Parse(this._searchData.SlipNum);
                                data.MoreNum = dataBase.Selectt売上明細テーブルMAX詳細番号(data.SlipNum) + 1;
                                dataBase.Insert売上明細テーブル(data.SlipNum, (int)data.MoreNum, data.ModelName, data.MoreContent, (int)data.Quantity, data.Unit, (double)data.UnitPrice, data.Remarks, data.InstructionsNo, (int)data.SalesDetailsID, (double)data.UnitPriceTax, data.UnitPriceDol);
                            }
                        }
                        break;
                }
                

                if (!isError)
                {
                    // Sales rows of deleted lines are removed by their earnings id; a line without
                    // one has no sales rows.
                    foreach (SalesInputData data in this._DeleteSalesListDatas)
                    {
                        if (!data.EarningsID.HasValue) continue;
                        dataBase.Delete売上マスターFor売上id(data.EarningsID.Value);
                        dataBase.Delete売上詳細マスターFor売上id(data.EarningsID.Value);
                    }

                    // Each group is deleted by sales id and then reinserted, so saving again
                    // replaces its rows instead of duplicating them. This runs after the deletions
                    // of removed lines, so a group that shares an earnings id with a removed line
                    // is still restored.
                    foreach (var master in salesMasterDataCollection)
                    {
                        dataBase.Delete売上マスターFor売上id(master.売上id);
                        dataBase.Insert売上マスター(master.売上id, master.業務id, master.業務詳細id, master.入力社員id, master.その他, master.作成者id, master.確認者id, master.伝票, master.入金, master.伝票番号);
                        dataBase.Delete売上詳細マスターFor売上id(master.売上id);
                        foreach (SalesDetailsMaster detail in master.salesDetailsMaster)
                        {
                            dataBase.Insert売上詳細マスター(detail.売上詳細id.Value, detail.売上id, detail.工程no, detail.工程, detail.工程詳細no, detail.工程詳細, detail.数量, detail.アットマーク, detail.マイナス調整金額, detail.プラス調整金額, detail.備考);
                        }
                    }
                }
                // Commit happens before any printing, so the saved data does not depend on the
                // delivery note succeeding.
                dataBase.Commit();
                _isClose = true;
                this.DialogResult = DialogResult.OK;

                System.Windows.Forms.MessageBox.Show("登録が完了しました", System.Windows.Forms.Application.ProductName);

                // An interim slip or a No answer ends here and closes the form without printing.
                if (rdb_Interim.Checked)
                {
                    this.Close();
                    return;
                }

                if (result == DialogResult.No)
                {
                    this.Close();
                    return;
                }

                    
                //納品書を出力

                Cursor.Current = Cursors.WaitCursor;



                // The delivery note's address and title come from the billing master row of the
                // selected billing id. The title code is then resolved through 区分マスター under
                // 区分コード_敬称, using the 名称 of the first row; _billingMasterData is filled before
                // printingInvoice is called.
                DataRowCollection billingRows = dataBase.Select請求先マスターFor請求先no(int.Parse(this.cmb_Billing.SelectedItem.Id));

                this._billingMasterData = new BillingMasterData();
                DataRow billingRow = billingRows[0];
                this._billingMasterData.PostCode    = billingRow["郵便番号"].ToString();
                this._billingMasterData.Address1    = billingRow["住所1"].ToString();
                this._billingMasterData.Address2    = billingRow["住所2"].ToString();

                int titleCode = (int)billingRow["敬称"];
                DataRowCollection titleRows = dataBase.Select区分マスターFor区分idAnd区分コード(CommonConstantClass.区分コード_敬称, titleCode);

                this._billingMasterData.Title = titleRows[0]["名称"].ToString();

                printingInvoice();
     
                this.Close();
            }
            catch (Exception ex)
            {
                // dataBase is null if the constructor threw, so there is nothing to roll back.
                // With _isClose false the form stays open for correction.
                if (dataBase != null)
                {
                    dataBase.Rollback();
                }
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                _isClose = false;
                return;
            }
            finally
            {
                // Runs on every exit path, including the early returns before a connection exists.
                if (dataBase != null)
                {
                    dataBase.Disconnect();
                }
                dataBase = null;
            }
        }

        /// <summary>
        /// 検索条件データセット
        /// </summary>
        private void setTermsData()
        {
            // A new object on each call means no value carries over from an earlier registration.
            // Discount is only assigned when its box has text, and otherwise keeps the new
            // object's default.
            this._searchData = new SalesInputDataForTerms();

            if (!String.IsNullOrEmpty(this.lbx_InstructionsNumber.Text))
            {
                string temp = this.lbx_InstructionsNumber.Text;

                // The multi-line list text is joined with commas and trailing commas are trimmed.
                // Example: "A1", newline, "B2", newline becomes "A1,B2".
                temp = temp.Replace(Environment.NewLine,  (',').ToString());
                _searchData.InstructionsNum = temp.TrimEnd(new[] { ',' });
            }

            _searchData.SlipNum = this.tbx_SlipNum.Text;


            if (!String.IsNullOrEmpty(this.tbx_EstimateNum.Text))
            {
                string temp = this.tbx_EstimateNum.Text;
                
                temp = temp.Replace(Environment.NewLine,  (',').ToString());
                
                _searchData.EstimatedNum = temp.TrimEnd(new[] { ',' });
            }
            // Parsed with int.Parse, so a non-numeric Id throws before the database is opened.
            _searchData.BillingNo = int.Parse(this.cmb_Billing.SelectedItem.Id);

            _searchData.Customer = this.cmb_CustomerName.SelectedItem._Code;
            CustomComboBoxItemType type = cmb_Sales.SelectedItem;
            _searchData.SalesRepresentative = type.Id;

            _searchData.DocumentDate = this.dtp_DocumentDate.Value;

            _searchData.BillingDate = this.dtp_BillingDate.Value;

            _searchData.DatePayment = this.dtp_DatePayment.Value;

            _searchData.TaxationMethod = int.Parse(this.cmb_TaxationMethod.SelectedItem.Id);

            // When the tax category combo is disabled, an empty string is stored instead of a
            // category id.
            if (this.cmb_TaxCategory.Enabled)
            {
                type = cmb_TaxCategory.SelectedItem;
                _searchData.TaxCategory = type.Id;
            }
            else
            {
                _searchData.TaxCategory = string.Empty;
            }

            // This value is provisional; btn_Registration_Click overwrites Billing from the dialog
            // answers.
            if (rdb_Confirm.Checked)
            {
                _searchData.Billing = 1;
            }
            else
            {
                _searchData.Billing = 0;
            }
            

            if (!string.IsNullOrEmpty(this.tbx_Discount.Text))
            {
                _searchData.Discount = int.Parse(this.tbx_Discount.Text);
            }
            // rbn_En selects flag 0; any other currency choice stores 1.
            if(this.rbn_En.Checked)
            {
                _searchData.CurrencyFlag = 0;
            }
            else
            {
                _searchData.CurrencyFlag = 1;
            }
            if (string.IsNullOrEmpty(this.tbx_Rate.Text))
            {
                _searchData.ExchangeRate = null;
            }
            else
            {
                // Like the discount, a rate that is not a number throws here, before the database
                // is opened.
                _searchData.ExchangeRate = double.Parse(this.tbx_Rate.Text);
            }
            
            _searchData.Memo = this.txb_Memo.Text;

        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns></returns>
        private bool checkEntryData()
        {
            // Checks run in order and stop at the first failure, showing a message and focusing
            // the control or cell. Any exception also yields false after its message. The
            // connection is used only to look up instruction numbers and is closed in the finally.
            CommonClassLib.Db.DBAccess dataBase = null;
            string allertStr = string.Empty;
            
            try
            {
                if (this.cmb_CustomerName.SelectedItem == null || 
                    string.IsNullOrEmpty(cmb_CustomerName.SelectedItem.Id) ||
                    cmb_CustomerName.SelectedItem.Id == CommonConstantClass._BlankCode)
                {
                    ShowDefaultErrorMessageBox("顧客 が選択されていません");
                    cmb_CustomerName.Focus();
                    return false;
                }

                // SelectedItem is not null-checked here; a null throws and is caught, so
                // validation fails with the exception message.
                if (string.IsNullOrEmpty(cmb_Sales.SelectedItem.Id) ||
                   cmb_Sales.SelectedItem.Id == CommonConstantClass._BlankCode)
                {
                    ShowDefaultErrorMessageBox("営業担当 が選択されていません");
                    cmb_Sales.Focus();
                    return false;
                }

                //請求先
                if (CommonConstantClass._BlankCode.Equals(cmb_Billing.SelectedItem.Id))
                {
                    ShowDefaultErrorMessageBox("請求先 が選択されていません");
                    cmb_Billing.Focus();
                    return false;
                }

                if (!this.dtp_BillingDate.Value.HasValue)
                {
                    ShowDefaultErrorMessageBox("請求日 が指定されていません");
                    this.dtp_BillingDate.Focus();
                    return false;
                }

                if (!this.dtp_DatePayment.Value.HasValue)
                {
                    ShowDefaultErrorMessageBox("入金予定日 が指定されていません");
                    this.dtp_DatePayment.Focus();
                    return false;
                }

                dataBase = new CommonClassLib.Db.DBAccess(CommonClassLib.Globals.InitParam);
                
                dataBase.Connect();

                // A single row is treated as only the empty new-entry row, so there is nothing to
                // save.
                if (this.grid.Rows.Count == 1)
                {
                    ShowDefaultErrorMessageBox("登録できるデータがありません");
                    return false;
                }

                // Messages use rowIdx + 1, so the third row is reported as row 3. The new-entry
                // row is skipped. Rows with an instruction number must also have a detail value
                // and a number that exists in the business master. Every other row must have
                // non-null model name, quantity and unit price cells, and only null is rejected.
                for (int rowIdx = 0; rowIdx < this.grid.Rows.Count; rowIdx++)
                {
                    var inputRow = this.grid.Rows[rowIdx];

                    if (!inputRow.IsNewRow)
                    {                      
                        if (inputRow.Cells[this.clm_InstructionsNumber.Name].Value != null && !String.IsNullOrEmpty(inputRow.Cells[this.clm_InstructionsNumber.Name].Value.ToString()))
                        {
                            //品番
                            if (inputRow.Cells[this.clm_Detail.Name].Value == null || String.IsNullOrEmpty(inputRow.Cells[this.clm_Detail.Name].Value.ToString()))
                            {
                                allertStr = string.Format("{0}の{1}行目が入力されていません", this.clm_Detail.HeaderText, rowIdx + 1);
                                ShowDefaultErrorMessageBox(allertStr);
                                this.grid.Focus();
                                inputRow.Cells[this.clm_Detail.Name].Selected = true;
                                return false;
                            }

                        }

                        if (inputRow.Cells[this.clm_InstructionsNumber.Name].Value != null && !String.IsNullOrEmpty(inputRow.Cells[this.clm_InstructionsNumber.Name].Value.ToString()))
                        {
                            bool foundData = dataBase.is業務マスターFor指示書番号(inputRow.Cells[this.clm_InstructionsNumber.Name].Value.ToString());

                            if (!foundData)
                            {
                                allertStr = string.Format("{0}の{1}行目。存在しない指示書番号です", this.clm_InstructionsNumber.HeaderText, rowIdx + 1);
                                ShowDefaultErrorMessageBox(allertStr);
                                this.grid.Focus();
                                inputRow.Cells[this.clm_InstructionsNumber.Name].Selected = true;
                                return false;
                            }
                        }

                        //品名
                        if (inputRow.Cells[this.clm_ModelName.Name].Value == null)
                        {
                            allertStr = string.Format("{0}の{1}行目が入力されていません", this.clm_ModelName.HeaderText, rowIdx + 1);
                            ShowDefaultErrorMessageBox(allertStr);
                            this.grid.Focus();
                            inputRow.Cells[this.clm_ModelName.Name].Selected = true;
                            return false;
                        }

                        //数量
                        if (inputRow.Cells[this.clm_Quantity.Name].Value == null)
                        {
                            allertStr = string.Format("{0}の{1}行目が入力されていません", this.clm_Quantity.HeaderText, rowIdx + 1);
                            ShowDefaultErrorMessageBox(allertStr);
                            this.grid.Focus();
                            inputRow.Cells[this.clm_Quantity.Name].Selected = true;
                            return false;
                        }

                        //金額
                        if (inputRow.Cells[this.clm_UnitPrice.Name].Value == null)
                        {
                            allertStr = string.Format("{0}の{1}行目が入力されていません", this.clm_UnitPrice.HeaderText, rowIdx + 1);
                            ShowDefaultErrorMessageBox(allertStr);
                            this.grid.Focus();
                            inputRow.Cells[this.clm_UnitPrice.Name].Selected = true;
                            return false;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (dataBase != null)
                {
                    dataBase.Disconnect();
                }
            }

            return true;
        }

        /// <summary>
        /// Shows the message with the application's product name as caption and an error icon.
        /// </summary>
        private void ShowDefaultErrorMessageBox(string msg)
        {
            MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Gridにデータをセットする
        /// </summary>
        /// <param name="data"></param>
        private void setGridData(SalesInputData data)
        {
            // The added row sits just before the new-entry row, so its index is Count - 2.
            // Example: one filled row plus the new row gives Count 3 after the add, so the index
            // is 1.
            this.grid.Rows.Add();

            int rowIdx = this.grid.Rows.Count-2;
            DataGridViewRow newrow = this.grid.Rows[rowIdx];

            this.setGridClmDetail(data.MoreContent, rowIdx);
            newrow.Cells[this.clm_InstructionsNumber.Name].Value = data.InstructionsNo;
            newrow.Cells[this.clm_ModelName.Name].Value = data.ModelName;
            newrow.Cells[this.clm_Quantity.Name].Value = data.Quantity;

            // A unit of 0 leaves the unit cell empty.
            if (data.Unit!=0)
            {
                newrow.Cells[this.clm_Unit.Name].Value = data.Unit;
            }

            double? unitPrice;
            // A taxation method Id of "1" shows the tax-included price, and any other value shows
            // UnitPrice. The amount is the shown price times the quantity, for example 1100 × 3 =
            // 3300; a null price gives a null amount.
            var taxtype =this.cmb_TaxationMethod.SelectedItem;
            if ( taxtype != null && taxtype.Id.Equals("1"))
            {
                unitPrice = data.UnitPriceTax;
                
            }
            else
            {
                unitPrice = data.UnitPrice;
            }

            newrow.Cells[this.clm_UnitPrice.Name].Value = unitPrice;          

            newrow.Cells[this.clm_Amount.Name].Value = unitPrice*data.Quantity;

            newrow.Cells[this.clm_Remarks.Name].Value = data.Remarks;

            //コンテキストメニューの設定
            newrow.HeaderCell.ContextMenuStrip = this.cms_gridMenu;

            this.grid.CurrentCell = this.grid.Rows[rowIdx].Cells[0];
        }

        /// <summary>
        /// Gridにデータをセットする(新規行に貼り付ける)
        /// </summary>
        /// <param name="data"></param>
        private void setPasteGridData(SalesInputData data)
        {
            DataGridViewRow newrow = new DataGridViewRow();

            // Requires a current row. The insert puts the pasted row at that index and pushes the
            // current row down.
            int rowidx = this.grid.CurrentRow.Index;
            this.grid.Rows.Insert(rowidx, 1);
  
            newrow = this.grid.Rows[rowidx];
            
            newrow.Cells[this.clm_InstructionsNumber.Name].Value = data.InstructionsNo;
            
            this.setGridClmDetail(data.MoreContent, rowidx);

            newrow.Cells[this.clm_ModelName.Name].Value = data.ModelName;
 
            newrow.Cells[this.clm_Quantity.Name].Value = data.Quantity;

            if (data.Unit!=0)
            {
                newrow.Cells[this.clm_Unit.Name].Value = data.Unit;
            }

            // Price and amount are copied as given, not recomputed from the taxation method as
            // setGridData does.
            newrow.Cells[this.clm_UnitPrice.Name].Value = data.UnitPrice;

            newrow.Cells[this.clm_Amount.Name].Value = data.Amount;

            newrow.Cells[this.clm_Remarks.Name].Value = data.Remarks;

            this.grid.CurrentCell = this.grid.Rows[rowidx].Cells[0];

            // The line is stamped with this form's slip number before copying, so both the
            // caller's object and the stored copy carry it.
            data.SlipNum = this._SlipNum;

            // Inserting at the same index keeps _SalesListDatas aligned with the grid rows.
            // DeepCopy keeps the stored line separate from the pasted object.
            this._SalesListDatas.Insert(rowidx, data.DeepCopy());
            SetGridmenu(rowidx);
            setUnitPrice();
        }

        /// <summary>
        /// Sample
        /// </summary>
        /// <returns></returns>
        private SalesInputData sample()
        {
            SalesInputData data = new SalesInputData();
            data.SlipNum = this._SlipNum;
            data.ModelName = "携帯カメラ用レンズ";
            data.Quantity = 1;
            data.Unit = 1;
            data.UnitPrice = 150000;
            data.Amount = 150000;
            data.Remarks = "備考テスト";

            return data;
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Closes without saving or changing _isClose.
            this.Close();
        }

        /// <summary>
        /// グリッドに行が追加されたイベント
        /// </summary>
        private void grid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Reattaches the menu to the last row on every add; errors are shown in a message box
            // rather than propagated.
            try
            {
                setNewRowGridmenu();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 指定行にコンテキストメニューを設定する
        /// </summary>
        /// <param name="rowIdx">行のindex</param>
        private void SetGridmenu(int rowIdx)
        {
            // Attaches cms_gridMenu to the given row's header cell, so right-clicking that header
            // opens the grid menu.
            DataGridViewRow dr = this.grid.Rows[rowIdx];
            dr.HeaderCell.ContextMenuStrip = this.cms_gridMenu;
        }

        /// <summary>
        /// 新規行にコンテキストメニューを設定する
        /// </summary>
        private void setNewRowGridmenu()
        {
            // The last row is the new-entry row whenever the grid adds one, so each new row gets
            // the menu as soon as it appears.
            int rowIdx = this.grid.Rows.Count - 1;

            DataGridViewRow dr = this.grid.Rows[rowIdx];
            dr.HeaderCell.ContextMenuStrip = this.cms_gridMenu;
        }
    }
}
