/*
 * Switches a label's text color between two settable colors through Emphasis; CustomGroupBox.Clear
 * turns emphasis off.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 強調表示できるラベル
    /// </summary>
    public class CustomLabel : Label
    {
        private bool emphasis;

        /// <summary>
        /// CustomGroupBox.Clear() で文字を消すか
        /// </summary>
        public bool ClearTextWithCleared { get; set; }
        public Color EmphasisForeColor { get; set; } = Color.Red;
        public Color NormalForeColor { get; set; } = Color.Black;

        public bool Emphasis
        {
            get { return emphasis; }
            set
            {
                emphasis = value;
                // The color is copied only when Emphasis is set, so a later change to
                // EmphasisForeColor or NormalForeColor shows only at the next Emphasis assignment,
                // and ForeColor stays at its original value until Emphasis is first set.
                ForeColor = value ? EmphasisForeColor : NormalForeColor;
            }
        }
    }
}
