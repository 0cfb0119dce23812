/*
 * Wraps an NPOI .xls workbook and keeps one sheet as the write target. Every cell, range, naming
 * and copy call works on that sheet. Rows and cells are created on demand, so writing anywhere on
 * a blank sheet works. Fill styles are cached by palette color. Sheet switches go through
 * SelectSheet, so exactly one sheet is selected and active when the book is written back to
 * filePath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

namespace CommonProcessLib.ExcelOutput
{
    /// <summary>
    /// .xls ブックの編集（NPOI）。行・列は1始まり、X が列。
    /// 書いた内容は Visible(true) / ExcelSave() でブックのファイルへ保存する
    /// </summary>
    public partial class ExcelObject
    {
        private readonly string filePath;
        private HSSFWorkbook book;
        /// <summary>
        /// Fill styles keyed by palette index, shared by every range painted that color.
        /// </summary>
        private readonly Dictionary<short, ICellStyle> fillStyles = new Dictionary<short, ICellStyle>();

        /// <summary>
        /// 開いたときに選ばれていたシート（コピー元のテンプレート）
        /// </summary>
        private ISheet templateSheet;

        /// <summary>
        /// 書き込み先のシート
        /// </summary>
        private ISheet activeSheet;

        /// <param name="visible">表示するか（表示する画面が無いので使わない）</param>
        /// <param name="displayAlerts">確認を表示するか（使わない）</param>
        /// <param name="filePath">開くブック</param>
        public ExcelObject(bool visible, bool displayAlerts, string filePath)
        {
            // Backslashes become the platform separator, so Windows-style paths also work where
            // the separator is '/'.
            this.filePath = filePath.Replace('\\', Path.DirectorySeparatorChar);
            // The stream closes right after loading, so the file is not held open while editing.
            // Save later overwrites it.
            using (var stream = new FileStream(this.filePath, FileMode.Open, FileAccess.Read))
            {
                book = new HSSFWorkbook(stream);
            }
            // Starts on the sheet that was active when the file was last saved. That sheet also
            // becomes the template for ExcelSheetCopy().
            activeSheet = book.GetSheetAt(book.ActiveSheetIndex);
            templateSheet = activeSheet;
        }

        /// <summary>
        /// 選ばれているシートの名前
        /// </summary>
        public string GetActivateBookName()
        {
            return activeSheet.SheetName;
        }

        private ICell GetCell(int col, int row)
        {
            // Converts the one-based column and row to NPOI's zero-based ones, and creates the row
            // and cell when they are missing, so the caller always gets a cell.
            IRow sheetRow = activeSheet.GetRow(row - 1) ?? activeSheet.CreateRow(row - 1);
            return sheetRow.GetCell(col - 1) ?? sheetRow.CreateCell(col - 1);
        }

        private IEnumerable<ICell> GetCells(int col1, int row1, int col2, int row2)
        {
            // Corners may be given in either order, because Min and Max normalise them. For
            // example, (3,5)-(1,2) covers columns 1 to 3 and rows 2 to 5. Cells are yielded row by
            // row.
            for (int row = Math.Min(row1, row2); row <= Math.Max(row1, row2); row++)
            {
                for (int col = Math.Min(col1, col2); col <= Math.Max(col1, col2); col++)
                {
                    yield return GetCell(col, row);
                }
            }
        }

        public void SetTextForRange(int col1, int row1, int col2, int row2, string text)
        {
            // Every cell in the range gets the same string as a text value.
            foreach (ICell cell in GetCells(col1, row1, col2, row2))
            {
                cell.SetCellValue(text);
            }
        }

        /// <summary>
        /// 範囲を色名（"Red" などの色の名前、または "#RRGGBB"）で塗る
        /// </summary>
        public void SetColorForRange(int col1, int row1, int col2, int row2, string colorName)
        {
            System.Drawing.Color color = System.Drawing.ColorTranslator.FromHtml(colorName);
            // .xls cells hold only palette colors, so the requested color is mapped to the nearest
            // entry in the workbook palette. Two close colors can end up on the same index.
            HSSFColor similar = book.GetCustomPalette().FindSimilarColor(color.R, color.G, color.B);
            short index = similar.Indexed;
            ICellStyle style;
            // The cached style sets only the fill. Painting replaces the cell's whole style, so
            // its font, borders and number format return to defaults.
            if (!fillStyles.TryGetValue(index, out style))
            {
                style = book.CreateCellStyle();
                style.FillForegroundColor = index;
                style.FillPattern = FillPattern.SolidForeground;
                fillStyles.Add(index, style);
            }
            foreach (ICell cell in GetCells(col1, row1, col2, row2))
            {
                cell.CellStyle = style;
            }
        }

        /// <summary>
        /// テンプレートのシートを末尾にコピーし、コピーを書き込み先にする
        /// </summary>
        public void ExcelSheetCopy()
        {
            // Clones the template, not the current write target. Repeated calls therefore give
            // fresh copies of the original layout even after earlier copies were edited.
            // CloneSheet places the copy last.
            activeSheet = book.CloneSheet(book.GetSheetIndex(templateSheet));
            SelectSheet(activeSheet);
        }

        private void SelectSheet(ISheet sheet)
        {
            int index = book.GetSheetIndex(sheet);
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                // Clears the selection flag on every other sheet, so only one sheet is selected
                // when the file is opened.
                book.GetSheetAt(i).IsSelected = i == index;
            }
            book.SetActiveSheet(index);
        }

        public void SetSheetName(string name)
        {
            // Renames the write target wherever it now sits in the book.
            book.SetSheetName(book.GetSheetIndex(activeSheet), name);
        }

        public void DeleteSheet(string sheetName)
        {
            int index = book.GetSheetIndex(sheetName);
            // Checked before removal, because removing a sheet shifts the indices after it.
            bool active = book.GetSheetIndex(activeSheet) == index;
            book.RemoveSheetAt(index);
            // Falls back to the first sheet when the write target itself was removed, or when it
            // can no longer be found in the book.
            if (active || book.GetSheetIndex(activeSheet) < 0)
            {
                activeSheet = book.GetSheetAt(0);
            }
            // Runs in every case, because removal shifts indices and the active index must be set
            // again.
            SelectSheet(activeSheet);
        }

        /// <summary>
        /// 表計算ソフトは無いので、出来上がったブックをファイルに書き出して利用者に渡す
        /// </summary>
        public void Visible(bool visible)
        {
            // Only true writes the file. False does nothing.
            if (visible)
            {
                Save();
            }
        }

        private void Save()
        {
            // FileMode.Create replaces any existing file, so the output overwrites what was at
            // filePath, including the book it was opened from.
            using (var stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
        }

        /// <summary>
        /// 保存せずに閉じる
        /// </summary>
        public void CloseBook()
        {
            // Nothing is written. Every other method uses book, so none can be called after this.
            book = null;
        }

        public void Release()
        {
            // After this, cell and sheet calls have no sheet to work on, since activeSheet is
            // null.
            fillStyles.Clear();
            activeSheet = null;
            templateSheet = null;
        }
    }
}
