using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 書式付き入力（時刻 "90:00" など）
    /// </summary>
    public class CustomMaskedTextBox : MaskedTextBox
    {
        /// <summary>
        /// 入力を ValidatingType の値に変換する（変換できなければ null。Mono の MaskedTextBox には無い）
        /// </summary>
        public new object ValidateText()
        {
            try
            {
                return ValidatingType == null ? null
                    : System.ComponentModel.TypeDescriptor.GetConverter(ValidatingType).ConvertFromString(Text);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
