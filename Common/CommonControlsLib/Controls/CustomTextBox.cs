/*
 * Extends TextBox with a back color that follows Enabled, optional select-all on entering and
 * optional trimming on leaving. The two color fields are the source: OnEnabledChanged copies one
 * of them into BackColor, and each color setter also applies its color at once when the box is in
 * the matching state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 入力用テキストボックス（有効・無効の背景色、フォーカス時の全選択、前後空白の除去）
    /// </summary>
    public class CustomTextBox : TextBox
    {
        /// <summary>
        /// MaxLength の数え方
        /// </summary>
        public enum MaxLengthKinds
        {
            Char,
            Byte,
        }

        /// <summary>
        /// 前後の空白の除去
        /// </summary>
        public enum TrimSupportKinds
        {
            None,
            Start,
            End,
            Both,
        }

        private Color enabledBackColor = SystemColors.Window;
        private Color disabledBackColor = SystemColors.Control;

        public bool CheckOfNotInput { get; set; }
        public MaxLengthKinds MaxLengthKind { get; set; }
        public string Role { get; set; }
        public bool SelectAllOnFocus { get; set; }
        public TrimSupportKinds TrimSupport { get; set; }

        public Color EnabledBackColor
        {
            get { return enabledBackColor; }
            // While the box is disabled this only stores the color, and it appears when Enabled
            // turns true.
            set { enabledBackColor = value; if (Enabled) BackColor = value; }
        }

        public Color DisabledBackColor
        {
            get { return disabledBackColor; }
            set { disabledBackColor = value; if (!Enabled) BackColor = value; }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // BackColor is set before base.OnEnabledChanged, so EnabledChanged handlers already
            // see the new color.
            BackColor = Enabled ? enabledBackColor : disabledBackColor;
            base.OnEnabledChanged(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Select-all runs after base.OnEnter, that is after any Enter handlers.
            if (SelectAllOnFocus) SelectAll();
        }

        protected override void OnLeave(EventArgs e)
        {
            // Trimming runs before base.OnLeave, so Leave handlers read trimmed text; "  abc "
            // becomes "abc" with Both, "abc " with Start and "  abc" with End, and None leaves it
            // alone.
            if (TrimSupport == TrimSupportKinds.Both) Text = Text.Trim();
            else if (TrimSupport == TrimSupportKinds.Start) Text = Text.TrimStart();
            else if (TrimSupport == TrimSupportKinds.End) Text = Text.TrimEnd();
            base.OnLeave(e);
        }
    }
}
