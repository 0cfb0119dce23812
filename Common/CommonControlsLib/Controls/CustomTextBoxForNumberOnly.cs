/*
 * Limits a CustomTextBox to numeric typing by filtering key presses, and exposes the text as a
 * nullable double.
 */
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 数字だけを入力するテキストボックス（MinusValueSupport で "-"、FloatOffset が 1 以上で "." も入る）
    /// </summary>
    public class CustomTextBoxForNumberOnly : CustomTextBox
    {
        public bool CommaValueSupport { get; set; }
        public short FloatOffset { get; set; }
        public short IntegerOffset { get; set; }
        public bool MinusValueSupport { get; set; }
        public IFractionProcessingKind.FractionProcessingKind FractionProcessingKind { get; set; }

        /// <summary>
        /// 入力された数値（空なら null）
        /// </summary>
        public double? Value
        {
            // Commas are removed before a current-culture parse, so "1,234.5" gives 1234.5, while
            // "" or a lone "-" gives null.
            get { double value; return double.TryParse(Text.Replace(",", ""), out value) ? value : (double?)null; }
            // Setting writes the default ToString form without grouping, so 1234.5 becomes
            // "1234.5" and null becomes "".
            set { Text = value.HasValue ? value.Value.ToString() : ""; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Digits and backspace always pass, '-' only with MinusValueSupport and '.' only when
            // FloatOffset is 1 or more; any other key is marked Handled before base runs, so it
            // never reaches the text.
            if (!char.IsDigit(c) && c != '\b' && !(c == '-' && MinusValueSupport) && !(c == '.' && FloatOffset > 0))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
