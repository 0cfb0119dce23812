/*
 * Handles a parts grid and a save path to PostgreSQL for the registration form. Deleting a grid
 * row shifts the parts text boxes, hidden path labels and picture boxes so they stay aligned with
 * the rows. The grid also switches IME mode for the quantity column and draws row numbers in the
 * row header. entryAllData runs inside one transaction: it finds or creates the customer, contact,
 * maker, delivery method, obtained-material and process-outline master rows, then writes the 業務
 * rows and marks the estimate. The customer, contact and new-item ids it works out are kept in the
 * shared fields CUST_ID, CIP_ID and the NEW_* lists. getQuoteDataForQuoteNum loads an estimate
 * over its own connection and fills the form from it.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ProcessDirective.SubWindow;

namespace ProcessDirective
{
    public partial class RegisterForm : Form
    {
        /// <summary>
        /// パーツ行削除時の同期処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">具体的なイベントの情報を含んでいるEventArgs</param>
        private void dgvPartsInfo_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // The arrays partsTexts, invisiblLabels, invisiblEntryLabels and picBoxs are parallel
            // and indexed by grid row, so the deleted row's slot is emptied in each of them first.
            partsTexts[e.Row.Index].Text = string.Empty;
            invisiblLabels[e.Row.Index].Text = string.Empty;
            invisiblEntryLabels[e.Row.Index].Text = string.Empty;
            // The image is disposed before its reference is dropped. This frees the GDI+ resources
            // and releases the lock that a Bitmap loaded from a file keeps on that file.
            if (this.picBoxs[e.Row.Index].Image != null)
            {
                this.picBoxs[e.Row.Index].Image.Dispose();
                this.picBoxs[e.Row.Index].Image = null;
            }
            // UserDeletingRow fires before the row is removed, so RowCount still includes it. Each
            // later slot moves up by one. Example: deleting row 1 of 4 copies slot 2 into 1 and
            // slot 3 into 2, and leaves slot 3 empty.
            for (int i = e.Row.Index + 1; i < this.dgvPartsInfo.RowCount; i++)
            {
                // Shifting stops once i reaches PARTS_NO, so this loop never reads a slot at index
                // PARTS_NO or above, even if the grid has more rows.
                if (i == PARTS_NO)
                {
                    return;
                }
                // 削除後ずらす為のテキスト設定
                partsTexts[i - 1].Text = partsTexts[i].Text;
                // The source slot is cleared after each copy, so the last shifted slot ends up
                // empty.
                partsTexts[i].Text = string.Empty;
                invisiblLabels[i - 1].Text = invisiblLabels[i].Text;
                invisiblLabels[i].Text = string.Empty;
                invisiblEntryLabels[i - 1].Text = invisiblEntryLabels[i].Text;
                invisiblEntryLabels[i].Text = string.Empty;
                // 図面の画像のセットを行う
                if (invisiblLabels[i - 1].Text != "")
                {
                    // The hidden label holds an image file path, and the picture is reloaded from
                    // that path rather than moving the Image object between boxes. The old image
                    // in slot i is disposed just below.
                    Bitmap bmp = new Bitmap(invisiblLabels[i - 1].Text);
                    picBoxs[i - 1].Image = bmp;
                }
                if (this.picBoxs[i].Image != null)
                {
                    this.picBoxs[i].Image.Dispose();
                    this.picBoxs[i].Image = null;
                }
            }
        }

        /// <summary>
        /// SQL文字列リテラル用にシングルクォートをエスケープする
        /// </summary>
        /// <param name="value">エスケープする値</param>
        /// <returns>エスケープ後の値</returns>
        private static string escapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal; null is
            // returned as null. Example: O'Hara becomes O''Hara.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 全てのデータを登録する
        /// </summary>
        private void entryAllData()
        {
            // The finally block disconnects on every way out of this method, including after a
            // rollback.
            CommonClassLib.Globals.Accessor.Db.PostgreSQL.Connect();
            try
            {
                // The four lists are rebuilt on each save. This keeps names and ids from an
                // earlier call out of the duplicate checks in checkNewData and checkNewWrkInfo.
                NEW_DATA_ID = new List<string>();
                NEW_DATA_NAME = new List<string>();
                NEW_WRK_INFO_ID = new List<string>();
                NEW_WRK_INFO_NAME = new List<string>();
                // Every step from here to Commit runs after Begin. On any exception the catch
                // block rolls back and rethrows to the caller.
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Begin();
                CommonProcessLib.DirectDbAccess.process.DbAccesser dataBaseObj =
                    new CommonProcessLib.DirectDbAccess.process.DbAccesser();
                // The customer is matched on the exact company name typed in cmbClient. Zero rows
                // selects the new-customer branch.
                string findCustom = "SELECT 顧客id FROM 顧客マスター WHERE 会社名= '" + escapeSqlLiteral(cmbClient.Text) + "'";
                List<List<object>> customerIds = dataBaseObj.SelectData(findCustom);
                // 新規
                if (customerIds.Count == 0)
                {
                    //最大値取る
                    string maxcustom = "SELECT MAX(顧客id) FROM 顧客マスター";
                    List<List<object>> max = dataBaseObj.SelectData(maxcustom);
                    List<object> maxlist = max[0];
                    // The new id is the table maximum plus one. On an empty table MAX gives no
                    // int, so `as int?` falls back to 0 and the first id is 1. Example: a maximum
                    // of 57 gives 58.
                    CUST_ID = (maxlist[0] as int? ?? 0) + 1;

                    CommonClassLib.Types.Db.Tables.PostgreSQL.顧客マスターTableDataSetType client = 
                        new CommonClassLib.Types.Db.Tables.PostgreSQL.顧客マスターTableDataSetType();
                    client.顧客ID = CUST_ID;
                    client.会社名 = cmbClient.Text;
                    CommonProcessLib.Process.Client.InsertData(client);
                    // 取引区分 is set to '1' by a separate update after the insert.
                    string sq = string.Format("Update 顧客マスター set 取引区分='1' where 顧客id='{0}'", CUST_ID);
                    dataBaseObj.UpdateData2(sq);

                    // A contact is created only when a name is typed. For a new customer it gets
                    // 担当者ID 1, and CIP_ID records that id.
                    if (!cmbctctPerson.Text.Equals(""))
                    {
                        CommonClassLib.Types.Db.Tables.PostgreSQL.顧客担当者マスターTableDataSetType cPerson =
                            new CommonClassLib.Types.Db.Tables.PostgreSQL.顧客担当者マスターTableDataSetType();
                        cPerson.顧客ID = CUST_ID;
                        cPerson.担当者ID = 1;
                        CIP_ID = 1;
                        cPerson.氏名 = cmbctctPerson.Text;
                        // Empty phone and email boxes leave those fields unset on the new contact.
                        if (!txtTelNo.Text.Equals(""))
                        {
                            cPerson.電話番号 = txtTelNo.Text;
                        }

                        if (!txtEmail.Text.Equals(""))
                        {
                            cPerson.電子メールアドレス = txtEmail.Text;
                        }

                        CommonProcessLib.Process.ClientPersonInCharge.InsertData(cPerson);
                    }

                    if (!cmbMaker.Text.Equals(""))
                    {
                        CommonClassLib.Types.Db.Tables.PostgreSQL.メーカーマスターTableDataSetType maker =
                            new CommonClassLib.Types.Db.Tables.PostgreSQL.メーカーマスターTableDataSetType();
                        // The first maker of a new customer gets the string id "1".
                        maker.メーカーID = "1";
                        maker.顧客ID = CUST_ID;
                        maker.メーカー名 = cmbMaker.Text;
                        if (!cmbMakerUnit.Text.Equals(""))
                        {
                            maker.メーカー部署 = cmbMakerUnit.Text;
                        }
                        maker.最終更新者 = CommonProcessLib.Types.LoginUserData.getID();
                        maker.最終更新日時 = DateTime.Now;
                        CommonProcessLib.Process.Manufacturer.InsertData(maker);
                    }
                    CommonClassLib.Types.Db.Tables.PostgreSQL.顧客ランクマスターTableDataSetType rank = 
                        new CommonClassLib.Types.Db.Tables.PostgreSQL.顧客ランクマスターTableDataSetType();
                    rank.顧客ID = CUST_ID;
                    // The rank id is one more than the largest ランクid in the whole table, not per
                    // customer. The Count check guards an empty result, and a NULL maximum becomes
                    // 0, so the id becomes 1.
                    string rankMaxStr = "SELECT MAX(ランクid) FROM 顧客ランクマスター";
                    List<List<object>> rankMax = dataBaseObj.SelectData(rankMaxStr);
                    int rankID = 0;
                    if (rankMax.Count != 0)
                    {
                        List<object> rankMaxList = rankMax[0];
                        rankID = rankMaxList[0] as int? ?? 0;
                    }
                    rankID++;
                    rank.ランクID = rankID;
                    // New customers start at rank "F". If cmbOperate has no selected item or its
                    // Id is not numeric, an exception is thrown and the whole save rolls back.
                    rank.ランク = "F";
                    rank.チャージID = chargeId;
                    rank.営業担当者ID = int.Parse(cmbOperate.SelectedItem.Id);
                    CommonProcessLib.Process.ClientRank.InsertData(rank);
                }
                else
                {
                    // 想定外でrowが複数あった場合は最初の行を使用
                    string sq = string.Format("Update 顧客マスター set 取引区分='1' where 顧客id='{0}'",
                            customerIds[0][0]);
                    // If more than one customer has the same name, only the first row's id is
                    // used, both here and for CUST_ID.
                    dataBaseObj.UpdateData2(sq);

                    List<object> custom = customerIds[0];
                    CUST_ID = (int)custom[0];
                    // 担当者
                    if (!cmbctctPerson.Text.Equals(""))
                    {

                        // An existing contact is looked up by customer id together with name, so
                        // the same name under another customer does not match.
                        string getPerson = "SELECT 担当者id FROM 顧客担当者マスター WHERE 顧客id = "+CUST_ID+" AND 氏名 = '"+escapeSqlLiteral(cmbctctPerson.Text)+"'";
                        List<List<object>> listGetPerson = dataBaseObj.SelectData(getPerson);
                        // When the contact is missing, the new 担当者id is this customer's maximum
                        // plus one, or 1 if the customer has none. Example: ids 1, 2 and 4 give 5.
                        if (listGetPerson.Count == 0)
                        {
                            string cidCheckStr = "SELECT 担当者id FROM 顧客担当者マスター WHERE 顧客id = " + CUST_ID;
                            List<List<object>> cidCheck = dataBaseObj.SelectData(cidCheckStr);
                            // The existence check runs before MAX is read, so the cast on the
                            // maximum is only reached when the customer has at least one contact.
                            if (cidCheck.Count != 0)
                            {
                                string cidMaxStr = "SELECT MAX(担当者id) FROM 顧客担当者マスター WHERE 顧客id = " + CUST_ID;
                                List<List<object>> cidMax = dataBaseObj.SelectData(cidMaxStr);
                                List<object> cidMaxList = cidMax[0];
                                CIP_ID = (int)cidMaxList[0] + 1;
                            }
                            else
                            {
                                CIP_ID = 1;
                            }
                            CommonClassLib.Types.Db.Tables.PostgreSQL.顧客担当者マスターTableDataSetType cPerson = 
                                new CommonClassLib.Types.Db.Tables.PostgreSQL.顧客担当者マスターTableDataSetType();
                            cPerson.顧客ID = CUST_ID;
                            cPerson.担当者ID = CIP_ID;
                            cPerson.氏名 = cmbctctPerson.Text;
                            if (!txtTelNo.Text.Equals(""))
                            {
                                cPerson.電話番号 = txtTelNo.Text;
                            }
                            if (!txtEmail.Text.Equals(""))
                            {
                                cPerson.電子メールアドレス = txtEmail.Text;
                            }
                            CommonProcessLib.Process.ClientPersonInCharge.InsertData(cPerson);
                        }else
                        {
                            // An existing contact is read back, and its phone and email are
                            // replaced with the typed values, or with null when the boxes are
                            // empty. It is then deleted and re-inserted under the same key, which
                            // leaves the name and id unchanged.
                            List<object> cidEmpty = listGetPerson[0];
                            CIP_ID = (int)cidEmpty[0];
                            CommonClassLib.Types.Db.Tables.PostgreSQL.顧客担当者マスターTableDataSetType cPerson = 
                                new CommonClassLib.Types.Db.Tables.PostgreSQL.顧客担当者マスターTableDataSetType();
                            cPerson = CommonProcessLib.Process.ClientPersonInCharge._GetData(CUST_ID, (int)cidEmpty[0]);
                            if (!txtTelNo.Text.Equals(""))
                            {
                                cPerson.電話番号 = txtTelNo.Text;
                            }
                            else
                            {
                                cPerson.電話番号 = null;
                            }
                            if (!txtEmail.Text.Equals(""))
                            {
                                cPerson.電子メールアドレス = txtEmail.Text;
                            }
                            else
                            {
                                cPerson.電子メールアドレス = null;
                            }
                            // The delete must come before the insert, because the re-inserted row
                            // reuses the same (顧客ID, 担当者ID) pair.
                            CommonProcessLib.Process.ClientPersonInCharge.DeleteData(CUST_ID, (int)cidEmpty[0]);
                            CommonProcessLib.Process.ClientPersonInCharge.InsertData(cPerson);
                        }
                        // This runs only when a contact name was given. Unless txtDrctvNo reads
                        // exactly "sample", 取引区分 is set to 1 again through the typed field update.
                        if (!this.txtDrctvNo.Text.Equals("sample"))
                        {
                            var field = new CommonClassLib.Types.Db.FieldType(
                                CommonClassLib.Types.Db.Tables.PostgreSQL.顧客マスターTableFieldsType.取引区分.Name,
                                        CommonClassLib.Types.Db.FieldType.fieldTypes.INT,
                                        false,
                                        false, string.Empty);
                            var fieldValue = new CommonClassLib.Types.Db.FieldValueType(field, "1");
                            CommonProcessLib.Process.Client.UpdateData(CUST_ID, fieldValue);
                        }
                    }
                    // メーカー情報
                    if (!cmbMaker.Text.Equals(""))
                    {
                        // The department filter uses equality when a department is typed and IS
                        // NULL when the box is empty. So a maker with no department only matches
                        // rows whose 部署 is NULL.
                        string makerUnit = string.Empty;
                        if (!string.IsNullOrEmpty(cmbMakerUnit.Text))
                        {
                            makerUnit = string.Format(" AND メーカー部署 = '{0}'", escapeSqlLiteral(cmbMakerUnit.Text));
                        }
                        else
                        {
                            makerUnit = string.Format(" AND メーカー部署 IS NULL");
                        }
                        string makerCheckStr = string.Format("SELECT メーカーid FROM メーカーマスター WHERE 顧客id = {0} AND メーカー名 = '{1}' {2}", CUST_ID, escapeSqlLiteral(cmbMaker.Text), makerUnit);
                        List<List<object>> makerCheck = dataBaseObj.SelectData(makerCheckStr);
                        // The new maker id is the largest numeric メーカーID in the list from
                        // Manufacturer._GetDatas, plus one, stored as a string. Parsing compares
                        // the ids as numbers: "3", "10" and "7" give 11, where a string comparison
                        // would rank "7" highest.
                        if (makerCheck.Count == 0)
                        {
                            //最大値取る
                            List<CommonClassLib.Types.Db.Tables.PostgreSQL.メーカーマスターTableDataSetType> makerMaxStr = CommonProcessLib.Process.Manufacturer._GetDatas();
                            int max = 0;
                            if (makerMaxStr.Count != 0)
                            {
                                max = int.Parse(makerMaxStr[0].メーカーID);
                                for (int i = 0; i < makerMaxStr.Count; i++)
                                {
                                    if (max < int.Parse(makerMaxStr[i].メーカーID))
                                    {
                                        max = int.Parse(makerMaxStr[i].メーカーID);
                                    }
                                }
                            }
                            max += 1;
                            CommonClassLib.Types.Db.Tables.PostgreSQL.メーカーマスターTableDataSetType maker = 
                                new CommonClassLib.Types.Db.Tables.PostgreSQL.メーカーマスターTableDataSetType();
                            maker.顧客ID = CUST_ID;
                            maker.メーカーID = max.ToString();
                            maker.メーカー名 = cmbMaker.Text;
                            if (!cmbMakerUnit.Text.Equals(""))
                            {
                                maker.メーカー部署 = cmbMakerUnit.Text;
                            }
                            maker.最終更新者 = CommonProcessLib.Types.LoginUserData.getID();
                            maker.最終更新日時 = DateTime.Now;
                            CommonProcessLib.Process.Manufacturer.InsertData(maker);
                        }else
                        {
                            // A matching maker is read back, and its department, updater and
                            // timestamp are refreshed. It is then deleted and re-inserted under
                            // the same customer and maker id.
                            List<object> mkEmpty = makerCheck[0];
                            CommonClassLib.Types.Db.Tables.PostgreSQL.メーカーマスターTableDataSetType maker = 
                                new CommonClassLib.Types.Db.Tables.PostgreSQL.メーカーマスターTableDataSetType();
                            maker = CommonProcessLib.Process.Manufacturer._GetData(CUST_ID, (string)mkEmpty[0]);
                            if (!cmbMakerUnit.Text.Equals(""))
                            {
                                maker.メーカー部署 = cmbMakerUnit.Text;
                            }
                            else
                            {
                                maker.メーカー部署 = null;
                            }
                            maker.最終更新者 = CommonProcessLib.Types.LoginUserData.getID();
                            maker.最終更新日時 = DateTime.Now;
                            CommonProcessLib.Process.Manufacturer.DeleteData(CUST_ID, (string)mkEmpty[0]);
                            CommonProcessLib.Process.Manufacturer.InsertData(maker);
                        }

                    }
                }

                // 納入方法
                if (!cmbHowToDelivery.Text.Equals("")) {
                    // A delivery method is inserted only when its name is not yet in the master.
                    // An existing name causes no change here.
                    string name = "SELECT 納入方法id FROM 納入方法マスター WHERE " +
                        "納入方法名 = '" + escapeSqlLiteral(cmbHowToDelivery.Text) + "'";
                    List<List<object>> deliveryMethodIds = dataBaseObj.SelectData(name);
                    if (deliveryMethodIds.Count == 0)
                    {
                        // Same numbering as for makers: the largest numeric 納入方法ID plus one, or
                        // "1" when the list is empty.
                        List<CommonClassLib.Types.Db.Tables.PostgreSQL.納入方法マスターTableDataSetType> delMaxStr = CommonProcessLib.Process.HowToDelivery._GetDatas();
                        int max = 0;
                        if (delMaxStr.Count != 0)
                        {
                            max = int.Parse(delMaxStr[0].納入方法ID);
                            for (int i = 0; i < delMaxStr.Count; i++)
                            {
                                if (max < int.Parse(delMaxStr[i].納入方法ID))
                                {
                                    max = int.Parse(delMaxStr[i].納入方法ID);
                                }
                            }
                        }
                        max += 1;
                        CommonClassLib.Types.Db.Tables.PostgreSQL.納入方法マスターTableDataSetType tableDataSet = 
                            new CommonClassLib.Types.Db.Tables.PostgreSQL.納入方法マスターTableDataSetType();
                        tableDataSet.納入方法ID = max.ToString();
                        tableDataSet.納入方法名 = cmbHowToDelivery.Text;
                        tableDataSet.最終更新者 = CommonProcessLib.Types.LoginUserData.getID();
                        tableDataSet.最終更新日時 = DateTime.Now;
                        CommonProcessLib.Process.HowToDelivery.InsertData(tableDataSet);
                    }
                }

                // The four material combos and five process combos are resolved in order, and
                // blank ones are skipped. So each id list follows combo order with the blanks
                // dropped.
                checkNewData(cmbGotData1.Text, dataBaseObj);
                checkNewData(cmbGotData2.Text, dataBaseObj);
                checkNewData(cmbGotData3.Text, dataBaseObj);
                checkNewData(cmbGotData4.Text, dataBaseObj);
                checkNewWrkInfo(cmbPrcInfo.Text, dataBaseObj);
                checkNewWrkInfo(cmbPrcInfo2.Text, dataBaseObj);
                checkNewWrkInfo(cmbPrcInfo3.Text, dataBaseObj);
                checkNewWrkInfo(cmbPrcInfo4.Text, dataBaseObj);
                checkNewWrkInfo(cmbPrcInfo5.Text, dataBaseObj);

                string setName = "SELECT MAX(業務id) FROM 業務マスター";
                List<List<object>> setdata = dataBaseObj.SelectData(setName);
                List<object> maxid = setdata[0];
                int getID = maxid[0] as int? ?? 0;

                bool deleteFlag = false;
                // setEntryDataWorkMaster returns a Hashtable whose "DATA" entry is the 業務マスター row
                // and whose "DELFLAG" entry says whether an existing row must be replaced.
                System.Collections.Hashtable selRe =
                setEntryDataWorkMaster(ProcessDirective.Register.EntryMode.getMode());
                CommonClassLib.Types.Db.Tables.PostgreSQL.業務マスターTableDataSetType insertTable =
                (CommonClassLib.Types.Db.Tables.PostgreSQL.業務マスターTableDataSetType)selRe["DATA"];
                deleteFlag = (bool)selRe["DELFLAG"];
                // When DELFLAG is set, the old 業務 row with the same 業務ID is deleted before the
                // insert, so saving again replaces the row rather than adding a second one.
                if (deleteFlag)
                {
                    CommonProcessLib.Process.BusinessDataInfo.DeleteData(insertTable.業務ID);
                }
                CommonProcessLib.Process.BusinessDataInfo.InsertData(insertTable);

                // The detail rows are built for the same 業務ID. When replacing, all old details for
                // that id are removed first, then each new detail is inserted.
                List<CommonClassLib.Types.Db.Tables.PostgreSQL.業務詳細マスターTableDataSetType> selReList =
                setEntryDataWorkDetailMaster(insertTable.業務ID);
                if (deleteFlag)
                {
                    CommonProcessLib.Process.WorkDetailMasterInfo.DeleteData(insertTable.業務ID);
                }
                for (int i = 0; i < selReList.Count; i++)
                {
                    CommonProcessLib.Process.WorkDetailMasterInfo.InsertData(selReList[i]);
                }

                // The estimate whose number is in txtEstimation gets 状態フラグ '1' in the same
                // transaction.
                string switchest = string.Format("Update 見積管理テーブル set 状態フラグ='1' where 見積番号='{0}'", escapeSqlLiteral(this.txtEstimation.Text));
                dataBaseObj.UpdateData2(switchest);

                // Commit is reached only if every lookup, insert and update above completed
                // without throwing.
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Commit();
            }
            catch (Exception) {
                // `throw;` rethrows after the rollback and keeps the original stack trace for the
                // caller.
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Transaction().Rollback();
                throw;
            }
            finally {
                CommonClassLib.Globals.Accessor.Db.PostgreSQL.Disconnect();
            }
        }

        /// <summary>
        /// Resolves an obtained-material name to its id and creates the master row when the name is
        /// new. It appends the id and the name at the same index of NEW_DATA_ID and NEW_DATA_NAME.
        /// </summary>
        private void checkNewData(string name, CommonProcessLib.DirectDbAccess.process.DbAccesser dataBaseObj)
        {
            // An empty name appends nothing, so the lists only hold entries for filled combos.
            if (name == "") return;
            string select = "SELECT 入手資料id FROM 入手資料マスター WHERE 入手資料名 = '" + escapeSqlLiteral(name) + "'";
            List<List<object>> gotDataIds = dataBaseObj.SelectData(select);
            int max = 0;
            // A name already handled in this save reuses its id from the list, and the query
            // result is ignored. Example: cmbGotData1 and cmbGotData3 both hold a new name X. The
            // first call inserts X with id 8; the second finds X at index 0 and appends 8 again
            // without a second insert.
            for (int i = 0; i < NEW_DATA_NAME.Count; i++)
            {
                if (NEW_DATA_NAME[i] == name)
                {
                    NEW_DATA_ID.Add(NEW_DATA_ID[i]);
                    NEW_DATA_NAME.Add(name);
                    return;
                }
            }
            if (gotDataIds.Count == 0)
            {
                // The new id is the largest numeric 入手資料ID in the list plus one, or 1 when the
                // list is empty.
                List<CommonClassLib.Types.Db.Tables.PostgreSQL.入手資料マスターTableDataSetType> getMaterial
                    = CommonProcessLib.Process.ObtainingMaterial._GetDatas();
                if (getMaterial.Count != 0)
                {
                    max = int.Parse(getMaterial[0].入手資料ID);
                    for (int i = 0; i < getMaterial.Count; i++)
                    {
                        if (max < int.Parse(getMaterial[i].入手資料ID))
                        {
                            max = int.Parse(getMaterial[i].入手資料ID);
                        }
                    }
                }
                int maxID = max + 1;
                NEW_DATA_ID.Add(maxID.ToString());
                NEW_DATA_NAME.Add(name);
                CommonClassLib.Types.Db.Tables.PostgreSQL.入手資料マスターTableDataSetType gotDataTable = 
                    new CommonClassLib.Types.Db.Tables.PostgreSQL.入手資料マスターTableDataSetType();
                gotDataTable.入手資料ID = maxID.ToString();
                gotDataTable.入手資料名 = name;
                gotDataTable.最終更新者 = CommonProcessLib.Types.LoginUserData.getID();
                gotDataTable.最終更新日時 = DateTime.Now;
                CommonProcessLib.Process.ObtainingMaterial.InsertData(gotDataTable);
            }else
            {
                // A name already in the master contributes the first matching row's id, cast to
                // string.
                List<object> gotEmpty = gotDataIds[0];
                NEW_DATA_ID.Add((string)gotEmpty[0]);
                NEW_DATA_NAME.Add(name);
            }
        }

        /// <summary>
        /// Follows the same steps as checkNewData, for process-outline names, using NEW_WRK_INFO_ID
        /// and NEW_WRK_INFO_NAME and the 工程概要マスター table.
        /// </summary>
        private void checkNewWrkInfo(string name, CommonProcessLib.DirectDbAccess.process.DbAccesser dataBaseObj)
        {
            if (name == "") return;
            string select = "SELECT 工程概要id FROM 工程概要マスター WHERE 工程概要名 = '" + escapeSqlLiteral(name) + "'";
            List<List<object>> processIds = dataBaseObj.SelectData(select);
            for (int i = 0; i < NEW_WRK_INFO_NAME.Count; i++)
            {
                if (NEW_WRK_INFO_NAME[i] == name)
                {
                    NEW_WRK_INFO_ID.Add(NEW_WRK_INFO_ID[i]);
                    NEW_WRK_INFO_NAME.Add(name);
                    return;
                }
            }
            if (processIds.Count == 0)
            {
                //最大値取る
                List<CommonClassLib.Types.Db.Tables.PostgreSQL.工程概要マスターTableDataSetType> getProcessStr =
                    CommonProcessLib.Process.ProcessOutline._GetDatas();
                int max = 0;
                if (getProcessStr.Count != 0)
                {
                    max = int.Parse(getProcessStr[0].工程概要ID);
                    for (int i = 0; i < getProcessStr.Count; i++)
                    {
                        if (max < int.Parse(getProcessStr[i].工程概要ID))
                        {
                            max = int.Parse(getProcessStr[i].工程概要ID);
                        }
                    }
                }
                int maxID = max + 1;
                NEW_WRK_INFO_ID.Add(maxID.ToString());
                NEW_WRK_INFO_NAME.Add(name);
                CommonClassLib.Types.Db.Tables.PostgreSQL.工程概要マスターTableDataSetType processOutline =
                    new CommonClassLib.Types.Db.Tables.PostgreSQL.工程概要マスターTableDataSetType();
                processOutline.工程概要ID = maxID.ToString();
                processOutline.工程概要名 = name;
                processOutline.最終更新者 = CommonProcessLib.Types.LoginUserData.getID();
                processOutline.最終更新日時 = DateTime.Now;
                CommonProcessLib.Process.ProcessOutline.InsertData(processOutline);
            }
            else
            {
                List<object> proEmpty = processIds[0];
                NEW_WRK_INFO_ID.Add((string)proEmpty[0]);
                NEW_WRK_INFO_NAME.Add(name);
            }
        }

        /// <summary>
        /// メーカーマスタを重複がないようにする
        /// </summary>
        /// <returns>メーカーマスタを重複がないようにしたリスト</returns>
        private List<CommonClassLib.Types.Db.Tables.PostgreSQL.メーカーマスターTableDataSetType>
                        makeUniqeMakerMaster(int clientID)
        {
            // The list from GetData(clientID) is filtered in place, keeping the first row for each
            // メーカー名 and keeping the original order. After RemoveAt, j-- re-checks the element that
            // moved into position j. Example: A, B, A, C becomes A, B, C.
            List < CommonClassLib.Types.Db.Tables.PostgreSQL.メーカーマスターTableDataSetType > outList =
                new List<CommonClassLib.Types.Db.Tables.PostgreSQL.メーカーマスターTableDataSetType >();
            outList = CommonProcessLib.Process.Manufacturer.GetData(clientID);
            for (int i = 0; i < outList.Count; i++)
            {
                for (int j = i + 1; j < outList.Count; j++)
                {
                    if (i != outList.Count - 1)
                    {
                        if (outList[i].メーカー名 == outList[j].メーカー名)
                        {
                            outList.RemoveAt(j);
                            j--;
                        }
                    }
                }
            }
            return outList;
        }

        /// <summary>
        /// Any spelling of the extension ".pdf" goes through ConvertSingleImage; any other
        /// extension returns the path unchanged. The Img folder under the current directory is
        /// created first if it is missing.
        /// </summary>
        private string getImagePath(string path)
        {
            string newPath = null;
            string currentPath = Directory.GetCurrentDirectory();
            // The Img folder path is built from the current working directory, which is not
            // necessarily the executable's folder.
            string extractPath = string.Format("{0}\\{1}", currentPath, "Img");
            if (!Directory.Exists(extractPath))
            {
                Directory.CreateDirectory(extractPath);
            }

            string extension = System.IO.Path.GetExtension(path);
            if (extension.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
            {
                newPath = ConvertSingleImage(path);
            }
            else
            {
                newPath = path;
            }

            return newPath;
        }

        /// <summary>
        /// セルの状態変更時にIMEモードを切り替える
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントに関するデータを持つ DataGridViewCellStateChangedEventArgs</param>
        private void dgvPartsInfo_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            try
            {
                // 5列目はIMEを活性化させない
                if (e.Cell.ColumnIndex == (int)RowIndex.個数)
                {
                    this.dgvPartsInfo.ImeMode = ImeMode.Disable;
                }
                else
                {
                    this.dgvPartsInfo.ImeMode = ImeMode.NoControl;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 仕様書の行描画を行う
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">描画するセルに関するデータを持つ DataGridViewCellPaintingEventArgs</param>
        private void dgvPartsInfo_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // ColumnIndex below 0 is the row header, and RowIndex of 0 or more excludes the
                // column header row. So only data-row headers get a number.
                if ((e.ColumnIndex < 0) && (e.RowIndex >= 0))
                {
                    // 行の境界線を描画
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);

                    Rectangle indexRect = e.CellBounds;
                    // Shrinking the bounds by 2 pixels on each side keeps the right-aligned number
                    // off the cell border.
                    indexRect.Inflate(-2, -2);

                    // 行番号を描画
                    TextRenderer.DrawText(e.Graphics,
                      (e.RowIndex + 1).ToString(),
                      e.CellStyle.Font,
                      indexRect,
                      e.CellStyle.ForeColor,
                      TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                    // Setting Handled stops the grid's default painting from drawing over the row
                    // number.
                    e.Handled = true;
                }
            }
            catch (Exception exc)
            {
                // Errors while painting are shown in a message box instead of propagating out of
                // the paint event.
                MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 2つ目の見積で工程概要が選択された場合のイベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">データを持つEventArgs</param>
        private void cmbPrcInfo2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void customLabel1_Click(object sender, EventArgs e)
        {
        }

        private void txtParts1_TextChanged(object sender, EventArgs e)
        {

        }

        private void BranchNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtEstimation_TextChanged(object sender, EventArgs e)
        {

        }

        private void LblTitle_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the 見積管理テーブル row and its 見積明細テーブル rows for the given number into
        /// _managementEstimatesTableData. It then copies the number, content, customer name, sales
        /// rep and total into the form.
        /// </summary>
        private void getQuoteDataForQuoteNum(string selectQuoteNum)
        {
            CommonClassLib.Db.DBAccess dba = null;
            try {
                // Uses its own DBAccess connection, separate from the global PostgreSQL accessor
                // used by entryAllData. The finally block disconnects it only if it was created.
                dba = new CommonClassLib.Db.DBAccess(CommonClassLib.Globals.InitParam);
                dba.Connect();
                string quoteNum = selectQuoteNum;
                DataRowCollection rows = null;

                //見積番号で一致する見積管理テーブルのデータを取得
                rows = dba.Select見積管理テーブルFor見積番号(quoteNum);
                _managementEstimatesTableData = new ManagementEstimatesTableData();
                // With no matching estimate, rows[0] throws and the error goes to the message box.
                // _managementEstimatesTableData is then left as the fresh object created just
                // above.
                DataRow row = rows[0];
                _managementEstimatesTableData.見積番号 = row["見積番号"].ToString();
                _managementEstimatesTableData.発行年月 = row["発行年月"].ToString();
                // The (int) casts throw on a NULL column. 請求先No and 入力者 are guarded because
                // DBNull's ToString() is an empty string, so a NULL there is skipped.
                _managementEstimatesTableData.発行連番 = (int)row["発行連番"];
                _managementEstimatesTableData.顧客ID = (int)row["顧客id"];
                if(row["請求先No"] != null && !string.IsNullOrEmpty(row["請求先No"].ToString()))
                {
                    _managementEstimatesTableData.請求先No = (int)row["請求先No"];
                }
                _managementEstimatesTableData.見積内容 = row["見積内容"].ToString();
                _managementEstimatesTableData.受渡場所 = (int)row["受渡場所"];
                _managementEstimatesTableData.支払い条件 = (int)row["支払い条件"];
                _managementEstimatesTableData.営業担当者 = (int)row["営業担当者"];
                _managementEstimatesTableData.有効期限日数 = (int)row["有効期限日数"];
                // The dates are parsed from their string form, so parsing follows the current
                // culture's date format.
                _managementEstimatesTableData.有効期限 = DateTime.Parse(row["有効期限"].ToString());
                _managementEstimatesTableData.備考 = row["備考"].ToString();
                if(row["入力者"] != null && !string.IsNullOrEmpty(row["入力者"].ToString()))
                {
                    _managementEstimatesTableData.入力者 = (int)row["入力者"];
                }
                _managementEstimatesTableData.見積発行日 = DateTime.Parse(row["見積発行日"].ToString());
                _managementEstimatesTableData.更新日時 = DateTime.Parse(row["更新日時"].ToString());
                _managementEstimatesTableData.状態フラグ = row["状態フラグ"].ToString();


                //見積番号で一致する見積明細テーブルのデータを取得
                rows = dba.Select見積明細テーブルFor見積番号(quoteNum);
                // Each detail row from the query is added to _detailsEstimatesTableDatas, in the
                // order the query returned them.
                foreach (DataRow r in rows)
                {
                    DetailsEstimatesTableData data = new DetailsEstimatesTableData();
                    _managementEstimatesTableData._detailsEstimatesTableDatas.Add(data);
                    data.見積番号 = r["見積番号"].ToString();
                    data.グループ番号 = (int)r["グループ番号"];
                    data.シーケンス番号 = (int)r["シーケンス番号"];
                    data.品名 = r["品名"].ToString();
                    data.詳細 = (int)r["詳細"];
                    data.数量 = (int)r["数量"];
                    data.単位 = (int)r["単位"];
                    data.単価 = (int)r["単価"];
                }

                // A text box is overwritten only when the loaded value is non-empty, so an empty
                // column keeps whatever the box already showed.
                if(!string.IsNullOrEmpty(_managementEstimatesTableData.見積番号))
                {
                    txtEstimation.Text = _managementEstimatesTableData.見積番号;
                }
                if(!string.IsNullOrEmpty(_managementEstimatesTableData.見積内容))
                {
                    txtJobName.Text = _managementEstimatesTableData.見積内容;
                }

                //顧客マスター情報から顧客名を取得
                if(_managementEstimatesTableData.顧客ID != null)
                {
                    rows = dba.Select顧客マスターFor顧客id(_managementEstimatesTableData.顧客ID.ToString());
                    // If the customer id finds no master row, cmbClient keeps its previous text.
                    if(rows.Count != 0)
                    {
                        row = rows[0];
                        cmbClient.Text = row["会社名"].ToString();
                    }
                }

                //営業担当情報を取得
                if(_managementEstimatesTableData.営業担当者 != null)
                {
                    // The sales rep is chosen in cmbOperate by the id's string form.
                    cmbOperate.ItemSelect(_managementEstimatesTableData.営業担当者.ToString());
                }

                // The total comes from getTotalAmount on the loaded data, which holds the detail
                // rows read above.
                int totalCost = _managementEstimatesTableData.getTotalAmount();
                txtEstimationPrize.Text = totalCost.ToString();
            }
            catch(Exception exc)
            {
                MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
            finally {
                if (null != dba)
                    dba.Disconnect();
            }

        }
    }

}
