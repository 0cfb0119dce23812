/*
 * Clears every input nested anywhere inside the group box with one call, walking the control tree
 * depth first.
 */
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 中の入力欄をまとめて消せるグループボックス
    /// </summary>
    public class CustomGroupBox : GroupBox
    {
        /// <summary>
        /// 中のコンボボックス・テキスト・ラベルを空にし、強調を解く
        /// </summary>
        public void Clear()
        {
            Clear(Controls);
        }

        private static void Clear(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                // Checks run in this order, and any other control, such as a date picker, keeps
                // its value.
                if (control is CustomComboBox)
                {
                    ((CustomComboBox)control).Clear();
                }
                else if (control is TextBoxBase)
                {
                    control.Text = "";
                }
                else if (control is CustomLabel)
                {
                    var label = (CustomLabel)control;
                    label.Emphasis = false;
                    if (label.ClearTextWithCleared) label.Text = "";
                }
                // Recursion runs for every child, matched or not, so inputs inside nested panels
                // or group boxes are cleared too.
                Clear(control.Controls);
            }
        }
    }
}
