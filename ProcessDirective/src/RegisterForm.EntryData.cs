/*
 * Turns what the registration form shows into database rows, and keeps the form's parts grid and
 * fields in order. setEntryDataWorkMaster builds one 業務マスター row from the text boxes, combos and
 * date pickers. When txtDrctvNo is already stored, it reuses that row's ID and category columns;
 * otherwise it takes MAX(業務id)+1. It returns the row together with a DELFLAG that says which case
 * applied. setEntryDataWorkDetailMaster builds a 業務詳細マスター row for each grid row, resolving five
 * name columns to master IDs and inserting master entries for names not yet known. clearForm
 * resets the screen to one numbered grid row, and the grid event handlers keep column NO numbered
 * 1, 2, 3… while mirroring part names into partsTexts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonProcessLib.Process;
using CommonProcessLib.Control.Data;
using CommonProcessLib.Control;
using CommonClassLib.Types.Db.Tables.PostgreSQL;


namespace ProcessDirective
{
    public partial class RegisterForm : Form
    {
        //事前登録と修正登録で共通使用
        private Hashtable setEntryDataWorkMaster(bool alreadyFlg)
        {
            // The returned table carries two keys: "DATA" holds the filled 業務マスター row, and
            // "DELFLAG" is true only when a stored row for the typed number was found.
            Hashtable hashtableTemp = new Hashtable();

            業務マスターTableDataSetType indicationTableType = new 業務マスターTableDataSetType();
            // The stored row for the typed number. A non-zero 業務ID on it is the test used just
            // below for whether the number is already registered.
            業務マスターTableDataSetType beforeIndicationTableType = BusinessDataInfo._GetData(txtDrctvNo.Text);
            bool directionNoCheckFlag = this.checkIsDirectionNo(this.txtDrctvNo.Text);

            // An existing number keeps its stored ID, aggregation keys, end dates and every 区分３,
            // 内/外, sample, free and 終了 flag, because none of these are read from the form later in
            // this method. チャージID and 集計用指示書NO are copied here but overwritten further down.
            if (beforeIndicationTableType.業務ID != 0)
            {
                indicationTableType.業務ID = beforeIndicationTableType.業務ID;
                indicationTableType.集計用業務ID = beforeIndicationTableType.集計用業務ID;
                indicationTableType.集計用指示書NO = beforeIndicationTableType.集計用指示書NO;
                indicationTableType.納入終了日 = beforeIndicationTableType.納入終了日;
                indicationTableType.作業終了日 = beforeIndicationTableType.作業終了日;
                indicationTableType.区分３ = beforeIndicationTableType.区分３;
                indicationTableType.区分３_3Dデザイン = beforeIndicationTableType.区分３_3Dデザイン;
                indicationTableType.区分３_3D = beforeIndicationTableType.区分３_3D;
                indicationTableType.区分３_3Dvivid = beforeIndicationTableType.区分３_3Dvivid;
                indicationTableType.区分３_3Dデザイン = beforeIndicationTableType.区分３_3Dデザイン;
                indicationTableType.区分３_3D機構設計 = beforeIndicationTableType.区分３_3D機構設計;
                indicationTableType.区分３_その他 = beforeIndicationTableType.区分３_その他;
                indicationTableType.区分３_パーツ = beforeIndicationTableType.区分３_パーツ;
                indicationTableType.区分３_簡易型 = beforeIndicationTableType.区分３_簡易型;
                indicationTableType.区分３_金型 = beforeIndicationTableType.区分３_金型;
                indicationTableType.区分３_光造形 = beforeIndicationTableType.区分３_光造形;
                indicationTableType.区分３_成形品 = beforeIndicationTableType.区分３_成形品;
                indicationTableType.区分３_注型 = beforeIndicationTableType.区分３_注型;
                indicationTableType.区分３_注型品 = beforeIndicationTableType.区分３_注型品;
                indicationTableType.区分３_塗装 = beforeIndicationTableType.区分３_塗装;
                indicationTableType.内製or外注 = beforeIndicationTableType.内製or外注;
                indicationTableType.内 = beforeIndicationTableType.内;
                indicationTableType.外 = beforeIndicationTableType.外;
                indicationTableType.内製造形なし = beforeIndicationTableType.内製造形なし;
                indicationTableType.内製注型なし = beforeIndicationTableType.内製注型なし;
                indicationTableType.サンプル = beforeIndicationTableType.サンプル;
                indicationTableType.検収後無償 = beforeIndicationTableType.検収後無償;
                indicationTableType.終了 = beforeIndicationTableType.終了;
                indicationTableType.チャージID = beforeIndicationTableType.チャージID;
                indicationTableType.売上伝票不要 = beforeIndicationTableType.売上伝票不要;

                hashtableTemp["DELFLAG"] = true;
            }
            else
            {
                CommonProcessLib.DirectDbAccess.process.DbAccesser accesser = new CommonProcessLib.DirectDbAccess.process.DbAccesser();
                // The aggregate query returns exactly one row. On an empty table MAX yields NULL,
                // the `as int?` gives null and ?? turns it into 0, so the first ID issued is 1.
                List<List<object>> dBList = accesser.SelectData("SELECT MAX(業務id) FROM 業務マスター");
                List<object> dBListRow = dBList[0];
                int returnVal = dBListRow[0] as int? ?? 0;

                // A new row's ID is one past the current maximum, for example 41 becomes 42.
                indicationTableType.業務ID = returnVal + 1;

                // A new row aggregates under itself, so with the example above 集計用業務ID is also 42.
                indicationTableType.集計用業務ID = indicationTableType.業務ID;
                indicationTableType.終了 = false;
                indicationTableType.区分３_3Dデザイン = 0;
                indicationTableType.区分３_3D = 0;
                indicationTableType.区分３_3Dvivid = 0;
                indicationTableType.区分３_3Dデザイン = 0;
                indicationTableType.区分３_3D機構設計 = 0;
                indicationTableType.区分３_その他 = 0;
                indicationTableType.区分３_パーツ = 0;
                indicationTableType.区分３_簡易型 = 0;
                indicationTableType.区分３_金型 = 0;
                indicationTableType.区分３_光造形 = 0;
                indicationTableType.区分３_成形品 = 0;
                indicationTableType.区分３_注型 = 0;
                indicationTableType.区分３_注型品 = 0;
                indicationTableType.区分３_塗装 = 0;
                indicationTableType.内 = false;
                indicationTableType.外 = false;
                indicationTableType.内製造形なし = false;
                indicationTableType.内製注型なし = false;
                indicationTableType.サンプル = false;
                indicationTableType.検収後無償 = false;
                hashtableTemp["DELFLAG"] = false;
            }
            //指示書No（１０桁:７桁＋枝番3桁）
            indicationTableType.指示書NO = this.txtDrctvNo.Text;

            //集計用指示書NO（７桁）
            string workStr = this.txtDrctvNo.Text;
            // The first seven characters form the aggregation number, for example "1234567001"
            // gives "1234567". Text shorter than seven characters makes Substring throw
            // ArgumentOutOfRangeException.
            workStr = workStr.Substring(0, 7);
            indicationTableType.集計用指示書NO = workStr;

            //見積番号（１０桁:７桁＋枝番3桁）
            if (this.txtEstimation.Text != "")
            {
                // An empty text box leaves the property at its default instead of storing "". The
                // maker, department, contact, job name, delivery method, notes and data folder
                // below follow the same rule.
                indicationTableType.見積書NO = this.txtEstimation.Text;
            }

            //顧客ID
            indicationTableType.顧客ID = this.CUST_ID;

            //担当者ID
            if (CIP_ID != 0)
            {
                // When CIP_ID is 0, 担当者ID stays unset.
                indicationTableType.担当者ID = this.CIP_ID;
            }

            //チャージID（1が成形）
            indicationTableType.チャージID = this.chargeId;

            //入手資料ID１
            //入手資料ID２
            //入手資料ID３
            //入手資料ID４
            for (int i = 0; i < NEW_DATA_ID.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        indicationTableType.入手資料ID1 = NEW_DATA_ID[i];
                        break;
                    case 1:
                        indicationTableType.入手資料ID2 = NEW_DATA_ID[i];
                        break;
                    case 2:
                        indicationTableType.入手資料ID3 = NEW_DATA_ID[i];
                        break;
                    case 3:
                        indicationTableType.入手資料ID4 = NEW_DATA_ID[i];
                        break;
                }
            }

            //工程概要ID１
            //工程概要ID２
            //工程概要ID３
            for (int i = 0; i < NEW_WRK_INFO_ID.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        indicationTableType.工程概要ID1 = NEW_WRK_INFO_ID[i];
                        break;
                    case 1:
                        indicationTableType.工程概要ID2 = NEW_WRK_INFO_ID[i];
                        break;
                    case 2:
                        indicationTableType.工程概要ID3 = NEW_WRK_INFO_ID[i];
                        break;
                    case 3:
                        indicationTableType.工程概要ID4 = NEW_WRK_INFO_ID[i];
                        break;
                    case 4:
                        indicationTableType.工程概要ID5 = NEW_WRK_INFO_ID[i];
                        break;
                }
            }

            //メーカー
            if (this.cmbMaker.Text != "")
            {
                indicationTableType.メーカー = this.cmbMaker.Text;
            }

            //メーカー部署
            if (this.cmbMakerUnit.Text != "")
            {
                indicationTableType.メーカー部署 = this.cmbMakerUnit.Text;
            }

            //顧客担当者
            if (this.cmbctctPerson.Text != "")
            {
                indicationTableType.顧客担当者 = this.cmbctctPerson.Text;
            }

            //JOBname
            if (this.txtJobName.Text != "")
            {
                indicationTableType.JOBname = this.txtJobName.Text;
            }

            //受注日
            indicationTableType.受注日 = this.dtpOrderDay.Value.Value.Date;

            //最終納入日までの処理
            string delTime = null;
            // When the masked box holds only the blanks and the colon, no time was typed and
            // DEFAULT_Time is used.
            if (this.mskTxtDelTime.Text == "  :")
            {
                delTime = DEFAULT_Time;
            }
            else
            {
                delTime = this.mskTxtDelTime.Text;
            }

                        // The delivery date and time are joined into one string and parsed. D2
                        // pads month 3 and day 5 to "03" and "05", giving "Y/03/05 17:30". Parsing
                        // follows the current culture, and a half-typed time such as "1 :3" makes
                        // DateTime.Parse throw FormatException.
                        indicationTableType.最終納入日 = DateTime.Parse(string.Format("{0}/{1:D2}/{2:D2} {3}",
                            dtpDeliveryDay.Value.Value.Year,
                            dtpDeliveryDay.Value.Value.Month,
                            dtpDeliveryDay.Value.Value.Day,
                            delTime));
            // The aggregation date is always the final delivery date and time.
            indicationTableType.集計日 = indicationTableType.最終納入日;

            //納入方法
            if (this.cmbHowToDelivery.Text != "")
            {
                indicationTableType.納入方法 = this.cmbHowToDelivery.Text;
            }

            //作業者
            //社員IDを求める-----------------
            CommonProcessLib.DirectDbAccess.process.DbAccesser staffAccesser = new CommonProcessLib.DirectDbAccess.process.DbAccesser();
            // Finds the operator's 社員id by an exact match on 氏名, with single quotes doubled so the
            // name stays inside the SQL literal. A name with no match leaves retTable empty and
            // retTable[0] throws; with several matches the first returned row is used. The cast
            // requires the column to come back as an int.
            List<List<object>> retTable = staffAccesser.SelectData("SELECT 社員id FROM 社員マスター WHERE 氏名 = '" + this.cmbOperate.Text.Replace("'", "''") + "'");
            List<object> retRow = retTable[0];
            int retVal = (int)retRow[0];

            indicationTableType.社員ID = retVal;
            //---------------------------------

            //備考
            if (this.txtOtherInfo.Text != "")
            {
                indicationTableType.備考 = this.txtOtherInfo.Text;
            }

            // The checkbox is always written, so an edit can switch the stored flag either way.
            indicationTableType.売上伝票不要 = chkBoxUnwanted.Checked;
            indicationTableType.入力日 = DateTime.Now;

            if (this.txtEstimationPrize.Text != "")
            {
                // int.Parse uses NumberStyles.Integer, so text such as "1,000" or "12.5" throws
                // FormatException. Leading and trailing spaces and a sign are accepted.
                indicationTableType.見積金額 = int.Parse(this.txtEstimationPrize.Text);
            }
            if (this.txtOutSourcePrize.Text != "")
            {
                indicationTableType.外注費 = int.Parse(this.txtOutSourcePrize.Text);
            }
            //業務マスターにデータフォルダを入力
            if (this.txtDataFolder.Text != "")
            {
                indicationTableType.データフォルダ = this.txtDataFolder.Text;
            }

            // The same row object goes to the caller under "DATA". Nothing has been written to
            // 業務マスター at this point.
            hashtableTemp["DATA"] = indicationTableType;

            return hashtableTemp;
        }


        //事前登録と修正登録で共通使用
        private List<業務詳細マスターTableDataSetType> setEntryDataWorkDetailMaster(int wrkID)
        {
            // dgvControl.GetDatas fills one detail row per parts entry for wrkID. The loop below
            // then reads entryPartsInfos[i] and invisiblEntryLabels[i] at the same index, so both
            // must have at least as many entries as returnList.
            List<業務詳細マスターTableDataSetType> returnList = new List<業務詳細マスターTableDataSetType>();

            //表から各パーツ情報を取ってくる追加
            dgvControl.GetDatas(ref returnList, wrkID);

            //コンボボックス系データのデータは一旦取得
            List<DataGridViewData[]> entryPartsInfos = dgvControl.getDataGridViewDatas();

            for (int i = 0; i < returnList.Count; i++)
            {
                // The hidden label holds the chosen drawing path for the part. An empty label
                // leaves 画像ファイルパス as GetDatas set it.
                if (this.invisiblEntryLabels[i].Text != "")
                {
                    returnList[i].画像ファイルパス = this.invisiblEntryLabels[i].Text;
                }

                //フラグ管理
                bool zairyoKodoFlg = false;
                bool iroFlg = false;
                bool hyomenShorigFlg = false;
                bool tosoShiyoFlg = false;
                bool tehaiSakiFlg = false;

                //区分データをセットする
                DataGridViewData[] parts = entryPartsInfos[i];   // パーツ情報取得

                // The same rule applies to material, colour, finish, coating and supplier. An
                // empty cell sets no ID. A name found in the master list takes that entry's ID.
                // Any other name is added to the master with a new ID.
                List<材質硬度マスターTableDataSetType> materialHardness = CommonProcessLib.Process.MaterialHardness._GetDatas();

                // The master list is fetched again for each grid row, after any insert made for an
                // earlier row. If the list is empty the loop does not run and the flag stays
                // false, but an empty cell still sets no ID, because the check below also requires
                // non-empty text.
                foreach (材質硬度マスターTableDataSetType tempTableData in materialHardness)
                {
                    //空だったら強制的に指定する
                    if (parts[(int)RowIndex.材質硬度].value == "")
                    {
                        zairyoKodoFlg = true;
                        break;
                    }

                    if (parts[(int)RowIndex.材質硬度].value == tempTableData.材質硬度名)
                    {
                        returnList[i].材質硬度ID = tempTableData.材質硬度ID;
                        zairyoKodoFlg = true;
                        break;
                    }
                }

                //材質硬度の名前がない場合（新規登録）はIDのMAXを一つ進めて登録する
                if (zairyoKodoFlg == false && parts[(int)RowIndex.材質硬度].value != "")
                {
                    材質硬度マスターTableDataSetType hardInf = new 材質硬度マスターTableDataSetType();

                    List<材質硬度マスターTableDataSetType> hardInfTable = CommonProcessLib.Process.MaterialHardness._GetDatas();
                    int nowHard_id = 0;

                    //すでに一つでもレコードがあるのなら、登録する前にIDのMAXが必要なので取得する。
                    if (hardInfTable.Count != 0)
                    {
                        // IDs are stored as strings but compared as integers, so IDs "9" and "10"
                        // give a maximum of 10 and a new ID of "11", where string order would pick
                        // "9". An empty master gives ID "1". Any ID that is not an integer makes
                        // int.Parse throw.
                        nowHard_id = int.Parse(hardInfTable[0].材質硬度ID);

                        for (int k = 0; k < hardInfTable.Count; k++)
                        {
                            if (nowHard_id < int.Parse(hardInfTable[k].材質硬度ID))
                            {
                                nowHard_id = int.Parse(hardInfTable[k].材質硬度ID);
                            }
                        }
                    }

                    //取得したMAXを一つ進めて、登録。
                    nowHard_id++;
                    // The same new ID goes on the detail row and on the master row inserted below,
                    // which ties the two together.
                    returnList[i].材質硬度ID = nowHard_id.ToString();

                    hardInf.材質硬度ID = nowHard_id.ToString();
                    hardInf.材質硬度名 = parts[(int)RowIndex.材質硬度].value;
                    // Records the logged-in user and the current time as the last update on the
                    // new master entry.
                    hardInf.最終更新者 = CommonProcessLib.Types.LoginUserData.getID();
                    hardInf.最終更新日時 = DateTime.Now;

                    CommonProcessLib.Process.MaterialHardness.InsertData(hardInf);
                }

                //色
                List<色マスターTableDataSetType> colorMasterTable = CommonProcessLib.Process.Color._GetDataBySection(COLOR_CODE);
                foreach (色マスターTableDataSetType tempTableData in colorMasterTable)
                {
                    if (parts[(int)RowIndex.色].value == "")
                    {
                        iroFlg = true;
                        break;
                    }

                    if (parts[(int)RowIndex.色].value == tempTableData.色名)
                    {
                        returnList[i].色ID = tempTableData.色ID;
                        iroFlg = true;
                        break;
                    }
                }

                //色の名前がない場合（新規登録）はIDのMAXを一つ進めて登録する
                if (iroFlg == false && parts[(int)RowIndex.色].value != "")
                {
                    色マスターTableDataSetType colorInf = new 色マスターTableDataSetType();

                    List<色マスターTableDataSetType> colorInfTable = CommonProcessLib.Process.Color._GetDataBySection(COLOR_CODE);
                    int nowColor_id = 0;

                    //すでに一つでもレコードがあるのなら、登録する前にIDのMAXが必要なので取得する。
                    if (colorInfTable.Count != 0)
                    {
                        // Uses the same numeric-maximum-plus-one rule as 材質硬度, but over the
                        // COLOR_CODE rows only.
                        nowColor_id = int.Parse(colorInfTable[0].色ID);

                        for (int k = 0; k < colorInfTable.Count; k++)
                        {
                            if (nowColor_id < int.Parse(colorInfTable[k].色ID))
                            {
                                nowColor_id = int.Parse(colorInfTable[k].色ID);
                            }
                        }
                    }

                    //取得したMAXを一つ進めて、登録。
                    nowColor_id++;
                    returnList[i].色ID = nowColor_id.ToString();

                    colorInf.色ID = nowColor_id.ToString();
                    colorInf.色名 = parts[(int)RowIndex.色].value;
                    colorInf.区分コード = COLOR_CODE;//塗装
                    colorInf.最終更新者 = CommonProcessLib.Types.LoginUserData.getID();
                    colorInf.最終更新日時 = DateTime.Now;

                    CommonProcessLib.Process.Color.InsertData(colorInf);
                }

                //表面処理
                List<表面処理マスターTableDataSetType> surfaceTreatmentMasterTableList = CommonProcessLib.Process.SurfaceTreatment._GetDatas();

                // 表面処理 follows the same match-or-insert rule: an empty cell sets no ID, and an
                // unknown name gets max+1.
                foreach (表面処理マスターTableDataSetType tempTableData in surfaceTreatmentMasterTableList)
                {
                    if (parts[(int)RowIndex.表面処理].value == "")
                    {
                        hyomenShorigFlg = true;
                        break;
                    }

                    if (parts[(int)RowIndex.表面処理].value == tempTableData.表面処理名)
                    {
                        returnList[i].表面処理ID = tempTableData.表面処理ID;
                        hyomenShorigFlg = true;
                        break;
                    }
                }

                //表面処理の名前がない場合（新規登録）はIDのMAXを一つ進めて登録する
                if (hyomenShorigFlg == false && parts[(int)RowIndex.表面処理].value != "")
                {
                    表面処理マスターTableDataSetType surInf = new 表面処理マスターTableDataSetType();

                    List<表面処理マスターTableDataSetType> surInfTable = CommonProcessLib.Process.SurfaceTreatment._GetDatas();
                    int nowSurface_id = 0;

                    //すでに一つでもレコードがあるのなら、登録する前にIDのMAXが必要なので取得する。
                    if (surInfTable.Count != 0)
                    {
                        nowSurface_id = int.Parse(surInfTable[0].表面処理ID);

                        for (int k = 0; k < surInfTable.Count; k++)
                        {
                            if (nowSurface_id < int.Parse(surInfTable[k].表面処理ID))
                            {
                                nowSurface_id = int.Parse(surInfTable[k].表面処理ID);
                            }
                        }
                    }

                    //取得したMAXを一つ進めて、登録。
                    nowSurface_id++;
                    returnList[i].表面処理ID = nowSurface_id.ToString();

                    surInf.表面処理ID = nowSurface_id.ToString();
                    surInf.表面処理名 = parts[(int)RowIndex.表面処理].value;
                    surInf.最終更新者 = CommonProcessLib.Types.LoginUserData.getID();
                    surInf.最終更新日時 = DateTime.Now;

                    CommonProcessLib.Process.SurfaceTreatment.InsertData(surInf);
                }

                //塗装仕様
                List<塗装仕様マスターTableDataSetType> coatingSpecificationMasterTableList = CommonProcessLib.Process.CoatingSpecification._GetDatas();

                // 塗装仕様 follows the same match-or-insert rule.
                foreach (塗装仕様マスターTableDataSetType tempTableData in coatingSpecificationMasterTableList)
                {
                    if (parts[(int)RowIndex.塗装仕様].value == "")
                    {
                        tosoShiyoFlg = true;
                        break;
                    }

                    if (parts[(int)RowIndex.塗装仕様].value == tempTableData.塗装仕様名)
                    {
                        returnList[i].塗装仕様ID = tempTableData.塗装仕様ID;
                        tosoShiyoFlg = true;
                        break;
                    }
                }

                //塗装仕様の名前がない場合（新規登録）はIDのMAXを一つ進めて登録する
                if (tosoShiyoFlg == false && parts[(int)RowIndex.塗装仕様].value != "")
                {
                    塗装仕様マスターTableDataSetType coatInf = new 塗装仕様マスターTableDataSetType();

                    List<塗装仕様マスターTableDataSetType> coatInfTable = CommonProcessLib.Process.CoatingSpecification._GetDatas();
                    int nowCoatin_id = 0;

                    //すでに一つでもレコードがあるのなら、登録する前にIDのMAXが必要なので取得する。
                    if (coatInfTable.Count != 0)
                    {
                        nowCoatin_id = int.Parse(coatInfTable[0].塗装仕様ID);

                        for (int k = 0; k < coatInfTable.Count; k++)
                        {
                            if (nowCoatin_id < int.Parse(coatInfTable[k].塗装仕様ID))
                            {
                                nowCoatin_id = int.Parse(coatInfTable[k].塗装仕様ID);
                            }
                        }
                    }

                    //取得したMAXを一つ進めて、登録。
                    nowCoatin_id++;
                    returnList[i].塗装仕様ID = nowCoatin_id.ToString();

                    coatInf.塗装仕様ID = nowCoatin_id.ToString();
                    coatInf.塗装仕様名 = parts[(int)RowIndex.塗装仕様].value;
                    coatInf.最終更新者 = CommonProcessLib.Types.LoginUserData.getID();
                    coatInf.最終更新日時 = DateTime.Now;

                    CommonProcessLib.Process.CoatingSpecification.InsertData(coatInf);
                }


                //手配先
                List<手配先マスターTableDataSetType> arrangementsAheadTable = CommonProcessLib.Process.ArrangementsAhead._GetDatas();

                // 手配先 follows the same match-or-insert rule. It is the last of the five name
                // columns resolved for each part.
                foreach (手配先マスターTableDataSetType tempTableData in arrangementsAheadTable)
                {
                    if (parts[(int)RowIndex.手配先].value == "")
                    {
                        tehaiSakiFlg = true;
                        break;
                    }

                    if (parts[(int)RowIndex.手配先].value == tempTableData.手配先名)
                    {
                        returnList[i].手配先ID = tempTableData.手配先ID;
                        tehaiSakiFlg = true;
                        break;
                    }
                }

                //手配先の名前がない場合（新規登録）はIDのMAXを一つ進めて登録する
                if (tehaiSakiFlg == false && parts[(int)RowIndex.手配先].value != "")
                {
                    手配先マスターTableDataSetType arraInf = new 手配先マスターTableDataSetType();

                    List<手配先マスターTableDataSetType> arrInfTable = CommonProcessLib.Process.ArrangementsAhead._GetDatas();
                    int nowArra_id = 0;

                    //すでに一つでもレコードがあるのなら、登録する前にIDのMAXが必要なので取得する。
                    if (arrInfTable.Count != 0)
                    {
                        nowArra_id = int.Parse(arrInfTable[0].手配先ID);

                        for (int k = 0; k < arrInfTable.Count; k++)
                        {
                            if (nowArra_id < int.Parse(arrInfTable[k].手配先ID))
                            {
                                nowArra_id = int.Parse(arrInfTable[k].手配先ID);
                            }
                        }
                    }

                    //取得したMAXを一つ進めて、登録。
                    nowArra_id++;
                    returnList[i].手配先ID = nowArra_id.ToString();

                    arraInf.手配先ID = nowArra_id.ToString();
                    arraInf.手配先名 = parts[(int)RowIndex.手配先].value;
                    arraInf.最終更新者 = CommonProcessLib.Types.LoginUserData.getID();
                    arraInf.最終更新日時 = DateTime.Now;

                    CommonProcessLib.Process.ArrangementsAhead.InsertData(arraInf);
                }
            }

            // Each returned detail row now carries its master IDs. Any new master entries have
            // already been inserted, even though the detail rows themselves are not saved here.
            return returnList;
        }


        //事前登録と修正のOK押した後のチェック
        private bool checkIsDirectionNo(String directionNo)
        {
            // Returns true whenever BusinessDataInfo._GetData gives back any object for the
            // number, and false only for null.
            業務マスターTableDataSetType indicationTable = BusinessDataInfo._GetData(directionNo);

            if (indicationTable == null)
            {
                return false;
            }

            return true;
        }


        private int getNewestDirectionNo()
        {
            // Stays 0 when no entry qualifies, and that 0 is what is returned.
            int returnVal = 0;//max_id
            int maxArrNo = 0;
            List<業務マスターTableDataSetType> indicationData = OperationMaster.GetNewDirectionNoDatas();

            for (int i = 0; i < indicationData.Count; i++)
            {
                //任意の文字が入る場合があるので仕様を満たせないものは無視して処理する
                int Number;
                // Only entries that are at least seven characters long and parse entirely as an
                // int count. "A123456" is skipped, and so is a 10-digit number above 2147483647,
                // which fails TryParse.
                if (indicationData[i].指示書NO.Length >= 7 &&
                    int.TryParse(indicationData[i].指示書NO, out Number))
                {
                    string tmpDirNo = indicationData[i].指示書NO.Substring(0, 7);
                    // The comparison is on the seven-character prefix, and because it is strict
                    // the first entry seen for a given prefix is kept. For example, "1234567001"
                    // followed by "1234567002" returns 1234567001.
                    if (maxArrNo < int.Parse(tmpDirNo))
                    {
                        maxArrNo = int.Parse(tmpDirNo);
                        returnVal = int.Parse(indicationData[i].指示書NO);
                    }
                }
                else
                {
                    //任意の文字が入るデータは無視して処理するので continue
                    continue;
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Copies each row's cell values into an object array, one per row, in grid order. When the
        /// grid shows its input row, RowCount includes it and it is copied too.
        /// </summary>
        private List<object[]> GetGridDatas()
        {
            try
            {
                var list = new List<object[]>();
                int columnCount = dgvPartsInfo.ColumnCount;
                int rowCount = dgvPartsInfo.RowCount;

                for (int i = 0; i < rowCount; i++)
                {
                    var rowList = new object[columnCount];
                    for (int k = 0; k < columnCount; k++)
                    {
                        rowList[k] = dgvPartsInfo.Rows[i].Cells[k].Value;
                    }
                    list.Add(rowList);
                }

                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 画面をクリアするメソッド
        /// </summary>
        /// <param name="flg"></param>
        private void clearForm(ClearMode flg)
        {
            // Deletes every grid row before the fields are reset. setInitGrid below rebuilds the
            // starting row.
            this.dgvControl.DeleteRowAll();

            
            //BtnOkのとき以外は指示書Noをクリアしないようにした
            if (flg == ClearMode.ALL)
            {
                // Only ClearMode.ALL empties the directive number; every other mode keeps it so
                // the same number stays on screen.
                this.txtDrctvNo.Text = "";
            }
            
            BranchNo.Text = "";
            this.txtEstimation.Text = "";

            //料金
            this.txtEstimationPrize.Text = "";

            this.chkBoxUnwanted.Checked = false;
            //見積額違算
            this.txtOutSourcePrize.Text = "";

            //作業者
            this.cmbOperate.Text = "";
            this.cmbClient.Text = "";
            // Both date pickers are reset to the current date and time.
            this.dtpOrderDay.Text = DateTime.Now.ToString();
            this.dtpDeliveryDay.Text = DateTime.Now.ToString();

            this.cmbMaker.Text = "";
            this.cmbMakerUnit.Text = "";
            //入力しなくてもいいやー
            this.cmbctctPerson.Text = "";
            this.txtTelNo.Text = "";
            this.txtJobName.Text = "";
            this.txtEmail.Text = "";
            this.cmbHowToDelivery.Text = "";

            //延納
            this.mskTxtDelTime.Text = "";
            this.cmbPrcInfo.Text = "";
            this.cmbPrcInfo2.Text = "";
            this.cmbPrcInfo3.Text = "";
            this.cmbPrcInfo4.Text = "";
            this.cmbPrcInfo5.Text = "";
            this.dgvPartsInfo.Text = "";

            this.cmbGotData1.Text = "";
            this.cmbGotData2.Text = "";
            this.cmbGotData3.Text = "";
            this.cmbGotData4.Text = "";

            this.txtDataFolder.Text = "";

            this.txtParts1.Text = "";
            this.txtParts2.Text = "";
            this.txtParts3.Text = "";
            this.txtParts4.Text = "";
            this.txtParts5.Text = "";
            this.txtParts6.Text = "";
            this.txtParts7.Text = "";
            this.txtParts8.Text = "";
            this.txtParts9.Text = "";
            this.txtParts10.Text = "";

            this.txtOtherInfo.Text = "";

            // The cached combo texts are cleared together with the combos so the old client and
            // maker are not carried into the next entry.
            this.cmbClientText = string.Empty;
            this.cmbMakerText = string.Empty;

            //パーツ画像の初期化
            for (int i = 0; i < PARTS_NO; i++)
            {
                // Each of the PARTS_NO slots clears its name box, both hidden path labels and its
                // picture.
                this.partsTexts[i].Text = string.Empty;
                this.invisiblLabels[i].Text = string.Empty;
                //修正登録で何度も図面を変えた時のラベルのクリア（初期化）
                this.invisiblEntryLabels[i].Text = string.Empty;

                if (this.picBoxs[i].Image != null)
                {
                    // The image is disposed before the reference is dropped, so its bitmap
                    // resources are released now rather than left for the garbage collector.
                    this.picBoxs[i].Image.Dispose();
                    this.picBoxs[i].Image = null;
                }
                this.picBoxs[i].BackColor = System.Drawing.Color.Empty;
            }

            this.TargetPath = string.Empty;

            // After rebuilding the grid, row 0 must exist, otherwise Rows[0] throws. Its NO cell
            // is set to 1 to start the numbering.
            this.setInitGrid(0);
            this.dgvPartsInfo.Rows[0].Cells[(int)RowIndex.NO].Value = 1;
        }
        #region 指示書NO（指示受付簿番号）取得
        /// <summary>
        /// 指示受付簿Noの取得
        /// 入力された指示書NOに該当する枝番を含んだ全ての指示書NOを取得し、最大の指示書NOを表示
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string str = this.txtDrctvNo.Text;
            if (str.Length < 7)
            {
                // A number shorter than seven characters does nothing.
                return;
            }
            // The % makes a LIKE pattern, so "1234567" matches "1234567" followed by any branch
            // suffix.
            str += "%";

            List<業務マスターTableDataSetType> indicationData = BusinessDataInfo.GetLikeData(str);

            if (indicationData.Count == 0)
            {

            }
        }

        /// <summary>
        /// Returns, as text, one less than the number of stored directive numbers sharing the typed
        /// prefix. Input shorter than seven characters returns an empty string.
        /// </summary>
        private string getBrunchCount(string dirNo)
        {
            string str = dirNo;
            string brunchCount = null;

            if (str.Length < 7)
            {
                return string.Empty;
            }

            if (str.Length == 9)
            {
                // Only a nine-character input is cut back to its first seven characters. Lengths
                // 7, 8 and 10 go into the pattern unchanged.
                str = str.Remove(7);
            }
            
            str += "%";

            List<業務マスターTableDataSetType> indicationData = BusinessDataInfo.GetLikeData(str);

            if (indicationData.Count == 0)
            {
                brunchCount = "0";
            }
            else
            {
                // For example, three matches give "2". A single match and no match both give "0".
                brunchCount = (indicationData.Count - 1).ToString();
            }

            return brunchCount;
        }


        #endregion

        /// <summary>
        /// dgvControlのInsertメソッドを呼ぶボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            // With RowCount 3 the array becomes "3", "3", "3", "3", "3", 1 and four nulls, and it
            // is passed with 0 to dgvControl.Insert.
            object[] val = new object[10];
            
            int k = 0;
            val[k] = dgvPartsInfo.RowCount.ToString(); k++;
            val[k] = dgvPartsInfo.RowCount.ToString(); k++;
            val[k] = dgvPartsInfo.RowCount.ToString(); k++;
            val[k] = dgvPartsInfo.RowCount.ToString(); k++;
            val[k] = dgvPartsInfo.RowCount.ToString(); k++;
            val[k] = 1;

            this.dgvControl.Insert(0, val);
        }

        /// <summary>
        /// dgvPartsInfo上のパーツ名を表示するテキストボックスする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPartsInfo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Renumbers rows and copies part names into partsTexts, covering at most PARTS_NO
            // rows.
            for (int i = 0; i < this.dgvPartsInfo.RowCount; i++)
            {
                // 10超えたら終了
                if (i == PARTS_NO)
                {
                    // Rows from PARTS_NO onward have no matching text box, so the handler stops
                    // there.
                    return;
                }

                // Mono では値を入れると同じ値でも（新規入力行では毎回）CellValueChanged が起きるので、入力行の番号が違うときだけ
                if (!this.dgvPartsInfo.Rows[i].IsNewRow && !Equals(this.dgvPartsInfo.Rows[i].Cells[(int)RowIndex.NO].Value, i + 1)) this.dgvPartsInfo.Rows[i].Cells[(int)RowIndex.NO].Value = i + 1;

                if (this.initFlag && this.partsTexts[i] == null)
                {
                    this.partsTexts[i].Text = "";
                }

                // A non-null name is copied into the matching box. A null name clears the box only
                // while initFlag is set; otherwise the old text stays.
                if (this.dgvPartsInfo.Rows[i].Cells[(int)RowIndex.部品名称].Value != null)
                {
                    this.partsTexts[i].Text = this.dgvPartsInfo.Rows[i].Cells[(int)RowIndex.部品名称].Value.ToString();
                    
                }
                else if (this.initFlag)
                {
                    this.partsTexts[i].Text = "";
                }
            }
        }

        /// <summary>
        /// dgvPartsInfoのユーザーによって行が削除された時に順番になるように調整
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPartsInfo_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // After a row is deleted, the rest are renumbered so that the numbers in column 1 stay
            // consecutive from 1. The input row gets no number, and a cancelled input row (Mono raises
            // this event for it) deletes nothing: a number would keep a blank row as a part.
            for (int i = 0; i < this.dgvPartsInfo.RowCount && !e.Row.IsNewRow; i++)
            {
                // Rows are numbered by position, so after deleting the second of four rows the
                // remaining rows read 1, 2, 3.
                if (!this.dgvPartsInfo.Rows[i].IsNewRow) this.dgvPartsInfo.Rows[i].Cells[(int)RowIndex.NO].Value = i + 1;
            }
        }
    }
}
