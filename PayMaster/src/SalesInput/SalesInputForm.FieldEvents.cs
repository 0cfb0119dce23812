/*
 * Keeps a typed customer or billing code in step with its combo box, loads billing master rows
 * from the database into _MasterCustomerRegData, and recomputes dates, tax settings, currency
 * formatting and unit prices when inputs change. Customer selection flows into setBillingData,
 * which fills the billing combo and, through getBillingData, the shared _MasterCustomerRegData
 * that setBillingDate, setDatePayment and setTaxCategoryANDTaxationMethod then read, so
 * getBillingData must run before them. When isInstructionsNumber is set, most handlers compare the
 * current value with the loaded _instructionsNumberData snapshot and color the matching label with
 * changeColor or beforeColor. Each database helper opens its own DBAccess connection and
 * disconnects in finally, and most handlers catch exceptions and show them in an error message
 * box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using CommonClassLib;
using CommonClassLib.Db;
using CommonControlsLib.Controls;
using DatType;
using DatType.MasterCustomerReg;
using CommonProcessLib;

namespace SalesInput
{
    public partial class SalesInputForm : Form
    {
        // 顧客コードフォーカスアウト時
        private void tbx_CustomerCode_Validating(object sender, CancelEventArgs e)
        {
            // Matches the typed code against each customer combo item's Id with exact,
            // case-sensitive string equality. The item's _Code, not its Id, is the numeric
            // customer ID that is parsed and passed to setBillingData. e.Cancel is never set, so
            // focus always leaves the box, even when nothing matches or an error is shown.
            try
            {
                //コンボボックスを検索し合致した顧客コードがあれば、コンボボックスの画面を変更する
                bool isSearch = false;
                int CustomerID = 0;
                foreach (CustomComboBoxItemType item in cmb_CustomerName.Items)
                {
                    if (item.Id.Equals(tbx_CustomerCode.Text))
                    {
                        CustomerID = int.Parse(item._Code);
                        cmb_CustomerName.ItemSelect(item.Id);
                        isSearch = true;
                        break;
                    }
                }

                // No match, including an empty box: the customer selection and all billing-derived
                // fields are reset and _MasterCustomerRegData is dropped, so later date and tax
                // code cannot rely on it being set.
                if (!isSearch)
                {
                    //該当する顧客がコンボボックスになかった場合
                    //選択状態を空にする
                    cmb_CustomerName.ItemSelect(CommonConstantClass._BlankCode);
                    dtp_BillingDate.Value = null;
                    dtp_DatePayment.Value = null;
                    txb_Billing.Text = string.Empty;
                    cmb_Billing.ItemSelect(CommonConstantClass._BlankCode);
                    _MasterCustomerRegData = null;
                }
                else
                {
                    // Only reached after a match; a _Code that is not an integer makes int.Parse
                    // throw inside the loop, which lands in the catch before any selection is
                    // made.
                    setBillingData(CustomerID);
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }

        // 顧客選択時
        private void cmb_CustomerName_SelectionChangeCommitted(object sender, EventArgs e)
        { 
        }

        /// <summary>
        /// Rebuilds the billing destination combo for one customer and, when the customer has at
        /// least one billing row, selects the first and loads its settings. Returns true only when
        /// the query returned rows and no exception occurred; the calls in this file ignore the
        /// return value.
        /// </summary>
        private bool setBillingData(int 顧客ID)
        {
            DBAccess p_DbAccess = null;
            CustomComboBoxItemType item;
            bool result = false;

            try
            {
                // Clearing first means a failed query leaves the billing combo and code box empty
                // rather than showing the previous customer's destinations.
                cmb_Billing.Clear();
                txb_Billing.Text = string.Empty;

                p_DbAccess = new DBAccess(Globals.InitParam);
                p_DbAccess.Connect();

                // Each returned row becomes one combo item with 請求先no as Id and 請求先名 as display
                // text, in query order.
                DataRowCollection p_Rows = p_DbAccess.Select請求先マスターFor顧客ID(顧客ID);

                if (p_Rows.Count == 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }

                foreach (DataRow p_Row in p_Rows)
                {
                    item = new CustomComboBoxItemType(p_Row["請求先no"].ToString(),
                                                        p_Row["請求先名"].ToString());
                    cmb_Billing.Items.Add(item);

                }

                // The blank item is inserted at index 0 after the rows are added. For a customer
                // with two billing rows the list becomes blank, first row, second row, so index 1
                // is the first row.
                item = new CustomComboBoxItemType(CommonConstantClass._BlankCode, CommonConstantClass._BlankName);
                cmb_Billing.Items.Insert(0, item);

                //先頭アイテムを表示
                cmb_Billing.SelectedIndex = 0;

                //請求先情報が登録された場合、
                //入力されている請求先情報のトップに表示
                if (cmb_Billing.Items.Count > 1)
                {
                    //入力されている1番目の請求先情報を表示状態にする
                    cmb_Billing.SelectedIndex = 1;
                    // A count above 1 means at least one real row besides the blank item. The
                    // selected Id is copied into the code box, then getBillingData must fill
                    // _MasterCustomerRegData before the date and tax setters read it.
                    txb_Billing.Text = cmb_Billing.SelectedItem.Id;

                    //請求先情報を取得する
                    getBillingData(int.Parse(cmb_Billing.SelectedItem.Id));
                    setBillingDate(_MasterCustomerRegData);
                    setDatePayment(_MasterCustomerRegData);
                    setTaxCategoryANDTaxationMethod();
                }

                //2015/09/27 仕様変更 集計対象フラグ ADD START
                if (isInstructionsNumber)
                {
                    // Runs even when the customer has no billing row; the selected item is then
                    // the blank one, and it is compared with the snapshot's BillingID.
                    if (!_instructionsNumberData.BillingID.Equals(cmb_Billing.SelectedItem.Id))
                    {
                        label14.ForeColor = changeColor;
                    }
                    else
                    {
                        label14.ForeColor = beforeColor;
                    }
                }
                //2015/09/27 仕様変更 集計対象フラグ ADD END
            }
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);

                // The combo may be partly filled at this point; only the return value marks the
                // failure.
                result = false;
            }
            finally
            {
                // The null check covers a failure inside the DBAccess constructor, before any
                // connection exists.
                if (p_DbAccess != null)
                {
                    p_DbAccess.Disconnect();
                }
            }
            return result;
        }

        /// <summary>
        /// Reverse of the combo handler: a typed billing number selects the combo item with the
        /// same Id and reloads that destination's master data, dates and tax settings.
        /// </summary>
        private void txb_Billing_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                bool isSearch = false;
                foreach (CustomComboBoxItemType item in cmb_Billing.Items)
                {
                    if (item.Id.Equals(txb_Billing.Text))
                    {
                        cmb_Billing.ItemSelect(item.Id);
                        isSearch = true;

                        getBillingData(int.Parse(item.Id));
                        setBillingDate(_MasterCustomerRegData);
                        setDatePayment(_MasterCustomerRegData);
                        setTaxCategoryANDTaxationMethod();
                        break;
                    }
                }

                // Unlike the customer case, the typed text is kept, so the box can show a number
                // that no combo item matches while the combo shows blank.
                if (!isSearch)
                {
                    //該当する請求先がコンボボックスになかった場合
                    cmb_Billing.ItemSelect(CommonConstantClass._BlankCode);
                    dtp_BillingDate.Value = null;
                    dtp_DatePayment.Value = null;
                    _MasterCustomerRegData = null;
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Handles a user pick in the billing combo. A real item copies its Id into the code box
        /// and reloads everything from the billing master. The blank item clears the dates, the
        /// code and _MasterCustomerRegData, and stops before any reload.
        /// </summary>
        private void cmb_Billing_SelectionChangeCommitted(object sender, EventArgs e)
        {

            bool isChanged = false;
            try
            {
                CustomComboBoxItemType item = cmb_Billing.SelectedItem;

                if (!item.Id.Equals(CommonConstantClass._BlankCode))
                {
                    txb_Billing.Text = item.Id;
                }
                else
                {
                    isChanged = true;
                    dtp_BillingDate.Value = null;
                    dtp_DatePayment.Value = null;
                    txb_Billing.Text = string.Empty;
                    _MasterCustomerRegData = null;
                }

                //2015/09/27 仕様変更 集計対象フラグ ADD START
                if (isInstructionsNumber)
                {
                    // Placed before the early return, so choosing the blank item is still compared
                    // with the snapshot and is marked as a change unless the snapshot's BillingID
                    // equals the blank code.
                    if (!_instructionsNumberData.BillingID.Equals(item.Id))
                    {
                        label14.ForeColor = changeColor;
                    }
                    else
                    {
                        label14.ForeColor = beforeColor;
                    }
                }
                //2015/09/27 仕様変更 集計対象フラグ ADD END

                if (isChanged)
                {
                    return;
                }

                // Same order as in setBillingData: fetch into _MasterCustomerRegData, then dates
                // and tax, then changeCurrency, which recalculates prices once more.
                getBillingData(int.Parse(item.Id));
                setBillingDate(_MasterCustomerRegData);
                setDatePayment(_MasterCustomerRegData);
                setTaxCategoryANDTaxationMethod();

                //2015/09/28 仕様変更 為替対応 ADD START
                changeCurrency();
                //2015/09/28 仕様変更 為替対応 ADD END
            }
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Copies the billing master's tax settings into the two tax combos, then applies the
        /// dependent rules, so _MasterCustomerRegData must be set. An empty TaxCategory falls back
        /// to the first combo entry. TaxationMethod is an int turned into the combo Id, so 2
        /// selects the item with Id "2".
        /// </summary>
        private void setTaxCategoryANDTaxationMethod()
        {
            if (string.IsNullOrEmpty(_MasterCustomerRegData.TaxCategory))
            {
                cmb_TaxCategory.SelectedIndex = 0;
            }
            else
            {
                cmb_TaxCategory.ItemSelect(_MasterCustomerRegData.TaxCategory);

            }
            cmb_TaxationMethod.ItemSelect(_MasterCustomerRegData.TaxationMethod.ToString());

            // checkTaxationMethod may override the category just chosen, forcing it to "1" or to
            // blank for methods "2" and "3", and recalculates prices. checkTaxExemption then runs
            // changeCurrency, which recalculates them again.
            checkTaxationMethod();

            //2015/10/21 仕様変更 為替対応 ADD START

            checkTaxExemption();
            //2015/10/21 仕様変更 為替対応 ADD END
        }

        /// <summary>
        /// Loads one billing master row into a new MasterCustomerRegData held in
        /// _MasterCustomerRegData and resolves its honorific text. Errors are shown, not rethrown,
        /// so callers go on to use whatever the field holds afterwards.
        /// </summary>
        private void getBillingData(int BillingNo)
        {
            DBAccess p_DbAccess = null;

            try
            {
                p_DbAccess = new DBAccess(Globals.InitParam);
                p_DbAccess.Connect();

                DataRowCollection p_Rows = p_DbAccess.Select請求先マスターForMAX請求先no(BillingNo);

                // Only the first returned row is read; an empty result throws here and ends in the
                // error message.
                DataRow p_Row = p_Rows[0];

                // The field is replaced before any parsing, so a parse failure further down leaves
                // it holding a partly filled object instead of the previous destination's data.
                _MasterCustomerRegData = new MasterCustomerRegData();

                // DBNull converts to an empty string, so a missing cutoff day leaves the property
                // as the new object set it. The fields below have no such check, so an empty value
                // makes int.Parse throw.
                if (p_Row["締日1"] != null && !string.IsNullOrEmpty(p_Row["締日1"].ToString()))
                {
                    _MasterCustomerRegData.CutoffDate1 = int.Parse(p_Row["締日1"].ToString());
                }

                if (p_Row["締日2"] != null && !string.IsNullOrEmpty(p_Row["締日2"].ToString()))
                {
                    _MasterCustomerRegData.CutoffDate2 = int.Parse(p_Row["締日2"].ToString());
                }

                _MasterCustomerRegData.Fraction = int.Parse(p_Row["端数処理"].ToString());
                _MasterCustomerRegData.DateRecoveryMonths = int.Parse(p_Row["回収予定月数"].ToString());
                _MasterCustomerRegData.DateRecoveryDay = int.Parse(p_Row["回収予定日数"].ToString());
                _MasterCustomerRegData.TaxationMethod = int.Parse(p_Row["課税方法"].ToString());
                _MasterCustomerRegData.TaxCategory = p_Row["税率"].ToString();

                //2015/09/27 仕様変更 更新対象 ADD START
                // 専用伝票取得
                _MasterCustomerRegData.PrivateVoucher = p_Row["専用伝票"].ToString();
                //2015/09/27 仕様変更 更新対象 ADD END

                int TitleId = int.Parse(p_Row["敬称"].ToString());

                // The honorific is stored as a number. It is looked up in the 区分 master by the
                // 区分コード_敬称 constant and that number, and the first row's 名称 becomes Title.
                DataRowCollection p_TitleRows = p_DbAccess.Select区分マスターFor区分idAnd区分コード(
                    CommonConstantClass.区分コード_敬称, TitleId);

                DataRow p_TitleRow = p_TitleRows[0];

                _MasterCustomerRegData.Title = p_TitleRow["名称"].ToString();

            }
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
            finally
            {
                p_DbAccess.Disconnect();
            }
        }

        /// <summary>
        /// Taxation method Id "3" enables the currency group and the rate controls; any other Id,
        /// blank included, disables them.
        /// </summary>
        private void checkTaxExemption()
        {
            bool isTaxExemption = false;

            if (cmb_TaxationMethod.SelectedItem.Id.Equals("3"))
            {
                isTaxExemption = true;
            }
            else
            {
                isTaxExemption = false;
            }

            // changeCurrency sets tbx_Rate and btn_Rate again right after, from rbn_En, so their
            // final state follows the currency radio button; grb_Currency keeps the value set
            // here.
            grb_Currency.Enabled = isTaxExemption;
            tbx_Rate.Enabled = isTaxExemption;
            btn_Rate.Enabled = isTaxExemption;

            //2015/09/28 仕様変更 為替対応 ADD START
            changeCurrency();
            //2015/09/28 仕様変更 為替対応 ADD END
        }

        /// <summary>
        /// Handles a user change of taxation method. setUnitPrice runs inside checkTaxationMethod,
        /// again directly, and again through checkTaxExemption and changeCurrency, so prices are
        /// recomputed several times with the same inputs.
        /// </summary>
        private void cmb_TaxationMethod_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                checkTaxationMethod();
                setUnitPrice();

                //2015/10/21 仕様変更 為替対応 ADD START
                checkTaxExemption();
                //2015/10/21 仕様変更 為替対応 ADD END

                //2015/09/27 仕様変更 集計対象フラグ ADD START
                if (isInstructionsNumber)
                {
                    // Highlight rule shared by several handlers: a value equal to the snapshot
                    // gets beforeColor. A different value gets changeColor only if the snapshot
                    // value was non-empty, so filling in a field that was originally empty is not
                    // marked as changed.
                    if (!_instructionsNumberData.TaxationMethod.Equals(cmb_TaxationMethod.SelectedItem.Id))
                    {
                        if (string.IsNullOrEmpty(_instructionsNumberData.TaxationMethod))
                        {
                            label16.ForeColor = beforeColor;
                        }
                        else
                        {
                            label16.ForeColor = changeColor;
                        }
                    }
                    else
                    {
                        label16.ForeColor = beforeColor;
                    }
                }
            }
            //2015/09/27 仕様変更 集計対象フラグ ADD END
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Chooses a unit price type from the selected taxation method and tax category and passes
        /// it to the setUnitPrice overload. For example, method "1" with category "2" gives
        /// UnitPriceTypeD, and method "2" gives UnitPriceTypeA whatever the category. Any other
        /// method Id, or method "1" with a category outside "1" to "3", makes no call.
        /// </summary>
        private void setUnitPrice()
        {
            CustomComboBoxItemType taxCategory = cmb_TaxCategory.SelectedItem;
            CustomComboBoxItemType taxationMethod = cmb_TaxationMethod.SelectedItem;

            if (taxationMethod.Id.Equals("1"))
            {
                //課税方法が「外税」の場合

                if (taxCategory.Id.Equals("1"))
                {
                    setUnitPrice(_UnitPriceType.UnitPriceTypeB);
                }
                else if (taxCategory.Id.Equals("2"))
                {
                    setUnitPrice(_UnitPriceType.UnitPriceTypeD);
                }
                else if (taxCategory.Id.Equals("3"))
                {
                    // For type C the total box is set to "-" after the overload call, so the dash
                    // is this method's last write to that box.
                    setUnitPrice(_UnitPriceType.UnitPriceTypeC);

                    //2015/10/6 仕様変更 ADD START
                    tbx_TotalAmount.Text = "-";
                    //2015/10/6 仕様変更 ADD END
                    
                }

            }
            else if (taxationMethod.Id.Equals("2"))
            {
                //課税方法が「内税」の場合

                setUnitPrice(_UnitPriceType.UnitPriceTypeA);

            }
            else if (taxationMethod.Id.Equals("3"))
            {
                //課税方法が「税方式無し」の場合

                setUnitPrice(_UnitPriceType.UnitPriceTypeC);

                //2015/10/6 仕様変更 ADD START
                tbx_TotalAmount.Text = "-";
                //2015/10/6 仕様変更 ADD END

            }
        }

        /// <summary>
        /// Applies the taxation method's rule to the tax category combo: method "1" lets the user
        /// choose, "2" forces category "1" and locks it, and "3" forces blank and locks it. Any
        /// other Id leaves the combo as it is. Prices are recalculated afterwards, so they use the
        /// forced category.
        /// </summary>
        private void checkTaxationMethod()
        {
            //2015/10/21 仕様変更 為替対応 UPDATE START
            //idはコンボボックスに登録した順番に振られていくので修正＊＊＊
            string id = cmb_TaxationMethod.SelectedItem.Id;

            //"3"(非課税)　以外の場合
            if (id.Equals("1"))
            {
                cmb_TaxCategory.Enabled = true;
            }

            //税率選択：”内税”の場合、”（非）課税”のみ
            else if (id.Equals("2"))
            {
                cmb_TaxCategory.ItemSelect("1");
                cmb_TaxCategory.Enabled = false;
            }
            //”税方式なし”の場合	税率：空白　税方法：空白で選択制御必須
            else if (id.Equals("3"))
            {
                cmb_TaxCategory.ItemSelect(CommonConstantClass._BlankCode);
                cmb_TaxCategory.Enabled = false;
            }
            //2015/10/21 仕様変更 為替対応 UPDATE END

            setUnitPrice();
        }

        /// <summary>
        /// Leaving the discount box recalculates prices whether or not the text changed.
        /// </summary>
        private void tbx_Discount_Leave(object sender, EventArgs e)
        {
            setUnitPrice();
        }

        /// <summary>
        /// After the billing date changes, passes the current _MasterCustomerRegData to
        /// setDatePayment, then compares the billing date with the snapshot.
        /// </summary>
        private void dtp_BillingDate_Validated(object sender, EventArgs e)
        {
            try
            {
                setDatePayment(_MasterCustomerRegData);

                //2015/09/27 仕様変更 集計対象フラグ ADD START
                if (isInstructionsNumber)
                {
                    DateTime? date = _instructionsNumberData.BillingDate;

                    // The dates compare in full ticks, so a differing time of day also counts as a
                    // change; an empty date differs from any set one.
                    if (date != dtp_BillingDate.Value)
                    {
                        label11.ForeColor = changeColor;
                    }
                    else
                    {
                        label11.ForeColor = beforeColor;
                    }
                }

                //2015/09/27 仕様変更 集計対象フラグ ADD END
            }
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }

        }

        /// <summary>
        /// Only the highlight is updated; nothing is recalculated. The nullable comparison is
        /// exact, so two empty dates count as equal and one empty date counts as a change.
        /// </summary>
        private void dtp_DatePayment_Validated(object sender, EventArgs e)
        {
            //2015/09/27 仕様変更 集計対象フラグ ADD START
            if (isInstructionsNumber)
            {
                DateTime? date = _instructionsNumberData.DatePayment;

                if (date != dtp_DatePayment.Value)
                {
                    label12.ForeColor = changeColor;
                }
                else
                {
                    label12.ForeColor = beforeColor;
                }
            }
            //2015/09/27 仕様変更 集計対象フラグ ADD END
        }

        /// <summary>
        /// Sales representative highlight, following the same empty-snapshot rule as the taxation
        /// method handler.
        /// </summary>
        private void cmb_Sales_SelectionChangeCommitted(object sender, EventArgs e)
        {
            //2015/09/27 仕様変更 更新対象 ADD START
            if (isInstructionsNumber)
            {
                if (!_instructionsNumberData.SalesRepresentative.Equals(cmb_Sales.SelectedItem.Id))
                {
                    if (string.IsNullOrEmpty(_instructionsNumberData.SalesRepresentative))
                    {
                        label5.ForeColor = beforeColor;
                    }
                    else
                    {
                        label5.ForeColor = changeColor;
                    }
                }
                else
                {
                    label5.ForeColor = beforeColor;
                }
            }
            //2015/09/27 仕様変更 更新対象 ADD END
        }

        /// <summary>
        /// Opens a combo box cell's list on the first click, without a separate click to enter edit
        /// mode and another to drop it down.
        /// </summary>
        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks report -1 as the row or column index and are ignored.
                if (e.RowIndex == -1 || e.ColumnIndex == -1)
                {
                    return;
                }

                DataGridView grid = (DataGridView)sender;

                // The check is on the column's exact type, so a subclass of
                // DataGridViewComboBoxColumn does not trigger this.
                if (grid.Columns[e.ColumnIndex].GetType().Equals(typeof(DataGridViewComboBoxColumn)))
                {
                    grid.BeginEdit(true);
                    ComboBox cmb = grid.EditingControl as DataGridViewComboBoxEditingControl;
                    cmb.DroppedDown = true;
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Compares the instruction numbers with the snapshot after turning each line break into a
        /// comma. For example, lines "A1" and "B2" become "A1,B2", and a trailing line break leaves
        /// a trailing comma that then differs.
        /// </summary>
        private void lbx_InstructionsNumber_Validated(object sender, EventArgs e)
        {
            //2015/09/27 仕様変更 集計対象フラグ ADD START
            if (isInstructionsNumber)
            {
                String strInstructionsNumber = lbx_InstructionsNumber.Text.Replace("\r\n", ",");

                if (!_instructionsNumberData.InstructionsNumber.Equals(strInstructionsNumber))
                {
                    if (string.IsNullOrEmpty(_instructionsNumberData.InstructionsNumber))
                    {
                        label7.ForeColor = beforeColor;
                    }
                    else
                    {
                        label7.ForeColor = changeColor;
                    }
                }
                else
                {
                    label7.ForeColor = beforeColor;
                }
            }
            //2015/09/27 仕様変更 集計対象フラグ ADD END
        }

        /// <summary>
        /// The memo is compared as raw text, so whitespace differences count; the empty-snapshot
        /// rule is the same as for the other text fields.
        /// </summary>
        private void txb_Memo_Validated(object sender, EventArgs e)
        {
            //2015/09/27 仕様変更 集計対象フラグ ADD START
            if (isInstructionsNumber)
            {
                if (!_instructionsNumberData.Memo.Equals(txb_Memo.Text))
                {
                    if (string.IsNullOrEmpty(_instructionsNumberData.Memo))
                    {
                        label8.ForeColor = beforeColor;
                    }
                    else
                    {
                        label8.ForeColor = changeColor;
                    }
                }
                else
                {
                    label8.ForeColor = beforeColor;
                }
            }
            //2015/09/27 仕様変更 集計対象フラグ ADD END
        }

        /// <summary>
        /// The discount is compared as entered text, not as a number, so "10" and "10.0" count as
        /// different.
        /// </summary>
        private void tbx_Discount_Validated(object sender, EventArgs e)
        {
            //2015/09/27 仕様変更 集計対象フラグ ADD START
            if (isInstructionsNumber)
            {
                if (!_instructionsNumberData.Discount.Equals(tbx_Discount.Text))
                {
                    if (string.IsNullOrEmpty(_instructionsNumberData.Discount))
                    {
                        label17.ForeColor = beforeColor;
                    }
                    else
                    {
                        label17.ForeColor = changeColor;
                    }
                }
                else
                {
                    label17.ForeColor = beforeColor;
                }
            }
            //2015/09/27 仕様変更 集計対象フラグ ADD END
        }

        /// <summary>
        /// Runs after tbx_CustomerCode_Validating has updated the customer combo. Only when a
        /// snapshot is loaded does it highlight the customer label and rebuild the billing data.
        /// </summary>
        private void tbx_CustomerCode_Validated(object sender, EventArgs e)
        {
            //2015/09/27 仕様変更 集計対象フラグ ADD START
            if (isInstructionsNumber)
            {

                if (!_instructionsNumberData.CustomerID.Equals(cmb_CustomerName.SelectedItem._Code))
                {
                    label4.ForeColor = changeColor;
                }
                else
                {
                    label4.ForeColor = beforeColor;
                }
                // Runs whatever the comparison result, so each time the code box is left the
                // billing list is rebuilt and reset to the customer's first destination.
                setBillingData(int.Parse(cmb_CustomerName.SelectedItem._Code));
            }
            //2015/09/27 仕様変更 集計対象フラグ ADD END
        }

        /// <summary>
        /// Billing label highlight, compared by combo Id, with no empty-snapshot exception, unlike
        /// the text fields.
        /// </summary>
        private void txb_Billing_Validated(object sender, EventArgs e)
        {
            //2015/09/27 仕様変更 集計対象フラグ ADD START
            if (isInstructionsNumber)
            {
                if (!_instructionsNumberData.BillingID.Equals(cmb_Billing.SelectedItem.Id))
                {
                    label14.ForeColor = changeColor;
                }
                else
                {
                    label14.ForeColor = beforeColor;
                }
            }
            //2015/09/27 仕様変更 集計対象フラグ ADD END
        }

        /// <summary>
        /// 消費税テーブルから指定した伝票日付の税率を求める
        /// </summary>
        private void getConsumptionTaxTableData()
        {
            // Looks up the consumption tax record for the document date and stores 消費税, 税率 and 税.
            // Unlike the other database helpers, it passes errors on to its caller.
            DBAccess p_DbAccess = null;

            try
            {
                // The field is replaced before the query, so after a failure it holds a fresh
                // object instead of the previous date's values.
                _consumptionTaxTableData = new ConsumptionTaxTableData();

                // The document date must be set; a null value makes this cast throw before any
                // connection is opened.
                DateTime 伝票日付 = (DateTime)dtp_DocumentDate.Value;

                p_DbAccess = new DBAccess(Globals.InitParam);
                p_DbAccess.Connect();

                DataRowCollection p_Rows = p_DbAccess.Select消費税テーブル(伝票日付);

                if (p_Rows.Count == 0)
                {
                    // An empty result becomes an exception with a readable message instead of a
                    // failure on the row index.
                    throw new Exception("登録された伝票日付に該当する消費税が見つかりませんでした");
                }

                // When several rows match, only the first is used. Each column is cast directly to
                // decimal, so a DBNull value throws.
                DataRow p_Row = p_Rows[0];
                _consumptionTaxTableData.消費税 = (decimal)p_Row["消費税"];
                _consumptionTaxTableData.税率 = (decimal)p_Row["税率"];
                _consumptionTaxTableData.税 = (decimal)p_Row["税"];

            }
            catch (Exception ec)
            {
                throw ec;
            }
            finally
            {
                if (p_DbAccess != null)
                {
                    p_DbAccess.Disconnect();
                }
            }
        }

        /// <summary>
        /// On a document date change, compares the date with the snapshot, then refreshes the
        /// billing date, the payment date, the tax record and the prices, in that order.
        /// </summary>
        private void dtp_DocumentDate_Validated(object sender, EventArgs e)
        {
            try
            {
                //2015/09/27 仕様変更 集計対象フラグ ADD START
                if (isInstructionsNumber)
                {
                    // Both dates are cast to non-nullable DateTime, so this comparison expects the
                    // snapshot and the picker to hold values; CompareTo compares full ticks.
                    DateTime date = (DateTime)_instructionsNumberData.DocumentDate;

                    if (date.CompareTo((DateTime)dtp_DocumentDate.Value) != 0)
                    {
                        label10.ForeColor = changeColor;
                    }
                    else
                    {
                        label10.ForeColor = beforeColor;
                    }
                }
                //2015/09/27 仕様変更 集計対象フラグ ADD END

                setBillingDate(_MasterCustomerRegData);
                // The tax record is refreshed after both dates and before setUnitPrice, so the
                // recalculation runs after the record for the new date is stored. If the lookup
                // throws, setUnitPrice is skipped and the message is shown.
                setDatePayment(_MasterCustomerRegData);

                //2015/09/28 仕様変更 消費税対応 ADD START
                getConsumptionTaxTableData();
                //2015/09/28 仕様変更 消費税対応 ADD END
                setUnitPrice();
            }
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }

          //2015/09/27 仕様変更 更新対象 ADD START
        private void grid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Keeps the in-memory lists aligned with the grid when the user deletes a row; the
            // grid row index and the list index are treated as the same position.
            try
            {
                DataGridViewCell cell = grid.CurrentCell;
                // The new-row placeholder has no list entry behind it, so deleting it is
                // cancelled.
                if (e.Row.IsNewRow || e.Row.Index == -1)
                {
                    e.Cancel = true;
                    return;
                }

                //売上リストにデータがある場合、削除リストに追加する
                _DeleteSalesListDatas.Add(_SalesListDatas[e.Row.Index]);

                //売上リストから削除する
                _SalesListDatas.RemoveAt(e.Row.Index);
                // The removed entry is first added to _DeleteSalesListDatas, then dropped from
                // _SalesListDatas. The snapshot's list loses the same index only when that index
                // exists there; for example, deleting row 2 of 4 removes index 2 from both lists.
                if (isInstructionsNumber && e.Row.Index < _instructionsNumberData.salesListDatas.Count)
                    _instructionsNumberData.salesListDatas.RemoveAt(e.Row.Index);
                setUnitPrice();
            }
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }
        //2015/09/27 仕様変更 更新対象 ADD END

        //2015/10/5 仕様変更 為替対応 ADD START

        /// <summary>
        /// 通貨変更処理
        /// </summary>
        private void changeCurrency()
        {
            // Switches the number formatting of the unit price and amount columns: EnCultureInfo
            // when rbn_En is checked, otherwise DolCultureInfo. The rate box and button are usable
            // only while rbn_En is checked, and prices are then recalculated.
            bool isEn = false;
            CultureInfo culture = null;

            if (rbn_En.Checked)
            {
                isEn = true;
                culture = CommonConstantClass.EnCultureInfo;
            }
            else
            {
                isEn = false;
                culture = CommonConstantClass.DolCultureInfo;                
            }

            // Only the display format changes here; the stored cell values are not converted.
            grid.Columns[clm_UnitPrice.Name].DefaultCellStyle.FormatProvider = culture;
            grid.Columns[clm_Amount.Name].DefaultCellStyle.FormatProvider = culture;

            tbx_Rate.Enabled = isEn;
            btn_Rate.Enabled = isEn;

            setUnitPrice();
        }

        /// <summary>
        /// CheckedChanged fires both when rbn_En is checked and when it is unchecked, so switching
        /// in either direction reruns changeCurrency.
        /// </summary>
        private void rbn_En_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                changeCurrency();
            }
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Recalculates prices with the entered exchange rate. An empty rate only shows a message,
        /// and the finally block still runs on that early return.
        /// </summary>
        private void btn_Rate_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(tbx_Rate.Text))
                {
                    ShowDefaultErrorMessageBox("為替レートが入力されていません");
                    return;
                }

                // _isRate is true only for the duration of this recalculation, even when it fails.
                _isRate = true;
                setUnitPrice();
            }
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
            finally
            {
                _isRate = false;
            }
        }
        //2015/10/5 仕様変更 為替対応 ADD END

        //2015/10/7 仕様変更 ADD START
        /// <summary>
        /// キーが押された時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SalesInputForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //EnterキーでTabへフォーカス移動
                if (e.KeyCode == Keys.Return)
                {
                    // When the event comes from the form itself, Enter is left alone in the
                    // instruction number list, the memo and the grid, where it keeps its usual
                    // behavior. Everywhere else it moves focus forward as Tab would.
                    if (sender.GetType() == this.GetType())
                    {
                        if (this.ActiveControl.Name.Equals(lbx_InstructionsNumber.Name) ||
                                this.ActiveControl.Name.Equals(txb_Memo.Name) ||
                                this.ActiveControl.Name.Equals(grid.Name)
                            )
                        {
                            return;
                        }
                    }

                    this.ProcessTabKey(true);
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }
        //2015/10/7 仕様変更 ADD END

        //2015/10/9 仕様変更 ADD START
        /// <summary>
        /// フォーム終了時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SalesInputForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // When _isClose is set, the form closes with DialogResult OK and asks nothing.
                if (_isClose)
                {
                    DialogResult = DialogResult.OK;
                    e.Cancel = false;
                    return;
                }

                // Any other close asks first: Yes closes with DialogResult Cancel, and No sets
                // e.Cancel so the form stays open.
                DialogResult msgboxResult = MessageBox.Show(
                    "売上入力画面を終了しますか？",
                    Application.ProductName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);

                if (msgboxResult == DialogResult.Yes)
                {
                    DialogResult = DialogResult.Cancel;
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(
                    ec.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }
        //2015/10/9 仕様変更 ADD END

        private void cmb_CustomerName_SelectedValueChanged(object sender, EventArgs e)
        {
            // Keeps the code box in step with the customer combo whenever its value changes.
            // Choosing the blank item clears the code and every billing field, as an unmatched
            // typed code does.
            CustomComboBoxItemType item = cmb_CustomerName.SelectedItem;

            if (!item.Id.Equals(CommonConstantClass._BlankCode))
            {
                tbx_CustomerCode.Text = item.Id;
            }
            else
            {
                tbx_CustomerCode.Text = string.Empty;
                dtp_BillingDate.Value = null;
                dtp_DatePayment.Value = null;
                txb_Billing.Text = string.Empty;
                cmb_Billing.ItemSelect(CommonConstantClass._BlankCode);
                _MasterCustomerRegData = null;
            }

            if (isInstructionsNumber)
            {
                if (!_instructionsNumberData.CustomerID.Equals(item._Code))
                {
                    label4.ForeColor = changeColor;
                }
                else
                {
                    label4.ForeColor = beforeColor;
                }
            }

            // Billing data is rebuilt for the selected customer in both cases, then the currency
            // formatting and prices are refreshed.
            setBillingData(int.Parse(cmb_CustomerName.SelectedItem._Code));

            //2015/10/21 仕様変更 為替対応 ADD START
            changeCurrency();
            //2015/10/21 仕様変更 為替対応 ADD END

        }

        /// <summary>
        /// Disposes the designer's components container, if one was created, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
