using System.Data;

namespace CommonProcessLib.Control.ControlData
{
    /// <summary>
    /// DataGridView のコンボボックス列1つ分の選択肢
    /// </summary>
    public class DataGridViewControlData
    {
        /// <summary>
        /// 選択肢の一覧（1列目が値、2列目があれば表示名。1列だけなら値をそのまま表示する）
        /// </summary>
        public DataTable DataTable { get; private set; }

        /// <summary>
        /// 対象の列番号
        /// </summary>
        public int ColumnIndex { get; private set; }

        /// <summary>
        /// 行の準備（SetDataTable）で選択肢を設定するか。false の列は SetComboBoxCellAuto で後から設定する
        /// </summary>
        public bool IsAutoSet { get; private set; }

        public DataGridViewControlData(DataTable dataTable, int columnIndex, bool isAutoSet)
        {
            DataTable = dataTable;
            ColumnIndex = columnIndex;
            IsAutoSet = isAutoSet;
        }
    }
}
