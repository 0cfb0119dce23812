/*
 * Collects the form's event handlers for one work-directive record: export to Excel, digit-only
 * input in the quantity grid column, picking and clearing images per part slot, choosing a data
 * folder, and loading a stored directive by its number. The ten part slots are parallel arrays
 * filled by initControlArrays: picture buttons, picture boxes, delete buttons and two hidden label
 * arrays, all sharing one index. The handlers find a slot by comparing the sender's Name with the
 * button at each index. dgvControl is created in setInitGrid, and export, search and the
 * data-folder picker all go through it, so that setup has to run before them. TargetPath is shared
 * state: the folder picker and the search both set it, and CreateDataTableForDataName then lists
 * files under it, so it must be assigned first. invisiblLabels hold the path of the image actually
 * shown and exported, while invisiblEntryLabels hold the path the user chose or the database
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ProcessDirective
{
    /// <summary>
    /// 外部メソッド、イベント処理を使用しているコードをまとめて書いとくクラス
    /// </summary>
    public partial class RegisterForm : Form
    {

        /// <summary>
        /// 出力イベントハレラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOutputExcel_Click(object sender, EventArgs e)
        {
            // Every failure from here to the end of the export, including any thrown by
            // outputExcelMain, is caught below and shown in a message box, so nothing escapes the
            // click handler.
            try
            {
                // A false result ends the handler with nothing written.
                bool check = IsProgramCheck();
                if (!check)
                {
                    return;
                }
               
                OutputExcel excel = new OutputExcel();
               

                // The flag starts true and is only cleared when the time box is blank or holds
                // DEFAULT_Time, so the output gets a time only when a real one was typed.
                excel.isTxtDelTime= true;

                // Slots 0 to 24 mirror form fields in a fixed order, and slot 25 receives the
                // number of filled grid rows computed below.
                string[] datas = new string[26];

                datas[0] = cmbClient.Text;  //顧客ID
                datas[1] = cmbMaker.Text;
                datas[2] = txtJobName.Text;
                datas[3] = dtpOrderDay.Text;

                //時間入力が空欄の場合は日付のみ
                if (mskTxtDelTime.Text == "  :")
                {
                    // With no time typed, only the picker's date text goes into slot 4 and the
                    // time flag is turned off.
                    datas[4] = dtpDeliveryDay.Text;
                    excel.isTxtDelTime = false;
                }
                else
                {
                    // ValidateText returns null when the masked text can't be converted to the
                    // mask's validating type. In that case the user is told, focus goes back to
                    // the time box, and the export stops.
                    object validateStatus = mskTxtDelTime.ValidateText();
                    if (validateStatus == null)
                    {
                        string message = string.Format("時間に正常な値を設定してください。");


                        MessageBox.Show(message, Application.ProductName,
                                                 MessageBoxButtons.OK, MessageBoxIcon.Error,
                                                 MessageBoxDefaultButton.Button1);

                        mskTxtDelTime.Focus();
                        return;
                    }
                   
                    string time = mskTxtDelTime.Text;

                    // A time equal to DEFAULT_Time counts as no time, so it is blanked and the
                    // flag cleared. Slot 4 then ends in the date, a space and nothing after it.
                    if (time.Equals(DEFAULT_Time)) 
                    {
                        time = string.Empty;
                        excel.isTxtDelTime = false;
                    }

                        // For a typed time such as "10:30", slot 4 becomes the delivery date text,
                        // a space, and "10:30".
                        datas[4] = dtpDeliveryDay.Text +" "+ time;
                    
                }


                string inputTime = datas[4];
                // In both branches the first two characters of the combined text are dropped. For
                // example, a 16-character date-and-time text leaves 14 characters.
                datas[4] = inputTime.Remove(0, 2);

                datas[5] = cmbctctPerson.Text;
                datas[6] = txtTelNo.Text;
                datas[7] = txtEmail.Text;
                datas[8] = cmbPrcInfo.Text;
                datas[9] = cmbPrcInfo2.Text;
                datas[10] = cmbPrcInfo3.Text;
                datas[11] = cmbPrcInfo4.Text;
                datas[12] = cmbPrcInfo5.Text;
                datas[13] = cmbHowToDelivery.Text;
                datas[14] = cmbGotData1.Text;
                datas[15] = cmbGotData2.Text;
                datas[16] = cmbGotData3.Text;
                datas[17] = cmbGotData4.Text;
                datas[18] = txtDataFolder.Text;
                datas[19] = txtOtherInfo.Text;
                datas[20] = txtEstimationPrize.Text;
                datas[21] = txtOutSourcePrize.Text;
                datas[22] = cmbOperate.Text;
                datas[23] = txtDrctvNo.Text;
                datas[24] = txtEstimation.Text;

                // Each element is one grid row as an array of cell data. Cells 2 to 9 are the ones
                // copied into processData below.
                List<CommonProcessLib.Control.Data.DataGridViewData[]> datagridDatas = dgvControl.getDataGridViewDatas();

                int count = 0;
                count = datagridDatas.Count;

                // Only the last row is examined. If the grid returns no rows, Count - 1 is -1 and
                // the indexer throws, which lands in the catch below.
                CommonProcessLib.Control.Data.DataGridViewData[] lastOne = datagridDatas[datagridDatas.Count - 1];
                bool isStatus = true;
                for (int i = 2; i < 10; i++)
                {
                    // A non-empty value in any of cells 2 to 9 makes the last row count as a real
                    // entry.
                    if (lastOne[i].value != "")
                    {
                        isStatus = false;
                        break;
                    }
                }

                if (isStatus == true)
                {
                    // An all-empty last row is left out. For example, four rows with a blank last
                    // row give count 3, and slot 25 gets "3".
                    count--;
                }

                // This is the filled-row count. outputExcelMain also receives datagridDatas.Count
                // separately, and that number still includes the blank row.
                datas[25] = count.ToString();

                



                // Rows 0 to count-1 are copied in grid order. Only a trailing blank row is ever
                // skipped, so a blank row in the middle is still copied.
                string[,] processData = new string[count, 8];
                for (int i = 0; i < count; i++)
                {
                    CommonProcessLib.Control.Data.DataGridViewData[] workData = datagridDatas[i];

                    processData[i, 0] = workData[2].value;
                    processData[i, 1] = workData[3].value;
                    processData[i, 2] = workData[4].value;
                    processData[i, 3] = workData[5].value;
                    processData[i, 4] = workData[6].value;
                    processData[i, 5] = workData[7].value;
                    processData[i, 6] = workData[8].value;
                    processData[i, 7] = workData[9].value;
                }


                // PARTS_NO names are read from invisiblLabels, so PARTS_NO can be at most the ten
                // slots filled in initControlArrays. A cleared slot contributes an empty string.
                string[] fileNames = new string[PARTS_NO];

                for (int i = 0; i < fileNames.Length; i++)
                {
                    fileNames[i] = invisiblLabels[i].Text;
                }

                // The directive number, job name and client text are passed again as separate
                // arguments, besides their copies in datas.
                excel.outputExcelMain(datas, processData, fileNames, datagridDatas.Count,
                                        txtDrctvNo.Text, txtJobName.Text, cmbClient.Text);

               

            }
            catch (Exception ex)
            {
                // Shows the exception text with the product name as caption. The form stays open
                // with its inputs unchanged.
                MessageBox.Show(ex.Message, Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 数字以外入力不可にするイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPartsInfo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits pass through unchanged.
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                // Character 8 is backspace, so deleting still works. Every other non-digit is
                // marked handled and never reaches the cell.
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// KeyPressイベント紐づけ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPartsInfo_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // e.Controlを型キャストして利用する
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                // DataGridView reuses one editing control across cells, so the KeyPress handler is
                // removed first and only re-added for the quantity column. Without the removal,
                // moving between cells would stack handlers or carry the digit filter into other
                // columns. Removing a handler that was never attached does nothing.
                DataGridView editView = (DataGridView)sender;

                DataGridViewTextBoxEditingControl partsTextControl = (DataGridViewTextBoxEditingControl)e.Control;
                partsTextControl.KeyPress -= new KeyPressEventHandler(dgvPartsInfo_KeyPress);

                // Only the 個数 column gets the IME turned off and the digit filter. Other text
                // columns keep free IME input so they can take Japanese text.
                if (editView.CurrentCell.ColumnIndex == (int)RowIndex.個数)
                {
                    partsTextControl.ImeMode = ImeMode.Disable;
                    partsTextControl.KeyPress += new KeyPressEventHandler(dgvPartsInfo_KeyPress);
                }
                else
                {
                    partsTextControl.ImeMode = ImeMode.NoControl;
                }

            }
            else
            {
                // e.Controlを型キャストして利用する
                DataGridViewComboBoxEditingControl combControl = (DataGridViewComboBoxEditingControl)e.Control;

               

                // Combo cells get the same free IME mode as the non-quantity text cells.
                combControl.ImeMode = ImeMode.NoControl;
            }
        }

        /// <summary>
        /// 終了ボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises the form's closing events. Anything they throw is shown here
                // instead of propagating.
                this.Close();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 画像選択ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPicture1_Click(object sender, EventArgs e)
        {

            //メインフォームのフォルダを調べる。（なければ作成）
            string currentPath = System.IO.Directory.GetCurrentDirectory();
            // Builds "<working directory>\Img" and creates it when missing. The working directory
            // can differ from the program folder, so this follows Directory.GetCurrentDirectory.
            string path = string.Format("{0}\\{1}", currentPath, "Img");

            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            // insertPicture finds the slot from the sender's Name, so this handler works for
            // whichever picture button raised it.
            insertPicture(sender);


        }

        /// <summary>
        /// 画像挿入
        /// </summary>
        /// <param name="sender">sender</param>
        private void insertPicture(object sender)
        {
            string targetFileName = null;


            //メインフォームのフォルダを調べる。（なければ作成）
            Check.PathCheck pathCheck = new Check.PathCheck(TargetPath,DEFAULT_PATH);
            pathCheck.CheckPathForImage();
            targetFileName = pathCheck.GetRegistPath;

            // The filter has a single description/pattern pair that lists upper- and lower-case
            // spellings of pdf, jpeg and jpg.
            string imgExtension = "変換対象ファイル(*.pdf;*.jpeg)|*.pdf;*.PDF;*.jpeg;*.JPEG;*.jpg;*.JPG";
            string openDialogTitle = "開くファイルを選択してください";

            wrappedOpenFileDialog(sender, targetFileName, imgExtension, openDialogTitle);
        }

        
        /// <summary>
        /// OpenFileDialog(ドラック&ドロップでのイベントの代わり
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="inidir"></param>
        /// <param name="fileKind"></param>
        /// <param name="title"></param>
        private void wrappedOpenFileDialog(object sender, string inidir, string fileKind, string title)
        {
            // Shows an open-file dialog and, on OK, loads the chosen file into the picture slot
            // matching sender. A PDF is first converted to a jpeg through ConvertSingleImage.
            OpenFileDialog openFileDialog = new OpenFileDialog();

            //最初に表示するフォルダを指定する。指定しない（空白）の時は、現在のディレクトリが表示される。
            if (inidir == null)
            {
                // A null initial folder becomes empty, which makes the dialog start in the current
                // directory.
                inidir = string.Empty;
            }
            // Ends up holding the user's chosen file path, which is written into the slot's entry
            // label.
            string registFileName = "";
            
            openFileDialog.FileName = "";
            openFileDialog.InitialDirectory = inidir;

            //[ファイルの種類]に表示される選択肢を指定する
            //指定しないとすべてのファイルが表示される
            openFileDialog.Filter = fileKind;

            //[ファイルの種類]ではじめに
            //「すべてのファイル」が選択されているようにする
            openFileDialog.FilterIndex = 2;

            //タイトルを設定する
            openFileDialog.Title = title;

            //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            openFileDialog.RestoreDirectory = true;

            //ダイアログを表示する
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                //OKボタンがクリックされた時
                //選択されたファイル名を表示する
                Stream resource = openFileDialog.OpenFile();
                // The stream from OpenFile is closed on the failed-conversion return and after the
                // slot update below.
                if (resource != null)
                {
                    //ファイルのタイプを検索。
                    string resourceType = System.IO.Path.GetExtension(openFileDialog.FileName);

                    Bitmap img = null;
                    string targetFileName = null;

                    // Any spelling of ".pdf", such as ".Pdf", takes the conversion path.
                    if (resourceType.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                    { 
                        //jpeg画像に変換する
                        targetFileName = ConvertSingleImage(openFileDialog.FileName);

                        //変換できなかった場合は何もせずにreturn。
                        if (targetFileName == null)
                        {
                            resource.Close();
                            return;
                        }

                        // For a PDF, the slot's entry label gets the original PDF path here,
                        // before the image is loaded.
                        Button btnSender = (Button)sender;
                        int slotNum = 0;                                    //foreachの回数をカウントする変数
                        foreach (Button picBtn in picButtons)           //ボタン配列に入っているボタンの名前数分のfor文
                        {
                            if (picBtn.Name.Equals(btnSender.Name))     //ボタン配列とイベント発火させたボタンの名前が同じかチェック
                            {   //同じだったら対応するラベル配列に
                                invisiblEntryLabels[slotNum].Text = openFileDialog.FileName;
                            }
                            slotNum++;
                        }
                        registFileName = openFileDialog.FileName;

                        // The picture is loaded from the converted jpeg, so the display label gets
                        // the jpeg path while the entry label keeps the PDF path.
                        img = new Bitmap(targetFileName);


                    }
                    else
                    {
                        // For jpeg files the same selected path goes into both the display label
                        // and the entry label.
                        StreamReader sr = new StreamReader(resource);       //jpeg画像はそのまま挿入する
                        img = new Bitmap(openFileDialog.FileName);
                        targetFileName = openFileDialog.FileName;
                        registFileName = openFileDialog.FileName;
                        sr.Close();
                    }


                    Button sendBtn = (Button)sender;
                    int btnNum = 0;                                 //foreachの回数をカウントする変数
                    foreach (Button picBtn in picButtons)           //ボタン配列に入っているボタンの名前数分のfor文
                    {
                        // Buttons are matched to their slot by Name, so each picture button must
                        // sit at the same index as its picture box and labels in
                        // initControlArrays.
                        if (picBtn.Name.Equals(sendBtn.Name))       //ボタン配列とイベント発火させたボタンの名前が同じかチェック
                        {   //同じだったら対応するピクチャーボックス配列に作成した画像を挿入


                            // Re-applies the box's current Width and Height as its client size
                            // before the new image is assigned.
                            picBoxs[btnNum].ClientSize = new Size(picBoxs[btnNum].Width, picBoxs[btnNum].Height);
                            if (picBoxs[btnNum].Image != null)
                            {
                                // A Bitmap loaded from a file keeps that file open until disposed,
                                // so the old image is released before being replaced.
                                picBoxs[btnNum].Image.Dispose();
                            }
                            picBoxs[btnNum].Image = img;
                            // This label's text is what btnOutputExcel_Click later sends as the
                            // slot's file name.
                            invisiblLabels[btnNum].Text = targetFileName;
                            invisiblEntryLabels[btnNum].Text = registFileName;
                        }
                        btnNum++;
                    }

                    resource.Close();
                }
            }
        }

        /// <summary>
        /// 削除ボタンが押されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPicDelete1_Click(object sender, EventArgs e)
        {
            // Finds the slot whose delete button raised the event. delButtons[i] must match slot i
            // of the other arrays.
            Button sendBtn = (Button)sender;
            int btnNum = 0;
            foreach (Button delBtn in delButtons)
            {
                if (delBtn.Name.Equals(sendBtn.Name))
                {
                    // Blanking both labels makes the export send an empty file name for this slot.
                    invisiblLabels[btnNum].Text = string.Empty;
                    invisiblEntryLabels[btnNum].Text = string.Empty;
                    if (picBoxs[btnNum].Image != null)
                    {
                        // The image is disposed and then set to null, so the box doesn't try to
                        // draw a disposed bitmap. An empty slot is left as it is.
                        picBoxs[btnNum].Image.Dispose();
                        picBoxs[btnNum].Image = null;
                    }
                }
                btnNum++;
            }
        }

        /// <summary>
        /// データ名入力のボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetDataName_Click(object sender, EventArgs e)
        {
            // Errors from the dialog or from building the data-name list, which
            // CreateDataTableForDataName rethrows, are shown in a message box here.
            try
            {
                //フォルダ選択ダイアログの作成
                FolderBrowserDialog fbDialog = new FolderBrowserDialog();
                //ダイアログのタイトルを指定する
                fbDialog.Description = "フォルダを指定してください。";
                //ダイアログのルートフォルダを指定（ここではデスクトップ以下のみを表示）
                fbDialog.RootFolder = Environment.SpecialFolder.Desktop;
                //ダイアログのデフォルトのパスを指定する場合
                Check.PathCheck pathCheck = new Check.PathCheck(DEFAULT_PATH);
                pathCheck.CheckPathForDataDirectory();
                // The folder PathCheck reports for DEFAULT_PATH after CheckPathForDataDirectory is
                // preselected in the dialog.
                fbDialog.SelectedPath = pathCheck.GetRegistPath;
                //ユーザがフォルダを選択してOKボタンを押した場合
                if (fbDialog.ShowDialog(this) == DialogResult.OK)
                {
                    //選択されたフォルダを取得する
                    System.IO.FileInfo info = new System.IO.FileInfo(fbDialog.SelectedPath);
                    // Takes the last path segment. For example, "C:\work\A123" gives "A123". For a
                    // drive root like "C:\" the text after the separator is empty.
                    int separatorIndex = fbDialog.SelectedPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);

                    string folderName = fbDialog.SelectedPath.Substring((separatorIndex + 1));

                    txtDataFolder.Text =  folderName;

                    // TargetPath keeps the full selected path, and CreateDataTableForDataName
                    // reads it on the next line. These two steps must stay in this order.
                    TargetPath = fbDialog.SelectedPath;

                    //選択したフォルダのデータ名リストを作成する
                    CommonProcessLib.Control.ControlData.DataGridViewControlData createTableControleData 
                                            = CreateDataTableForDataName();

                    // Replaces the choice list of the data-name combo column with the files found
                    // in the new folder.
                    dgvControl.SetControlDataListForCols(createTableControleData);


                }
                
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// データ名フォルダに存在するファイルのリストを
        /// DataTableで作成するメソッド
        /// </summary>
        /// <returns>作成したリストのDataTable</returns>
        private CommonProcessLib.Control.ControlData.DataGridViewControlData CreateDataTableForDataName()
        {
            try
            {
                // Builds a one-column table of file names, which becomes the choice list for the
                // データ名 grid column.
                System.Data.DataTable createTable = new System.Data.DataTable();
                createTable.Columns.Add(new System.Data.DataColumn("データ名", typeof(string)));

                Check.PathCheck regisChk = new Check.PathCheck(TargetPath);
                // Only a TYPE_PRODUCTION result leads to files being listed, from the path
                // PathCheck reports.
                Check.PathCheck.RETURN_CHECK_TYPE checkType = regisChk.CheckPathForProduction();
                string dataPath = regisChk.GetRegistPath;

                // Any other result shows an error naming PRODUCTION_PATH. It still returns a list
                // holding a single blank row, so the column gets a valid, empty choice list.
                if(checkType != Check.PathCheck.RETURN_CHECK_TYPE.TYPE_PRODUCTION)
                {
                    string errMsg = string.Format(
                            "{0} フォルダを見つける事が出来ない為、データ名リストの作成が行えませんでした。", PRODUCTION_PATH);

                    MessageBox.Show(errMsg, Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);

                    createTable.Rows.Add(new object[] { "" });
                    CommonProcessLib.Control.ControlData.DataGridViewControlData testData = new CommonProcessLib.Control.ControlData.DataGridViewControlData(createTable, (int)RowIndex.データ名, true);
                    return testData;
                }

                // GetFiles is not recursive and returns full paths in file-system order. Only the
                // file name part of each is kept.
                foreach (string path in System.IO.Directory.GetFiles(dataPath))
                {
                    string splitName = path;
                    splitName = System.IO.Path.GetFileName(splitName);
                    createTable.Rows.Add(new object[] { splitName });
                }
                // A blank row is appended after the file names, so an empty value is among the
                // choices.
                createTable.Rows.Add(new object[] { "" });
                CommonProcessLib.Control.ControlData.DataGridViewControlData selectConData = new CommonProcessLib.Control.ControlData.DataGridViewControlData(createTable, (int)RowIndex.データ名, true);
                return selectConData;
            }
            catch(Exception ex)
            {
                // Exceptions go back to the caller. btnGetDataName_Click catches and shows them,
                // while btnDirectiveNoSrch_Click has no try block around its call.
                throw ex;
            }


        }

        /// <summary>
        /// 指定No表示ボタンが押されたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDirectiveNoSrch_Click(object sender, EventArgs e)
        {

                // The form is cleared before the number is checked, so even a search with an empty
                // number wipes the current entries.
                clearForm(ClearMode.SearchButton);
                
            


            if (txtDrctvNo.Text == "")
            {
                string message = string.Format("指示書NOが入力されていません");

                MessageBox.Show(message, Application.ProductName,
                                         MessageBoxButtons.OK, MessageBoxIcon.Error,
                                         MessageBoxDefaultButton.Button1);
                return;
            }

            // registData keeps the whole result for the form, but only the first record is shown
            // when several match.
            registData = CommonProcessLib.Process.OperationMaster.GetDirectionNoDatas(txtDrctvNo.Text);

           

            if (registData.Count >= 1)
            {
                // テキストボックスのデータをセット
                CommonClassLib.Types.Db.Tables.PostgreSQL.業務マスターTableDataSetType data = registData[0];


                // The client is looked up only when 顧客ID is set. The contact person is looked up
                // only when both 顧客ID and 担当者ID are set.
                if(data.顧客ID.HasValue)
                {
                    CommonProcessLib.Types.ClientData client = CommonProcessLib.Process.Client.GetData(data.顧客ID.Value);
                    CommonClassLib.Types.Db.Tables.PostgreSQL.顧客マスターTableDataSetType searchClient = client.Get顧客();

                    CommonClassLib.Types.Db.Tables.PostgreSQL.顧客担当者マスターTableDataSetType ClientPerson = null;

                    if(data.担当者ID.HasValue)
                    {
                        ClientPerson = CommonProcessLib.Process.ClientPersonInCharge.GetData(data.顧客ID.Value,data.担当者ID.Value);
                    }

                    // cmbClientText records the company name the search put into the combo box.
                    if(searchClient != null)
                    {
                        cmbClient.Text = searchClient.会社名;
                        //検索で挿入したという判定用
                        cmbClientText = searchClient.会社名;
                    }

                    if(ClientPerson != null)
                    {
                        cmbctctPerson.Text = ClientPerson.氏名;
                        txtTelNo.Text = ClientPerson.電話番号;
                        txtEmail.Text = ClientPerson.電子メールアドレス;
                    }
                }


                // The five 工程概要 IDs are read into fixed slots, and one ProcessOutline lookup is
                // made per slot of PRC_INFO_NO.
                string[] ProcessID  = new string[PRC_INFO_NO];
                CommonClassLib.Types.Db.Tables.PostgreSQL.工程概要マスターTableDataSetType[] ProcessData 
                                     = new CommonClassLib.Types.Db.Tables.PostgreSQL.工程概要マスターTableDataSetType[PRC_INFO_NO];
               
                ProcessID[0] = data.工程概要ID1;
                ProcessID[1] = data.工程概要ID2;
                ProcessID[2] = data.工程概要ID3;
                ProcessID[3] = data.工程概要ID4;
                ProcessID[4] = data.工程概要ID5;

                for(int i = 0;i < ProcessID.Length; i++)
                {
                    ProcessData[i] = CommonProcessLib.Process.ProcessOutline.GetData(ProcessID[i]);
                }

                // Fetches the part detail rows of this 業務ID. They fill the grid and, in order, the
                // ten part/picture slots below.
                List< CommonClassLib.Types.Db.Tables.PostgreSQL.業務詳細マスターTableDataSetType> dataDetail = CommonProcessLib.Process.WorkDetailMasterInfo.GetDatasBy(data.業務ID);

                List<CommonClassLib.Types.Db.Tables.PostgreSQL.社員マスターTableDataSetType> searchStaff = new List<CommonClassLib.Types.Db.Tables.PostgreSQL.社員マスターTableDataSetType>();
                CommonProcessLib.Types.StaffData getStaff = null;
                CommonClassLib.Types.Db.Tables.PostgreSQL.社員マスターTableDataSetType operateCharged = null;
                // The staff record is looked up only when 社員ID is set. Otherwise cmbOperate keeps
                // its cleared text.
                if(data.社員ID.HasValue)
                {
                    getStaff = CommonProcessLib.Process.StaffInfo.GetData(data.社員ID.Value);
                    operateCharged = getStaff.Get社員();
                }

                //各データを  検索で表示したデータをテキストボックスに挿入


                    txtDrctvNo.Text = data.指示書NO;

                    txtEstimationPrize.Text = data.見積金額.ToString();
                    txtEstimation.Text = data.見積書NO;

                    chkBoxUnwanted.Checked = data.売上伝票不要.Value;

                    txtOutSourcePrize.Text = data.外注費.ToString();

                    if (operateCharged != null)
                    {
                        cmbOperate.Text = operateCharged.氏名;
                    }

                    dtpOrderDay.Value = data.受注日.Value;
                    dtpDeliveryDay.Value = data.最終納入日.Value;
                    string deltime = data.納入終了日.ToString();                          //時刻分離⇒表示
                    // The time part is taken from the delivery-day picker after its value is set
                    // from 最終納入日. TimeSpan.ToString gives "hh:mm:ss", so 10:30 appears as
                    // "10:30:00".
                    TimeSpan strdeltime = dtpDeliveryDay.Value.Value.TimeOfDay;
                    string time = strdeltime.ToString();
                    // A time equal to DEFAULT_Time_DB is treated as no time and leaves the masked
                    // box empty.
                    if (!time.Equals(DEFAULT_Time_DB))
                    {
                        mskTxtDelTime.Text = strdeltime.ToString();
                    }
                    else
                    {
                        mskTxtDelTime.Text = string.Empty;
                    }

                    cmbMaker.Text = data.メーカー;
                    //取得処理で変化があったら売上取得データを挿入する
                    cmbMakerText = data.メーカー;

                    cmbMakerUnit.Text = data.メーカー部署;

                    cmbHowToDelivery.Text = data.納入方法;
                    txtJobName.Text = data.JOBname;
                    cmbPrcInfo.Text = ProcessData[0].工程概要名;
                    cmbPrcInfo2.Text = ProcessData[1].工程概要名;
                    cmbPrcInfo3.Text = ProcessData[2].工程概要名;
                    cmbPrcInfo4.Text = ProcessData[3].工程概要名;
                    cmbPrcInfo5.Text = ProcessData[4].工程概要名;


                    //入手資料の取得処理
                    string[] parser = new string[DATA_NO];
                    // The four returned names are in the same order as 入手資料ID1 to ID4.
                    parser = getDocumentData(data);

                    cmbGotData1.Text = parser[0];
                    cmbGotData2.Text = parser[1];
                    cmbGotData3.Text = parser[2];
                    cmbGotData4.Text = parser[3];
                    txtDataFolder.Text = data.データフォルダ;

                    // The data base folder comes from PathCheck, and the record's データフォルダ is
                    // appended to it. For example, a base of "D:\data" and folder "A1" give
                    // "D:\data\A1".
                    Check.PathCheck pathCheck = new Check.PathCheck(DEFAULT_PATH);
                    pathCheck.CheckPathForDataDirectory();
                    TargetPath = pathCheck.GetRegistPath;
                    TargetPath = string.Format("{0}\\{1}", TargetPath, data.データフォルダ);

                    //データフォルダのデータ名リストを作成する
                    CommonProcessLib.Control.ControlData.DataGridViewControlData createTableControleData
                                            = CreateDataTableForDataName();

                    
                    // The data-name choices for this folder are installed before setDataGrid
                    // inserts the stored rows.
                    dgvControl.SetControlDataListForCols(createTableControleData);

                    setDataGrid(dataDetail);
                    dgvControl.Selecteds(false);

                    //部品名、表示ボタン、ピクチャーボックスをまとめたList
                    List<Manage.ControlForManageClass> controlList = new List<Manage.ControlForManageClass>();
                    // Entry i of controlList is slot i. The loop below indexes this list for each
                    // detail row, so it relies on there being at most ten detail rows.
                    controlList.Add(new Manage.ControlForManageClass(txtParts1, invisiblEntrylbl1, lblinvisible1, pictureBox1));
                    controlList.Add(new Manage.ControlForManageClass(txtParts2, invisiblEntrylbl2, lblinvisible2, pictureBox2));
                    controlList.Add(new Manage.ControlForManageClass(txtParts3, invisiblEntrylbl3, lblinvisible3, pictureBox3));
                    controlList.Add(new Manage.ControlForManageClass(txtParts4, invisiblEntrylbl4, lblinvisible4, pictureBox4));
                    controlList.Add(new Manage.ControlForManageClass(txtParts5, invisiblEntrylbl5, lblinvisible5, pictureBox5));
                    controlList.Add(new Manage.ControlForManageClass(txtParts6, invisiblEntrylbl6, lblinvisible6, pictureBox6));
                    controlList.Add(new Manage.ControlForManageClass(txtParts7, invisiblEntrylbl7, lblinvisible7, pictureBox7));
                    controlList.Add(new Manage.ControlForManageClass(txtParts8, invisiblEntrylbl8, lblinvisible8, pictureBox8));
                    controlList.Add(new Manage.ControlForManageClass(txtParts9, invisiblEntrylbl9, lblinvisible9, pictureBox9));
                    controlList.Add(new Manage.ControlForManageClass(txtParts10, invisiblEntrylbl10, lblinvisible10, pictureBox10));

                    // Collects every missing image path, so a single message can report them all
                    // after the loop.
                    string notFindFleMessage = string.Empty;

                    //取得した部品情報データの個数分処理を繰り返す
                    for (int i = 0; i < dataDetail.Count; i++)
                    {
                    
                        //検索した部品名データをtxtに挿入
                        controlList[i].parts.Text = dataDetail[i].部品名称;
                        // A null image path leaves that slot's labels and picture box as the clear
                        // step left them.
                        if (dataDetail[i].画像ファイルパス != null)
                        {
                            //画像の保存場所をtxtに挿入
                            controlList[i].invisiblEntry.Text = dataDetail[i].画像ファイルパス;

                            // A missing file is listed and its box turned pink. The entry label
                            // still holds the stored path, but no image is loaded.
                            if (!System.IO.File.Exists(dataDetail[i].画像ファイルパス))
                            {
                                // Each missing path is added as its own bulleted line.
                                notFindFleMessage += string.Format("・{0}\n\r", dataDetail[i].画像ファイルパス);
                                controlList[i].pictureBox.BackColor = System.Drawing.Color.Pink;
                            }
                            else
                            {
                                //作成したjpeg画像をfilenamesに入れる
                                controlList[i].invisible.Text = getImagePath(dataDetail[i].画像ファイルパス);

                                //Windowに挿入
                                controlList[i].pictureBox.Image = new Bitmap(controlList[i].invisible.Text);
                            }
                        }


                    }

                    // The message appears only when at least one image file was missing.
                    if (!string.IsNullOrEmpty(notFindFleMessage))
                    {
                        string errMessage = string.Format("以下のファイルが見つかりませんでした。\n\r\r\n{0}"
                                                            ,notFindFleMessage);
                                                                    
                        MessageBox.Show(errMessage, Application.ProductName,
                                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1);

                    }

                
                //6.備考を表示
                txtOtherInfo.Text = data.備考;
                // BranchNo shows the value getBrunchCount returns for the loaded directive number.
                BranchNo.Text = getBrunchCount(txtDrctvNo.Text);
                // Entry mode is set with false only after a record has been loaded. The no-data
                // branch leaves it unchanged.
                Register.EntryMode.setMode(false);

            }
            else
            {
                //該当するデータが存在しない場合の文言
                string message = string.Format("該当する作業指示データが存在しません");

                // Reached when the search returns no rows. The form stays in its cleared state.
                MessageBox.Show(message, Application.ProductName,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error,
                                     MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 起動時の初期処理
        /// 各配列にフォーム内のコントロールを紐づける
        /// </summary>
        private void initControlArrays()
        {
            // Index i in every array below is the same part slot: text, picture box, picture
            // button, delete button, display label and entry label. The name-matching handlers
            // depend on this alignment. Each array must already hold at least ten elements.
            partsTexts[0] = txtParts1;
            partsTexts[1] = txtParts2;
            partsTexts[2] = txtParts3;
            partsTexts[3] = txtParts4;
            partsTexts[4] = txtParts5;
            partsTexts[5] = txtParts6;
            partsTexts[6] = txtParts7;
            partsTexts[7] = txtParts8;
            partsTexts[8] = txtParts9;
            partsTexts[9] = txtParts10;

            picBoxs[0] = pictureBox1;
            picBoxs[1] = pictureBox2;
            picBoxs[2] = pictureBox3;
            picBoxs[3] = pictureBox4;
            picBoxs[4] = pictureBox5;
            picBoxs[5] = pictureBox6;
            picBoxs[6] = pictureBox7;
            picBoxs[7] = pictureBox8;
            picBoxs[8] = pictureBox9;
            picBoxs[9] = pictureBox10;

            picButtons[0] = btnPicture1;
            picButtons[1] = btnPicture2;
            picButtons[2] = btnPicture3;
            picButtons[3] = btnPicture4;
            picButtons[4] = btnPicture5;
            picButtons[5] = btnPicture6;
            picButtons[6] = btnPicture7;
            picButtons[7] = btnPicture8;
            picButtons[8] = btnPicture9;
            picButtons[9] = btnPicture10;

            delButtons[0] = btnPicDelete1;
            delButtons[1] = btnPicDelete2;
            delButtons[2] = btnPicDelete3;
            delButtons[3] = btnPicDelete4;
            delButtons[4] = btnPicDelete5;
            delButtons[5] = btnPicDelete6;
            delButtons[6] = btnPicDelete7;
            delButtons[7] = btnPicDelete8;
            delButtons[8] = btnPicDelete9;
            delButtons[9] = btnPicDelete10;

            invisiblLabels[0] = lblinvisible1;
            invisiblLabels[1] = lblinvisible2;
            invisiblLabels[2] = lblinvisible3;
            invisiblLabels[3] = lblinvisible4;
            invisiblLabels[4] = lblinvisible5;
            invisiblLabels[5] = lblinvisible6;
            invisiblLabels[6] = lblinvisible7;
            invisiblLabels[7] = lblinvisible8;
            invisiblLabels[8] = lblinvisible9;
            invisiblLabels[9] = lblinvisible10;

            invisiblEntryLabels[0] = invisiblEntrylbl1;
            invisiblEntryLabels[1] = invisiblEntrylbl2;
            invisiblEntryLabels[2] = invisiblEntrylbl3;
            invisiblEntryLabels[3] = invisiblEntrylbl4;
            invisiblEntryLabels[4] = invisiblEntrylbl5;
            invisiblEntryLabels[5] = invisiblEntrylbl6;
            invisiblEntryLabels[6] = invisiblEntrylbl7;
            invisiblEntryLabels[7] = invisiblEntrylbl8;
            invisiblEntryLabels[8] = invisiblEntrylbl9;
            invisiblEntryLabels[9] = invisiblEntrylbl10;

        }

        /// <summary>
        /// 入手資料IDから入手資料名を取得する
        /// </summary>
        /// <param name="data"></param>
        private string[] getDocumentData(CommonClassLib.Types.Db.Tables.PostgreSQL.業務マスターTableDataSetType data)
        {

            // Four document IDs are copied from the record. Each one is looked up, and its 入手資料名
            // is stored at the same index.
            string[] returnData = new string[DATA_NO];
            string[] documentDatas = new string[DATA_NO];
            documentDatas[0] = data.入手資料ID1;
            documentDatas[1] = data.入手資料ID2;
            documentDatas[2] = data.入手資料ID3;
            documentDatas[3] = data.入手資料ID4;

            //DB処理
            for (int i = 0; i < documentDatas.Length; i++)
            {
                CommonClassLib.Types.Db.Tables.PostgreSQL.入手資料マスターTableDataSetType setData = new CommonClassLib.Types.Db.Tables.PostgreSQL.入手資料マスターTableDataSetType();

                // The lookup result replaces the freshly created object from the line before. Its
                // 入手資料名 is what the caller shows.
                setData = CommonProcessLib.Process.ObtainingMaterial.GetData(documentDatas[i]);

                returnData[i] = setData.入手資料名;

            }



            // The caller puts elements 0 to 3 into cmbGotData1 to cmbGotData4.
            return returnData;
        }

        /// <summary>
        /// DataGridにテーブルが格納された分クエリで情報を検索してVIEWに表示する
        /// </summary>
        private void setDataGrid(List<CommonClassLib.Types.Db.Tables.PostgreSQL.業務詳細マスターTableDataSetType> datas)
        {
           

              //row[n]分の数
              int i = 1;

            // Fills one grid row per detail record. The NO column is numbered from 1 in list
            // order.
            foreach(CommonClassLib.Types.Db.Tables.PostgreSQL.業務詳細マスターTableDataSetType data in datas)
            {
                // Ten cells indexed by RowIndex. A cell that isn't set below stays null.
                object[] cells = new object[10];
                // Each row makes five master lookups. The grid cells receive the IDs read back
                // from those lookups, not the detail record's own fields.
                CommonClassLib.Types.Db.Tables.PostgreSQL.材質硬度マスターTableDataSetType materialHardness = CommonProcessLib.Process.MaterialHardness.GetData(data.材質硬度ID);
                CommonClassLib.Types.Db.Tables.PostgreSQL.色マスターTableDataSetType color = CommonProcessLib.Process.Color.GetData(data.色ID, COLOR_CODE);
                CommonClassLib.Types.Db.Tables.PostgreSQL.表面処理マスターTableDataSetType surface = CommonProcessLib.Process.SurfaceTreatment.GetData(data.表面処理ID);
                CommonClassLib.Types.Db.Tables.PostgreSQL.塗装仕様マスターTableDataSetType coatingSpecification = CommonProcessLib.Process.CoatingSpecification.GetData(data.塗装仕様ID);
                CommonClassLib.Types.Db.Tables.PostgreSQL.手配先マスターTableDataSetType arrangement = CommonProcessLib.Process.ArrangementsAhead.GetData(data.手配先ID);

                cells[(int)RowIndex.業務詳細ID] = data.業務詳細ID;
                cells[(int)RowIndex.NO] = i.ToString();
                cells[(int)RowIndex.部品名称] = data.部品名称;
                cells[(int)RowIndex.データ名] = data.データ名;

                // Without a quantity the 個数 cell stays null and shows empty.
                if(data.個数.HasValue)
                {
                    cells[(int)RowIndex.個数] = data.個数.Value.ToString();
                }

                cells[(int)RowIndex.材質硬度] = materialHardness.材質硬度ID; 
                // Color is the only lookup read through ?., so a null color result leaves the cell
                // empty.
                cells[(int)RowIndex.色] = color?.色ID; 
                cells[(int)RowIndex.表面処理] = surface.表面処理ID;
                cells[(int)RowIndex.塗装仕様] = coatingSpecification.塗装仕様ID;
                cells[(int)RowIndex.手配先] = arrangement.手配先ID;

                //名称が書いてあるやつが参照しているID(マスタコード)を抽出する。(ex:材質→材料ID→005(ここの値が取得したいやつ))
                dgvControl.Insert(dgvPartsInfo.RowCount - 1, cells);
                // Each row is inserted at RowCount - 1, just above the grid's trailing new-entry
                // row, so rows keep database order. i then numbers the next row.
                i++;
            }

           

         }

        /// <summary>
        /// 起動時のDataGridのデータを挿入する
        /// </summary>
        public void setInitGrid(int rowCount)
        {
            List<CommonProcessLib.Control.ControlData.DataGridViewControlData> controlData = new List<CommonProcessLib.Control.ControlData.DataGridViewControlData>();

            // Ties each combo column to its choice list: 3 data name, 5 material, 6 color, 7
            // finishing, 8 paint, 9 手配先.
            controlData.Add(new CommonProcessLib.Control.ControlData.DataGridViewControlData(ProcessDirective.Data.GetDataCells.GetCellDataName(), (int)RowIndex.データ名, true));
            controlData.Add(new CommonProcessLib.Control.ControlData.DataGridViewControlData(ProcessDirective.Data.GetDataCells.GetCellMaterialData(), (int)RowIndex.材質硬度, true));
            controlData.Add(new CommonProcessLib.Control.ControlData.DataGridViewControlData(ProcessDirective.Data.GetDataCells.GetCellColorData(), (int)RowIndex.色, true));
            controlData.Add(new CommonProcessLib.Control.ControlData.DataGridViewControlData(ProcessDirective.Data.GetDataCells.GetCellFinishingData(), (int)RowIndex.表面処理, true));
            controlData.Add(new CommonProcessLib.Control.ControlData.DataGridViewControlData(ProcessDirective.Data.GetDataCells.GetCellPaintData(), (int)RowIndex.塗装仕様, true));
            controlData.Add(new CommonProcessLib.Control.ControlData.DataGridViewControlData(ProcessDirective.Data.GetDataCells.GetCellArrangementsAheadData(), (int)RowIndex.手配先, true));

            // dgvControl is created only here, wrapping dgvPartsInfo with the six combo-column
            // lists above. Every other handler that uses dgvControl needs this to have run first.
            dgvControl = new ProcessDirectiveDataGridViewControl(this.dgvPartsInfo,false,controlData);            


            // rowCount is handed to the control to build its initial data table.
            dgvControl.SetDataTable(rowCount);

        }

        /// <summary>
        /// 行数制限のチェック
        /// </summary>
        /// <param name="sender">発行元</param>
        /// <param name="e">データグリッドの行情報</param>
        private void dgvPartsInfo_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Checked on every cell validation: a RowCount of 11 or more turns off the new-entry
            // row, and anything below turns it back on.
            if (dgvPartsInfo.RowCount >= 11)
            {
                dgvPartsInfo.AllowUserToAddRows = false;
            }
            else
            {
                dgvPartsInfo.AllowUserToAddRows = true;
            }
        }


    }

}
