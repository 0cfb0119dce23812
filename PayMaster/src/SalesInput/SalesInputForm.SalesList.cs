/*
 * Opens the sales input form on an existing slip, so the saved slip can be edited. The slip-number
 * constructor switches the form to update mode, stores the number and subscribes a second Load
 * handler. Load handlers run in the order they were subscribed, so SalesInputForm_LoadSlip runs
 * after any handler the parameterless constructor attached, and the customer list and _DetailDatas
 * it searches must be filled by then. The handler reads the slip header and its lines in one
 * connection and copies them into the controls. Each line is rebuilt as a SalesInputData that is
 * kept in _SalesListDatas and shown in the grid in the same order.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CommonClassLib;
using CommonClassLib.Db;
using CommonControlsLib.Controls;

namespace SalesInput
{
    public partial class SalesInputForm : Form
    {
        /// <summary>
        /// 売上一覧から、登録済みの伝票を修正モードで開く
        /// </summary>
        public SalesInputForm(int slipNum) : this()
        {
            this._type = SalesInputFormType.SalesInputFormType_UpData;
            this._SlipNum = slipNum;
            // 画面のロード（一覧の作成）の後に伝票を読み込む
            this.Load += new EventHandler(this.SalesInputForm_LoadSlip);
        }

        /// <summary>
        /// 伝票の見出しと明細を画面に読み込む
        /// </summary>
        private void SalesInputForm_LoadSlip(object sender, EventArgs e)
        {
            DBAccess db = null;
            try
            {
                db = new DBAccess(Globals.InitParam);
                db.Connect();
                // Indexing [0] throws when no slip has this number, and the catch below reports it
                // as a message. Both queries finish before Disconnect, and db is set to null so
                // the finally block does not disconnect a second time.
                DataRow slip = db.Select売上管理テーブルFor伝票番号(this._SlipNum)[0];
                DataRowCollection lines = db.Select売上明細テーブルFor伝票番号(this._SlipNum);
                db.Disconnect();
                db = null;

                this.tbx_SlipNum.Text = this._SlipNum.ToString();

                // 顧客（選ぶと請求先の一覧が作られる）と請求先
                foreach (CustomComboBoxItemType item in this.cmb_CustomerName.Items)
                {
                    // If no customer item has this id, nothing is selected. The billing selection
                    // that follows then finds no list built for this customer.
                    if (item._Code == slip["顧客id"].ToString())
                    {
                        this.cmb_CustomerName.ItemSelect(item.Id);
                        break;
                    }
                }
                this.cmb_Billing.ItemSelect(slip["請求先no"].ToString());
                this.txb_Billing.Text = slip["請求先no"].ToString();
                this.getBillingData((int)slip["請求先no"]);

                this.cmb_Sales.ItemSelect(slip["営業担当id"].ToString());
                this.dtp_DocumentDate.Value = (DateTime)slip["伝票日付"];
                // This call comes after the document date is placed in the picker and before the
                // other dates are set, so it sees the slip's own date rather than the picker's
                // earlier value.
                this.getConsumptionTaxTableData();
                this.dtp_BillingDate.Value = (DateTime)slip["請求日"];
                this.dtp_DatePayment.Value = (DateTime)slip["入金予定日"];
                // The comma-separated numbers are stored on one line and shown one per line, so
                // "A1,A2" becomes two lines.
                this.lbx_InstructionsNumber.Text = slip["指示書番号"].ToString().Replace(",", Environment.NewLine);
                this.tbx_EstimateNum.Text = slip["見積番号"].ToString().Replace(",", Environment.NewLine);
                this.tbx_Discount.Text = slip["値引"].ToString();
                this.txb_Memo.Text = slip["メモ"].ToString();
                // A billing flag of 1 means confirmed, and any other value selects interim.
                // Exactly one of the two is therefore checked.
                this.rdb_Confirm.Checked = Convert.ToInt32(slip["請求flag"]) == 1;
                this.rdb_Interim.Checked = !this.rdb_Confirm.Checked;

                this.cmb_TaxationMethod.ItemSelect(slip["課税方法"].ToString());
                if (!string.IsNullOrEmpty(slip["税区分"].ToString()))
                {
                    this.cmb_TaxCategory.ItemSelect(slip["税区分"].ToString());
                }
                // These checks run only after both the taxation method and the optional tax
                // category are selected. A blank stored category leaves the combo box on whatever
                // it already showed.
                this.checkTaxationMethod();
                this.checkTaxExemption();
                this.tbx_Rate.Text = slip["為替レート"].ToString();
                foreach (Control control in this.grb_Currency.Controls)
                {
                    RadioButton currency = control as RadioButton;
                    if (currency != null)
                    {
                        // rbn_En is checked only when the currency flag is 0. Every other radio
                        // button in the group is checked when the flag is non-zero. For example,
                        // flag 1 gives rbn_En (true == false) = false, and any other button (false
                        // == false) = true.
                        currency.Checked = (currency == this.rbn_En) == (Convert.ToInt32(slip["通貨flag"]) == 0);
                    }
                }

                // 明細（詳細番号のある明細は更新、追加した明細は次の詳細番号で登録される）
                this._SalesListDatas.Clear();
                // Both collections are cleared together so that list index i and grid row i refer
                // to the same line.
                this.grid.Rows.Clear();
                foreach (DataRow line in lines)
                {
                    SalesInputData data = new SalesInputData();
                    data.SlipNum = this._SlipNum;
                    data.MoreNum = (int)line["詳細番号"];
                    data.ModelName = line["品名"].ToString();
                    data.MoreContent = line["明細内容"].ToString();
                    data.Quantity = Convert.ToInt32(line["数量"]);
                    data.Unit = Convert.ToInt32(line["単位"]);
                    data.UnitPrice = Convert.ToDouble(line["単価"]);
                    data.UnitPriceTax = Convert.ToDouble(line["単価消費税"]);
                    // A missing dollar price stays null rather than becoming 0.
                    data.UnitPriceDol = line.IsNull("単価ドル") ? (double?)null : Convert.ToDouble(line["単価ドル"]);
                    data.Remarks = line["備考"].ToString();
                    data.InstructionsNo = line["指示書no"].ToString();
                    // 売上の無い明細の売上詳細idは他の伝票の売上と重なり得るので、登録時に振り直す
                    data.SalesDetailsID = line.IsNull("売上id") ? (int?)null : (int)line["売上詳細id"];
                    data.EarningsID = line.IsNull("売上id") ? (int?)null : (int)line["売上id"];
                    data.ProcessName = line["工程"].ToString();
                    data.ProcessDetailsNo = line.IsNull("工程詳細no") ? (int?)null : (int)line["工程詳細no"];
                    data.ProcessMoreName = line["工程詳細"].ToString();
                    int revenueItemId;
                    // A numeric detail text is a revenue item id, so "7" gives 7. Free text leaves
                    // RevenueItemId null.
                    if (int.TryParse(data.MoreContent, out revenueItemId))
                    {
                        data.RevenueItemId = revenueItemId;
                    }
                    // 売上の無い明細は、詳細を選んだ時と同じく詳細（手入力の詳細は「その他」）の工程を持つ
                    if (line.IsNull("売上id") && data.MoreContent != string.Empty)
                    {
                        // The lookup key is the parsed id, or 14 for free text. The row's 売上項目id
                        // then overwrites RevenueItemId, so a hand-typed line also carries the
                        // 「その他」 item id.
                        DataRow detailDataRow = this._DetailDatas.Find(data.RevenueItemId ?? OtherCode);
                        data.ProcessName = detailDataRow["工程名"].ToString();
                        data.ProcessDetailsNo = int.Parse(detailDataRow["工程詳細no"].ToString());
                        data.ProcessMoreName = detailDataRow["工程詳細名"].ToString();
                        data.RevenueItemId = int.Parse(detailDataRow["売上項目id"].ToString());
                    }
                    this._SalesListDatas.Add(data);
                    this.setGridData(data);
                }
                // Runs once after every line is in the grid, not once per line.
                this.setUnitPrice();
            }
            catch (Exception ex)
            {
                // The form stays open showing whatever was filled before the failure.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // db is still non-null only when the failure came before the early Disconnect.
                if (db != null)
                {
                    db.Disconnect();
                }
            }
        }
    }
}
