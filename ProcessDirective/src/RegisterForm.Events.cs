/*
 * Handles the events of the directive registration form. Loading fills the lookup combo boxes from
 * the Process data layer and proposes the next directive number. The register button runs a chain
 * of input checks and a two-step overwrite confirmation before calling entryAllData. Client, maker
 * and contact combo boxes are chained: a client choice reloads that client's makers and contacts,
 * a maker choice reloads maker units, and a contact choice fills phone and e-mail. cmbClientText
 * and cmbMakerText keep the last handled text so that repeated events for one choice do nothing.
 * ConvertSingleImage writes JPEGs into an Img folder under the current directory, and the closing
 * handler deletes that folder.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CommonClassLib;
using static CommonClassLib.Globals;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonControlsLib;
using CommonControlsLib.Controls;
using CommonProcessLib;
using CommonProcessLib.DirectDbAccess.process;
using Process = CommonProcessLib.Process;
using CommonProcessLib.Types;
using ProcessDirective.Check;
using ProcessDirective.Register;
using PdfToImage;

#endregion

namespace ProcessDirective
{
    public partial class RegisterForm : Form
    {
        #region デリゲートセット
        /// <summary>
        /// Per-part control arrays all sized PARTS_NO, so one index can address the text box,
        /// picture box, buttons and labels belonging to the same part slot.
        /// </summary>
        private TextBox[] partsTexts      = new TextBox[PARTS_NO];
        private PictureBox[] picBoxs      = new PictureBox[PARTS_NO];
        private Button[] picButtons       = new Button[PARTS_NO];
        private Button[] delButtons       = new Button[PARTS_NO];
        private Label[] invisiblLabels     = new Label[PARTS_NO];
        private Label[] invisiblEntryLabels = new Label[PARTS_NO];

        /// <summary>
        /// One PDFConvert instance shared by every ConvertSingleImage call; that method sets its
        /// page bounds, quality and output format each time, so nothing from a previous call
        /// carries over.
        /// </summary>
        private PDFConvert converter = new PDFConvert();
        private List<業務マスターTableDataSetType> registData
            = new List<業務マスターTableDataSetType>();
        private int chargeId = 1;
        
        private List<string> NEW_DATA_ID
            = new List<string>();
        private List<string> NEW_DATA_NAME
            = new List<string>();
        private List<string> NEW_WRK_INFO_ID
            = new List<string>();
        private List<string> NEW_WRK_INFO_NAME
            = new List<string>();

        private List<Dictionary<String, String>> cloneListMaterial    = new List<Dictionary<String, String>>();
        private List<Dictionary<String, String>> cloneListColor       = new List<Dictionary<String, String>>();
        private List<Dictionary<String, String>> cloneListFinishing   = new List<Dictionary<String, String>>();
        private List<Dictionary<String, String>> cloneListPaint       = new List<Dictionary<String, String>>();
        private List<Dictionary<String, String>> cloneListDeli         = new List<Dictionary<String, String>>();

        private String TargetPath = string.Empty;

        #endregion

        #region メソッド

        public RegisterForm()
        {
            InitializeComponent();
        }

        #endregion

        #region イベント

        private void RegisterForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Appends the version to the existing caption in the form "<caption> [Rev
                // <VERSION>]"; the caption is only set once per load, so the suffix is not
                // repeated.
                this.Text = string.Format("{0} [Rev {1}]", this.Text, InitParam.VERSION);
                //登録ボタンをEnable
                EntryMode.setMode(true);

                //初期設定
                initControlArrays();
                // Scrolling is enabled and the view reset to the top-left corner before the
                // controls are filled.
                this.AutoScroll = true;
                this.AutoScrollPosition = new Point(0, 0);

                //指示書NO
                txtNewDirectiveNo.Text = getNewestDirectionNo().ToString();
                
                //得意先
                cmbClient.Create(Process.Client.GetDatasFor取引有り().ToArray(), true);
                cmbClient.ItemSelect();
                //製版先
                cmbMaker.Create(Process.Manufacturer.GetDatas().ToArray(), true);
                cmbMaker.ItemSelect();
                //製版先部署
                cmbMakerUnit.Create(Process.Manufacturer.GetBushoData().ToArray(), true);
                cmbMakerUnit.ItemSelect();
                //納入方法
                cmbHowToDelivery.Create(Process.HowToDelivery.GetDatas().ToArray(), true);
                cmbHowToDelivery.ItemSelect();
                //工程名
                cmbPrcInfo.Create(Process.ProcessOutline.GetDatas().ToArray(), true);
                cmbPrcInfo.ItemSelect();
                // Each process-name combo box calls GetDatas separately, so each one gets its own
                // array rather than sharing a single item set.
                cmbPrcInfo2.Create(Process.ProcessOutline.GetDatas().ToArray(), true);
                cmbPrcInfo2.ItemSelect();
                cmbPrcInfo3.Create(Process.ProcessOutline.GetDatas().ToArray(), true);
                cmbPrcInfo3.ItemSelect();
                cmbPrcInfo4.Create(Process.ProcessOutline.GetDatas().ToArray(), true);
                cmbPrcInfo4.ItemSelect();
                cmbPrcInfo5.Create(Process.ProcessOutline.GetDatas().ToArray(), true);
                cmbPrcInfo5.ItemSelect();
                //素材入手先
                cmbGotData1.Create(Process.ObtainingMaterial.GetDatas().ToArray(), true);
                cmbGotData1.ItemSelect();
                cmbGotData2.Create(Process.ObtainingMaterial.GetDatas().ToArray(), true);
                cmbGotData2.ItemSelect();
                cmbGotData3.Create(Process.ObtainingMaterial.GetDatas().ToArray(), true);
                cmbGotData3.ItemSelect();
                cmbGotData4.Create(Process.ObtainingMaterial.GetDatas().ToArray(), true);
                cmbGotData4.ItemSelect();
                //営業担当者
                List<社員マスターTableDataSetType> datas = new List<社員マスターTableDataSetType>();
                // Only staff returned by GetWithoutGoOffWorkDay are offered; btnRegist_Click
                // rebuilds the same list to verify the typed sales person, so both places must use
                // the same source or a listed name could be rejected.
                foreach (StaffData data in Process.StaffInfo.GetWithoutGoOffWorkDay())
                {
                    datas.Add(data.Get社員());
                }
                
                cmbOperate.Create(datas.ToArray(), true);
                cmbOperate.ItemSelect();
                
                //顧客担当
                cmbctctPerson.Create(Process.ClientPersonInCharge.GetDatas().ToArray(), true);
                cmbctctPerson.ItemSelect();
                
                //受注日
                dtpOrderDay.Value = DateTime.Now;
                // Both dates start at today, which passes the order-versus-delivery check in
                // btnRegist_Click because equal dates compare as 0.
                dtpDeliveryDay.Value = DateTime.Now;
                setInitGrid(0);
                
                // initFlag is set only after every step above succeeds; any exception skips it,
                // shows its message and closes the form.
                initFlag = true;

            }
            catch (Exception err)
            {
                MessageBox.Show(
                                err.Message,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                Close();
            }
        }

        private void RegisterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The Img folder is where ConvertSingleImage writes its JPEGs. It is deleted
                // recursively before the prompt below, so it is removed even when the user then
                // cancels closing; any failure here is ignored so the confirmation still appears.
                String currentPath = Directory.GetCurrentDirectory();
                String deleteImgPath = string.Format("{0}\\{1}", currentPath, "Img");
                if (Directory.Exists(deleteImgPath))
                {
                    Directory.Delete(deleteImgPath, true);
                }
            }
            catch (Exception)
            {
                //握りつぶし
            }
            try
            {
                // The prompt defaults to No (Button2); answering No cancels the close, and any
                // other answer lets it proceed.
                String warning = LblTitle.Text.Trim() + "を終了しますか？";
                //警告
                DialogResult result = MessageBox.Show(
                                warning,
                                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button2);

                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
            catch (Exception err)
            {
                // If showing the prompt fails, e.Cancel is not set here, so the close goes ahead
                // after this message.
                MessageBox.Show(
                                err.Message,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        private void btnRegist_Click(object sender, EventArgs e) 
        {
            try
            {
                // CUST_ID and CIP_ID are reset to zero at the start of each registration attempt,
                // before any check can return.
                CUST_ID = 0;
                CIP_ID = 0;

                /////////////////////////////////////////////////
                //時間の設定 
                if (mskTxtDelTime.Text != "  :")
                {
                    // The time is checked only when the masked box holds more than its empty mask
                    // "  :". ValidateText returns null when the text cannot be converted to the
                    // mask's validating type, and that stops registration with focus on the box.
                    object Time = mskTxtDelTime.ValidateText();

                    if (Time == null)
                    {
                        String mess0 = string.Format("時間に正常な値を設定してください。");
                        MessageBox.Show(
                                        mess0,
                                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1);
                        mskTxtDelTime.Focus();
                        return;
                    }
                }

                /////////////////////////////////////////////////
                //受注日が納入日を過ぎていないか
                if (DateTime.Compare(dtpOrderDay.Value.Value, dtpDeliveryDay.Value.Value) > 0)
                {
                    // Compare above 0 means the order date is later than the delivery date; equal
                    // dates pass. Reading Value.Value throws if either picker is empty, and the
                    // catch at the end shows that message.
                    String msgPassFromPlan = string.Format("受注日が納入日を過ぎています");
                    MessageBox.Show(msgPassFromPlan
                                    , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }
                ///////////////////////////////////////////////
                //指示書Noの入力欠落チェック
                if (txtDrctvNo.Text == "")
                {
                    String mess0 = string.Format("指示書NOが入力されていません");
                    MessageBox.Show(
                                    mess0,
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }

                ///////////////////////////////////////////////
                //指示書Noの桁チェック
                if (txtDrctvNo.Text.Length < 7)
                {
                    // Fewer than 7 characters is refused, e.g. "123456" fails and "1234567"
                    // passes; no other length limit is applied here.
                    String mess0 = string.Format("指示書NOには最低7桁の入力が必要です");
                    MessageBox.Show(
                                    mess0,
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }
                // A "(" or ")" anywhere in the number stops registration.
                if (txtDrctvNo.Text.IndexOf("(") != -1 || txtDrctvNo.Text.IndexOf(")") != -1)
                {
                    String mess0 = string.Format("指示書Noに ( ) は使用できません。");
                    MessageBox.Show(
                        mess0,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                    return;
                }
                // IsProgramCheck shows its own message and sets focus, so a false result only
                // needs to stop here.
                bool check = IsProgramCheck();
                if (!check)
                {
                    return;
                }
                ///////////////////////////////////////////////
                //得意先チェック
                if (this.cmbClient.Text == "")
                {
                    // Only emptiness is checked; a client name that matches no list item still
                    // passes this step.
                    String mess0 = string.Format("得意先が入力されていません");
                    MessageBox.Show(
                                    mess0,
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }

                // The sales person text must equal a 氏名 exactly (ordinal, case-sensitive string
                // equality) among current staff; on no match the box is emptied and focused.
                List<社員マスターTableDataSetType> datas = new List<社員マスターTableDataSetType>();
                foreach (StaffData data in Process.StaffInfo.GetWithoutGoOffWorkDay())
                {
                    datas.Add(data.Get社員());
                }
                int i;
                bool 社員有無チェック = false;
                for (i = 0; i < datas.Count; i++)
                {
                    if (cmbOperate.Text == datas[i].氏名)
                    {
                        社員有無チェック = true;
                        break;
                    }
                }
                if (!(社員有無チェック))
                {
                    string noStaffMessage = "入力された営業担当者は存在しません。";
                    MessageBox.Show(noStaffMessage
                                    , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                    cmbOperate.Text = string.Empty;
                    cmbOperate.Focus();
                    return;
                }

                /////////////////////////////////////////////////
                //指示書Noに使われている文字列チェック
                DbAccesser access = new DbAccesser();
                // Single quotes are doubled so the number stays inside the SQL string literal,
                // e.g. ab'c becomes 'ab''c'.
                string NumberingCheckSQL = "SELECT 業務id FROM 業務マスター WHERE 指示書no = '" + this.txtDrctvNo.Text.Replace("'", "''") + "'";
                List<List<object>> NumberingCheck = access.SelectData(NumberingCheckSQL);

                // Any returned row means the number is already used. Overwriting needs two
                // confirmations, each defaulting to the safer second button.
                if (NumberingCheck.Count != 0)
                {
                    string warningCaption = "保守アプリケーション";
                    DialogResult overwriteResult = 
                        MessageBox.Show("その指示書番号は既に使用されていますが、上書きして更新してもよろしいですか？", warningCaption,
                                         MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning,
                                         MessageBoxDefaultButton.Button2);
                    if (overwriteResult == DialogResult.Yes)
                    {
                        string confirmMessage = "本当に上書きを行ってもよろしいですか？";
                        DialogResult confirmResult =
                            MessageBox.Show(confirmMessage, warningCaption,
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button2);
                        // Yes on the second prompt calls EntryMode.setMode(false) and falls
                        // through to registration; No returns; any other result throws, and the
                        // catch shows that exception text.
                        switch (confirmResult)
                        {
                            case DialogResult.Yes:
                                    EntryMode.setMode(false);
                                    break;

                            case DialogResult.No:
                                    return;
                                    
                            default:
                                    throw new Exception("再確認 Dialog にて意図しないメッセージを処理しました");
                        }
                    }
                    // No or Cancel on the first prompt ends the handler without saving.
                    if (overwriteResult == DialogResult.No)
                    {
                        //「いいえ」がクリックされたときの処理
                        return;
                    }
                    if (overwriteResult == DialogResult.Cancel)
                    {
                        //「キャンセル」がクリックされたときの処理
                        return;
                    }

                }

                /////////////////////////////////////////////////
                //データの追加
                entryAllData();
                
                // entryAllData has run by this point. If it throws, the completion message and
                // setMode(false) are skipped and the catch shows the error. Afterwards the time
                // box is emptied when it still holds DEFAULT_Time.
                if (mskTxtDelTime.Text.Equals(DEFAULT_Time))
                {
                    mskTxtDelTime.Text = string.Empty;
                }
                /////////////////////////////////////////////////
                //データ登録完了
                String mess5 = string.Format("データ登録が完了しました");
                MessageBox.Show(
                                mess5,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1);

                // A finished registration leaves EntryMode.setMode(false); btnClear_Click is the
                // handler here that sets it back to true.
                EntryMode.setMode(false);
            }
            catch (Exception err)
            {
                MessageBox.Show(
                                err.Message,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Returns true only when both the directive number and the job name pass. A true result
        /// from DataCheck.IsProgramCheck marks the text as rejected: the listed characters are
        /// shown, that box is focused and false is returned. The directive number is checked first,
        /// so only its message appears when both fail.
        /// </summary>
        private bool IsProgramCheck()
        {
            bool check = DataCheck.IsProgramCheck(txtDrctvNo.Text);
            if (check)
            {
                // string.Format is given no arguments here, so the text is used as written; any
                // brace added to it would make Format throw.
                String warningString = string.Format(
                    "指示書Noに以下の文字は使用できません。"
                    + Environment.NewLine + "・ &"
                    + Environment.NewLine + "・ ~"
                    + Environment.NewLine + "・ \""
                    + Environment.NewLine + "・ '"
                    + Environment.NewLine + "・ >"
                    + Environment.NewLine + "・ <"
                    + Environment.NewLine + "・ /"
                    + Environment.NewLine + "・ :"
                    + Environment.NewLine + "・ *"
                    + Environment.NewLine + "・ ?"
                    + Environment.NewLine + "・ \\"
                    + Environment.NewLine + "・ |"
                    + Environment.NewLine);
            
                MessageBox.Show(warningString,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                txtDrctvNo.Focus();
                return false;
            }
            check = DataCheck.IsProgramCheck(txtJobName.Text);
            if (check)
            {
                String warningString = string.Format(
                    "JobName に以下の文字は使用できません。"
                    + Environment.NewLine + "・ &"
                    + Environment.NewLine + "・ ~"
                    + Environment.NewLine + "・ \""
                    + Environment.NewLine + "・ '"
                    + Environment.NewLine + "・ >"
                    + Environment.NewLine + "・ <"
                    + Environment.NewLine + "・ /"
                    + Environment.NewLine + "・ :"
                    + Environment.NewLine + "・ *"
                    + Environment.NewLine + "・ ?"
                    + Environment.NewLine + "・ \\"
                    + Environment.NewLine + "・ |"
                    + Environment.NewLine);
            
                MessageBox.Show(warningString,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                txtJobName.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears with ClearMode.ClearButton and then turns entry mode back on; if clearing throws,
        /// setMode(true) is skipped and only the error is shown.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                //クリア
                clearForm(ClearMode.ClearButton);
                EntryMode.setMode(true);
            }
            catch (Exception err)
            {
                MessageBox.Show(
                                err.Message,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Both this handler and cmbClient_Validated call CheckDataForcmbClient, so typing a client
        /// name and leaving the box has the same effect as picking it from the list.
        /// </summary>
        private void cmbClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                CheckDataForcmbClient();
            }
            catch (Exception err)
            {
                MessageBox.Show(
                                err.Message,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        private void cmbClient_Validated(object sender, EventArgs e)
        {
            try
            {
                CheckDataForcmbClient();
            }
            catch (Exception err)
            {
                MessageBox.Show(
                                err.Message,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Rebuilds the client-dependent controls only when the client text has changed. Because of
        /// the cmbClientText guard, the second of the two events raised for one choice does
        /// nothing.
        /// </summary>
        private void CheckDataForcmbClient()
        {
            try
            {
                string text = cmbClient.Text;
                Nullable<int> id = null;
                if (text.Equals(cmbClientText))
                {
                    return;
                }

                // The first item whose Name equals the text supplies the id; a match with an empty
                // Id leaves id null, the same as no match.
                foreach (CustomComboBoxItemType item in cmbClient.Items)
                {
                    if (text.Equals(item.Name))
                    {
                        if (string.IsNullOrEmpty(item.Id))
                        {
                            break;
                        }
                        // int.Parse throws on a non-numeric Id. The catch below rethrows it, so
                        // the calling event handler shows the message.
                        id = int.Parse(item.Id);
                        break;
                    }
                }
                // Dependent controls are cleared before the id test, so an unknown client still
                // empties makers, units and contacts. With no id, cmbClientText is emptied so that
                // the next event runs again.
                ClearForClientControlFriend();

                if (!id.HasValue)
                {
                    cmbClientText = string.Empty;
                    return;
                }

                // Makers come from makeUniqeMakerMaster for this client id and replace the full
                // list loaded at form load.
                List<メーカーマスターTableDataSetType> datas
                    = makeUniqeMakerMaster((int)id);

                //製版先
                cmbMaker.Clear();
                cmbMaker.Create(datas.ToArray(), true);
                cmbMaker.ItemSelect();

                // Maker units are left empty here; ChangeDataForcmbMaker refills them once a maker
                // is chosen.
                cmbMakerUnit.Clear();
                cmbMakerUnit.ItemSelect();


                List<顧客担当者マスターTableDataSetType> ClientPersonInCharge_Data;


                // The contact list is narrowed to this client's contacts, and the phone and e-mail
                // boxes are emptied until a contact is picked.
                ClientPersonInCharge_Data = Process.ClientPersonInCharge.GetData((int)id);

                cmbctctPerson.Clear();
                cmbctctPerson.Create(ClientPersonInCharge_Data.ToArray(), true);
                cmbctctPerson.ItemSelect();
                txtTelNo.Text = string.Empty;
                txtEmail.Text = string.Empty;
                // The text is recorded only after a full rebuild. If any step above throws, the
                // old value remains and the next event repeats the work.
                cmbClientText = text;

            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// 得意先コンボボックスのSelectedIndexChanged、Validatedにて使用
        /// </summary>
        private void ClearForClientControlFriend()
        {

            try
            {
                // Each clear helper catches and shows its own errors, so a failure in the maker
                // clear does not stop the unit and contact clears that follow.
                ClearForcmbMaker();
                ClearForcmbMakerUnit();
                cmbctctPerson.Clear();
                cmbctctPerson.ItemSelect();
                cmbctctPerson.Text = string.Empty;
                txtTelNo.Text = string.Empty;
                txtEmail.Text = string.Empty;
            }
            catch (Exception err)
            {
                MessageBox.Show(
                                err.Message,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        private void ClearForcmbMaker()
        {
            try
            {
                // Removes the maker items and blanks the typed text, so ChangeDataForcmbMaker sees
                // a change on the next maker choice.
                cmbMaker.Clear();
                cmbMaker.ItemSelect();
                cmbMaker.Text = String.Empty;
            }
            catch (Exception err)
            {
                MessageBox.Show(
                                err.Message,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        private void ClearForcmbMakerUnit()
        {
            try
            {
                cmbMakerUnit.Clear();
                cmbMakerUnit.ItemSelect();
                cmbMakerUnit.Text = String.Empty;
            }
            catch (Exception err)
            {
                MessageBox.Show(
                                err.Message,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        private void cmbOperate_Validating(object sender, CancelEventArgs e) 
        {
        }

        /// <summary>
        /// Same pattern as the client box: both the selection and validation events route to
        /// ChangeDataForcmbMaker, guarded by cmbMakerText.
        /// </summary>
        private void cmbMaker_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ChangeDataForcmbMaker();
            }
            catch (Exception err)
            {
                MessageBox.Show(
                                err.Message,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        private void cmbMaker_Validated(object sender, EventArgs e)
        {
            try
            {
                ChangeDataForcmbMaker();
               
            }
            catch (Exception err)
            {
                MessageBox.Show(
                                err.Message,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Reloads maker units for the chosen maker, or does nothing when the maker text equals
        /// cmbMakerText.
        /// </summary>
        private void ChangeDataForcmbMaker()
        {
            try
            {
                String strMakerName = cmbMaker.Text;
                Nullable<int> id;
                //今クリックしたものと再クリックした場合
                if (strMakerName.Equals(cmbMakerText))
                {
                    return;
                }
                // The client id is taken from SelectedItem rather than from the typed text, so a
                // client typed but not selected leaves id null.
                if (cmbClient.SelectedItem == null || string.IsNullOrEmpty(cmbClient.SelectedItem.Id))
                {
                    id = null;
                }
                else
                {
                    id = int.Parse(cmbClient.SelectedItem.Id);
                }
                // Units are cleared before the client test, so changing the maker without a client
                // still empties them. In that case cmbMakerText is not updated.
                ClearForcmbMakerUnit();

                if (!id.HasValue)
                {
                    return;
                }

                // Units are looked up by client id plus the maker's display text, e.g. client 12
                // with maker text "A" fetches the rows for that pair.
                List<メーカーマスターTableDataSetType> datas = Process.Manufacturer.GetNameData((int)id, cmbMaker.Text);

                cmbMakerUnit.Create(datas.ToArray(), true);
                // Set only after the units load, so a failed load is retried on the next maker
                // event.
                cmbMakerText = strMakerName;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        private void cmbctctPerson_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Without a selected client with an Id, the phone and e-mail boxes are left as they
            // are.
            if (cmbClient.SelectedItem == null || string.IsNullOrEmpty(cmbClient.SelectedItem.Id))
            {
                return;
            }

            // CIP_ID and CUST_ID here are locals named like the fields reset in btnRegist_Click;
            // those fields are not touched by this handler. An empty text passes 0 as the id.
            int CIP_ID = 0;
            if (cmbctctPerson.Text != "")
            {
                //顧客担当者IDを取得する
                CIP_ID = int.Parse(cmbctctPerson.SelectedItem.Id);
            }

            int CUST_ID = 0;
            if (cmbClient.Text != "")
            {
                //顧客IDを取得する
                CUST_ID = int.Parse(cmbClient.SelectedItem.Id);
            }

            //顧客担当者情報テーブルから、選択された情報を取得する
            顧客担当者マスターTableDataSetType ClientPersonInCharge_Data = Process.ClientPersonInCharge.GetData(CUST_ID, CIP_ID);
            // A null result, e.g. a contact that does not belong to this client, blanks both boxes
            // instead of leaving the previous contact's values.
            if (ClientPersonInCharge_Data != null)
            {
                txtTelNo.Text = ClientPersonInCharge_Data.電話番号;
                txtEmail.Text = ClientPersonInCharge_Data.電子メールアドレス;
            }
            else
            {
                txtTelNo.Text = "";
                txtEmail.Text = "";
            }

        }

       
        #endregion

        #region 汎用処理

        /// <summary>
        /// PDFデータをImageにConvetする
        /// </summary>
        /// <param name="filename">外部から選択されたファイル名</param>
        /// <returns>convert結果を表す文字列</returns>
        private string ConvertSingleImage(string filename)
        {
            // Returns the full path of the written JPEG, or null after an error message if
            // anything fails; callers must check for null before using the path.
            String resultFileName = null;

            try
            {
                ////////////////////////////////////
                //converter の設定
                converter.FirstPageToConvert = -1;
                // Set on every call because converter is a shared field.
                converter.LastPageToConvert = -1;

                //PDFの画像のQuality
                converter.JPEGQuality = 10;

                //convert後の形式
                converter.OutputFormat = "jpeg";

                //////////////////////////////////////////
                //ファイル名を取得する
                System.IO.FileInfo info = new FileInfo(filename);
                // headerName is the file name without its last extension, e.g. "plan.v2.pdf" gives
                // extension ".pdf" and headerName "plan.v2".
                string fullName = info.Name;
                string extendName = Path.GetExtension(info.Name);
                string headerName = fullName.Substring(0, info.Name.Length - extendName.Length);
                //指先ディレクトリ
                String currentPath = System.IO.Directory.GetCurrentDirectory();
                // Output goes to the Img folder under the current working directory, the same
                // folder RegisterForm_FormClosing deletes.
                String deleteImgPath = string.Format("{0}\\{1}", currentPath, "Img");
                //画像ファイルファイル名
                resultFileName = string.Format("{0}\\{1}{2}", deleteImgPath, headerName, ".jpg").Replace('\\', Path.DirectorySeparatorChar);

                // While a file of that name exists, the current Ticks value is inserted before
                // ".jpg", e.g. Img\plan.jpg becomes Img\plan<ticks>.jpg. The loop repeats until a
                // free name is found, so existing images are never overwritten.
                while (System.IO.File.Exists(resultFileName))
                {
                    resultFileName = resultFileName.Replace(".jpg",
                                                            string.Format("{1}{0}", ".jpg",
                                                                          DateTime.Now.Ticks));
                }
                ///////////////////////////////////////////
                //Convert 実行
                if (!converter.Convert(info.FullName, resultFileName)) throw new Exception();
            }
            catch (Exception)
            {
                //Convert失敗時の処理
                String exceptionText = string.Format("変換できないPDFファイル形式です。");
                // A false from Convert is turned into an exception so it takes the same path as
                // file and conversion errors: one message and a null result.
                MessageBox.Show(exceptionText,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                resultFileName = null;
            }

            return resultFileName;
        }
    }
#endregion
}
