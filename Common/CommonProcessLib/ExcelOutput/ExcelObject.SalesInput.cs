/*
 * Adds sheet operations by one-based position: copying a sheet into its own slot, switching the
 * write target, counting sheets, protecting the write target and saving. Each switch also makes
 * that sheet the only selected and active one, so the saved file opens on it.
 */
using NPOI.SS.UserModel;

namespace CommonProcessLib.ExcelOutput
{
    public partial class ExcelObject
    {
        /// <summary>
        /// sheetIndex 番目（1始まり）のシートをコピーしてその位置に入れ（元は1つ後ろへ）、コピーを書き込み先にする
        /// </summary>
        public void ExcelSheetCopy(int sheetIndex)
        {
            ISheet copy = book.CloneSheet(sheetIndex - 1);
            // CloneSheet appends the copy at the end. Moving it to sheetIndex - 1 pushes the
            // original and every later sheet back by one. For example, copying sheet 2 of 3 puts
            // the copy at 2 and the original at 3.
            book.SetSheetOrder(copy.SheetName, sheetIndex - 1);
            activeSheet = copy;
            SelectSheet(activeSheet);
        }

        public int getSheetCount()
        {
            return book.NumberOfSheets;
        }

        /// <summary>
        /// sheetIndex 番目（1始まり）のシートを書き込み先にする
        /// </summary>
        public void ActivateSheet(int sheetIndex)
        {
            // A position outside 1 to getSheetCount() has no sheet in the book.
            activeSheet = book.GetSheetAt(sheetIndex - 1);
            SelectSheet(activeSheet);
        }

        /// <summary>
        /// 書き込み先のシートをパスワードで保護する。空なら保護を解除する
        /// </summary>
        public void setSheetProtection(string password)
        {
            activeSheet.ProtectSheet(string.IsNullOrEmpty(password) ? null : password);
        }

        public void ExcelSave()
        {
            Save();
        }
    }
}
