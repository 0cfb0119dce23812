/*
 * Pairs a grid cell's raw value with its display text; getDataGridViewData builds one per cell,
 * and both fields are public and mutable.
 */
namespace CommonProcessLib.Control.Data
{
    /// <summary>
    /// DataGridView のセル1つの値（code: セルの値、value: 表示文字列。空のセルは ""）
    /// </summary>
    public class DataGridViewData
    {
        public object code;
        public string value;

        public DataGridViewData(object code, string value)
        {
            this.code = code;
            this.value = value;
        }
    }
}
