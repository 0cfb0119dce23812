/*
 * Names the rounding choices for numeric input, nested in an interface; the implicit values are
 * Round 0, Truncate 1 and RoundUp 2.
 */
namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 数値入力の端数の扱い
    /// </summary>
    public interface IFractionProcessingKind
    {
        /// <summary>
        /// 四捨五入・切り捨て・切り上げ
        /// </summary>
        public enum FractionProcessingKind
        {
            Round,
            Truncate,
            RoundUp,
        }
    }
}
