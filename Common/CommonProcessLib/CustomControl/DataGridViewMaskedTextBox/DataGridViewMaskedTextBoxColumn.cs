/*
 * Adds a DataGridView column whose cells are edited in a MaskedTextBox. The column carries the
 * mask, and when editing starts the cell copies the grid style, the mask and the current text into
 * the editing control. The control reports its text with blanks for empty positions and marks the
 * cell dirty on every change. The cell commits a mask with no entered characters as an empty
 * string.
 */
using System;
using System.Windows.Forms;

namespace CommonProcessLib.CustomControl.DataGridViewMaskedTextBox
{
    /// <summary>
    /// マスク付きで入力する DataGridView の列。値は入力したままの文字列
    /// （未入力の "0000/00/00" は "    /  /"）
    /// </summary>
    public class DataGridViewMaskedTextBoxColumn : DataGridViewColumn
    {
        /// <summary>
        /// Every new cell of this column is created from a DataGridViewMaskedTextBoxCell template.
        /// </summary>
        public DataGridViewMaskedTextBoxColumn() : base(new DataGridViewMaskedTextBoxCell())
        {
        }

        /// <summary>
        /// 入力マスク（MaskedTextBox.Mask と同じ書式）
        /// </summary>
        public string Mask { get; set; } = "";

        public override object Clone()
        {
            // base.Clone does not know Mask, so it is copied here; without this, a column made by
            // Clone would lose its mask.
            var column = (DataGridViewMaskedTextBoxColumn)base.Clone();
            column.Mask = Mask;
            return column;
        }
    }

    /// <summary>
    /// マスク付き入力のセル
    /// </summary>
    public class DataGridViewMaskedTextBoxCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get { return typeof(DataGridViewMaskedTextBoxEditingControl); }
        }

        public override Type ValueType
        {
            // Values are always stored as strings.
            get { return typeof(string); }
        }

        /// <summary>
        /// 数字が1つも入っていないマスク（"    /  /" など）は空の文字列として確定する
        /// （Mono は値の確定より前に CellValidated を起こすため、画面側の空文字への置き換えが効かない）
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            string text = formattedValue as string;
            // Only spaces and the literals / : - . are trimmed, so "    /  /" commits "" while
            // "12/  /" keeps its text.
            if (text != null && text.Trim(' ', '/', ':', '-', '.') == "")
            {
                return "";
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono の基底（テキストボックスのセル）は編集コントロールを TextBox に置き換えるので呼ばない
            if (Type.GetType("Mono.Runtime") == null)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            }
            // The cast holds because EditType makes the grid create this control type.
            var control = (DataGridViewMaskedTextBoxEditingControl)DataGridView.EditingControl;
            control.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
            var column = OwningColumn as DataGridViewMaskedTextBoxColumn;
            // The mask is set before Text so the text is laid into it; a cell outside a masked
            // column gets no mask.
            control.Mask = column == null ? "" : column.Mask;
            // A null or non-string formatted value starts the editor empty.
            control.Text = initialFormattedValue as string ?? "";
        }
    }

    /// <summary>
    /// セルの編集に使う MaskedTextBox（空きの桁は空白で返す）
    /// </summary>
    public class DataGridViewMaskedTextBoxEditingControl : MaskedTextBox, IDataGridViewEditingControl
    {
        /// <summary>
        /// Set by every text change and reset by the grid through EditingControlValueChanged.
        /// </summary>
        private bool valueChanged;

        public DataGridViewMaskedTextBoxEditingControl()
        {
            // Empty positions show as spaces and Text includes prompts and literals, so an empty
            // mask such as "0000/00/00" reads "    /  /", which ParseFormattedValue commits as "".
            PromptChar = ' ';
            TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            get { return Text; }
            set { Text = value as string ?? ""; }
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.IBeam; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Arrow keys for the caret, Home, End and Delete stay in the control for moving within
            // the text; any other key goes to the grid whenever the grid wants it, such as Up or
            // Enter.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll) SelectAll();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Marks the current cell dirty so the grid commits the edited text when editing ends.
            valueChanged = true;
            if (EditingControlDataGridView != null)
            {
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
