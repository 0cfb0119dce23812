using System;
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 未入力（null）を持てる日付入力
    /// </summary>
    public class CustomDateTimePicker : DateTimePicker
    {
        /// <summary>
        /// 表示書式
        /// </summary>
        public enum OriginalFormatForDateValues
        {
            None,
            ｙｙｙｙＭＭｄｄ,
            Simple,
        }

        private OriginalFormatForDateValues originalFormatForDate;
        private bool isNull;

        public bool CheckOfNotInput { get; set; }
        public bool NullValueSupport { get; set; }
        public string Role { get; set; }

        public OriginalFormatForDateValues OriginalFormatForDate
        {
            get { return originalFormatForDate; }
            set
            {
                originalFormatForDate = value;
                if (value == OriginalFormatForDateValues.ｙｙｙｙＭＭｄｄ)
                {
                    Format = DateTimePickerFormat.Custom;
                    CustomFormat = "yyyy年MM月dd日";
                }
            }
        }

        /// <summary>
        /// 日付（NullValueSupport のときは未入力を null で表す）
        /// </summary>
        public new DateTime? Value
        {
            get { return NullValueSupport && isNull ? (DateTime?)null : base.Value; }
            set
            {
                isNull = value == null;
                if (value != null) base.Value = value.Value;
            }
        }
    }
}
