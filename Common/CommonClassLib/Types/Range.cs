/*
 * Holds a start and an end of any type; nothing checks their order, and both start at default(T).
 */
namespace CommonClassLib.Types
{
    /// <summary>
    /// 開始と終了の組
    /// </summary>
    public class Range<T>
    {
        public T Start { get; set; }
        public T End { get; set; }
    }
}
