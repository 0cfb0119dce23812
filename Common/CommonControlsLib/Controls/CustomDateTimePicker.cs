/*
 * Adds null support, preset formats and an empty-format fallback to DateTimePicker. A private
 * isNull flag records that null was assigned, while the base control always keeps a real date, so
 * Value reports null only when NullValueSupport is on and the flag is set. Text shares that flag,
 * because its setter goes through Value.
 */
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
                // Setting None changes only the stored field and leaves Format and CustomFormat as
                // they were.
                if (value == OriginalFormatForDateValues.ｙｙｙｙＭＭｄｄ)
                {
                    Format = DateTimePickerFormat.Custom;
                    CustomFormat = "yyyy年MM月dd日";
                }
                else if (value == OriginalFormatForDateValues.Simple)
                {
                    Format = DateTimePickerFormat.Custom;
                    CustomFormat = "yyyy/MM/dd";
                }
            }
        }

        /// <summary>
        /// 独自書式（空のときは Windows と同じく現在のカルチャの短い日付で表示する。Mono は空だと何も表示しない）
        /// </summary>
        public new string CustomFormat
        {
            get { return base.CustomFormat; }
            // Because of the fallback, the getter never returns empty after a set; for example,
            // setting "" under ja-JP stores "yyyy/MM/dd".
            set { base.CustomFormat = string.IsNullOrEmpty(value) ? System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern : value; }
        }

        /// <summary>
        /// 日付（NullValueSupport のときは未入力を null で表す）
        /// </summary>
        public new DateTime? Value
        {
            // With NullValueSupport off, assigning null still reads back as the last real date
            // held in base.Value.
            get { return NullValueSupport && isNull ? (DateTime?)null : base.Value; }
            set
            {
                isNull = value == null;
                // Null leaves base.Value untouched, so the picker keeps showing the previous date;
                // a date outside MinDate to MaxDate throws from the base setter.
                if (value != null) base.Value = value.Value;
            }
        }

        /// <summary>
        /// 日付の文字列（設定は書式によらず現在のカルチャで読む。空なら現在日時）
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            // Any set through Text clears isNull, and text that DateTime.Parse cannot read throws
            // FormatException.
            set { Value = string.IsNullOrEmpty(value) ? DateTime.Now : DateTime.Parse(value); }
        }
    }
}
