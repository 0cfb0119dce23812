/*
 * Writes a work instruction sheet to an Excel file in an "Excel" folder under the current
 * directory and then shows a message naming the file. The sheet has a title, a two-column list of
 * header items, a numbered parts table, and then the part pictures laid out two to a row. The
 * ExcelObject is created for the target path, filled cell by cell, made visible and then released.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CommonProcessLib.ExcelOutput;

namespace ProcessDirective
{
    /// <summary>
    /// 作業指示書の Excel 出力。作業フォルダの Excel フォルダに
    /// 「指示書No_JOBname_得意先.xls」として書き出す
    /// </summary>
    public class OutputExcel
    {
        /// <summary>
        /// 納入日に時間を付けるか（時間の入力が無いときは false）
        /// </summary>
        public bool isTxtDelTime = true;

        /// <summary>
        /// 見出し項目（datas の並び順）
        /// </summary>
        private static readonly string[] HEADER_NAMES =
        {
            "得意先", "メーカー", "JOBname", "受注日", "納入日", "顧客担当者", "電話番号", "メールアドレス",
            "工程概要1", "工程概要2", "工程概要3", "工程概要4", "工程概要5", "納入方法",
            "入手資料1", "入手資料2", "入手資料3", "入手資料4", "データフォルダ", "備考",
            "見積金額", "外注費", "営業担当", "指示書No", "見積書No", "部品数",
        };

        /// <summary>
        /// 部品情報の列名（processData の並び順）
        /// </summary>
        private static readonly string[] PARTS_NAMES =
        {
            "部品名称", "データ名", "個数", "材質硬度", "色", "表面処理", "塗装仕様", "手配先",
        };

        private const int PICTURE_ROWS = 12;
        private const int PICTURE_COLS = 4;

        /// <summary>
        /// 作業指示書を出力する
        /// </summary>
        /// <param name="datas">見出し項目の値（26）</param>
        /// <param name="processData">部品ごとの8列</param>
        /// <param name="fileNames">部品の画像（10、空欄は画像なし）</param>
        /// <param name="gridRowCount">グリッドの行数</param>
        public void outputExcelMain(string[] datas, string[,] processData, string[] fileNames, int gridRowCount,
                                    string 指示書No, string jobName, string 得意先)
        {
            // Replaces every character that is not allowed in a file name with an underscore, so a
            // customer name containing '/' still gives a valid file name.
            string fileName = string.Format("{0}_{1}_{2}.xls", 指示書No, jobName, 得意先);
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(c, '_');
            }
            // CreateDirectory does nothing if the folder already exists, so repeated exports reuse
            // the same folder.
            string dir = Path.Combine(Directory.GetCurrentDirectory(), "Excel");
            Directory.CreateDirectory(dir);
            string filePath = Path.Combine(dir, fileName);

            ExcelObject excel = new ExcelObject(filePath, "作業指示書");
            excel.SetColumnWidth(1, 16);
            // Column 1 holds the labels and numbers; columns 2 through 9 hold the eight part
            // fields.
            for (int col = 2; col <= PARTS_NAMES.Length + 1; col++)
            {
                excel.SetColumnWidth(col, 14);
            }

            // The title goes in row 1, row 2 is left blank, and the header items start at row 3.
            int row = 1;
            excel.SetTextForRange(1, row, 1, row, "作業指示書");
            row += 2;

            // datas must have at least as many entries as HEADER_NAMES (26), or the index goes out
            // of range. A null value is written as empty.
            for (int i = 0; i < HEADER_NAMES.Length; i++, row++)
            {
                string value = datas[i] ?? "";
                // 時間の入力が無いときは納入日を日付だけにする
                if (i == 4 && !isTxtDelTime)
                {
                    // Keeps only the text before the first space of the delivery date, so "A B"
                    // becomes "A".
                    value = value.Trim().Split(' ')[0];
                }
                excel.SetTextForRange(1, row, 1, row, HEADER_NAMES[i]);
                excel.SetTextForRange(2, row, 2, row, value);
            }
            row++;

            excel.SetTextForRange(1, row, 1, row, "No");
            for (int col = 0; col < PARTS_NAMES.Length; col++)
            {
                excel.SetTextForRange(col + 2, row, col + 2, row, PARTS_NAMES[col]);
            }
            row++;
            // Each row of processData needs at least eight columns. The "No" column numbers the
            // rows from 1.
            for (int i = 0; i < processData.GetLength(0); i++, row++)
            {
                excel.SetTextForRange(1, row, 1, row, (i + 1).ToString());
                for (int col = 0; col < PARTS_NAMES.Length; col++)
                {
                    excel.SetTextForRange(col + 2, row, col + 2, row, processData[i, col] ?? "");
                }
            }
            row++;

            // 部品の画像を2列で並べる（見出しは部品の番号）
            int placed = 0;
            for (int i = 0; i < fileNames.Length; i++)
            {
                if (string.IsNullOrEmpty(fileNames[i]) || !File.Exists(fileNames[i]))
                {
                    continue;
                }
                // The picture grid counts only the images actually placed, so skipped files leave
                // no gap. For example, placed 0 gives top=row and left=1, placed 1 gives left=6,
                // and placed 2 starts a new band at top=row+13.
                int top = row + (placed / 2) * (PICTURE_ROWS + 1);
                int left = 1 + (placed % 2) * (PICTURE_COLS + 1);
                excel.SetTextForRange(left, top, left, top, string.Format("部品{0}", i + 1));
                // Each picture fills four columns and eleven rows under its label, leaving one
                // spare row and column before the next picture.
                excel.SetPictureForRange(left, top + 1, left + PICTURE_COLS - 1, top + PICTURE_ROWS - 1, fileNames[i]);
                placed++;
            }

            excel.Visible(true);
            excel.Release();

            MessageBox.Show(string.Format("Excelファイルを出力しました。\n{0}", filePath), Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }
    }
}
