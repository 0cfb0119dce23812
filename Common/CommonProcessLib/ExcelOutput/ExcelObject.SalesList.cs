/*
 * Draws thin borders round every cell of a range while keeping each cell's existing look. Bordered
 * styles are cached by the index of the original style, so repeated calls reuse them instead of
 * adding a new style for every cell.
 */
using System.Collections.Generic;
using NPOI.SS.UserModel;

namespace CommonProcessLib.ExcelOutput
{
    public partial class ExcelObject
    {
        /// <summary>
        /// 元の書式ごとの、罫線を付けた書式
        /// </summary>
        private readonly Dictionary<short, ICellStyle> lineStyles = new Dictionary<short, ICellStyle>();

        /// <summary>
        /// 範囲の各セルを細線の罫線で囲む
        /// </summary>
        public void SetLine(int col1, int row1, int col2, int row2)
        {
            foreach (ICell cell in GetCells(col1, row1, col2, row2))
            {
                ICellStyle style;
                // Keyed by the cell's current style index, so cells that share a style also share
                // one bordered copy. A cell whose style is already a bordered copy gets a further
                // copy of it, with the same borders.
                if (!lineStyles.TryGetValue(cell.CellStyle.Index, out style))
                {
                    style = book.CreateCellStyle();
                    // CloneStyleFrom carries over font, fill and number format, so only the
                    // borders change.
                    style.CloneStyleFrom(cell.CellStyle);
                    style.BorderTop = BorderStyle.Thin;
                    style.BorderBottom = BorderStyle.Thin;
                    style.BorderLeft = BorderStyle.Thin;
                    style.BorderRight = BorderStyle.Thin;
                    lineStyles.Add(cell.CellStyle.Index, style);
                }
                cell.CellStyle = style;
            }
        }
    }
}
