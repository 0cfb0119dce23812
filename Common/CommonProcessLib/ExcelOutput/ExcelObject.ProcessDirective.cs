/*
 * Creates a fresh .xls workbook with one sheet and adds picture and column-width helpers that act
 * on the sheet being written. The new sheet is both the write target and the template, so a later
 * ExcelSheetCopy() duplicates it. Nothing reaches disk until Save runs.
 */
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace CommonProcessLib.ExcelOutput
{
    /// <summary>
    /// 新しいブックの作成と画像の貼り付け（作業指示書の出力）
    /// </summary>
    public partial class ExcelObject
    {
        /// <summary>
        /// シートが1枚の新しいブックを作る（Visible(true) で filePath に書き出す）
        /// </summary>
        public ExcelObject(string filePath, string sheetName)
        {
            this.filePath = filePath.Replace('\\', Path.DirectorySeparatorChar);
            book = new HSSFWorkbook();
            activeSheet = book.CreateSheet(sheetName);
            templateSheet = activeSheet;
        }

        /// <summary>
        /// JPEG 画像を範囲（左上のセルから右下のセルまで）に合わせて貼る
        /// </summary>
        public void SetPictureForRange(int col1, int row1, int col2, int row2, string imagePath)
        {
            int index = book.AddPicture(File.ReadAllBytes(imagePath.Replace('\\', Path.DirectorySeparatorChar)), PictureType.JPEG);
            IDrawing drawing = activeSheet.DrawingPatriarch ?? activeSheet.CreateDrawingPatriarch();
            // The anchor takes zero-based corners. The end column and row are passed without
            // subtracting one, so the picture reaches the far edge of the last cell. For example,
            // cells 1,1 to 3,2 give 0,0 to 3,2.
            drawing.CreatePicture(new HSSFClientAnchor(0, 0, 0, 0, col1 - 1, row1 - 1, col2, row2), index);
        }

        /// <summary>
        /// 列の幅（文字数）
        /// </summary>
        public void SetColumnWidth(int col, int chars)
        {
            // Width is in 1/256 of a character, so 10 characters become 2560.
            activeSheet.SetColumnWidth(col - 1, chars * 256);
        }
    }
}
