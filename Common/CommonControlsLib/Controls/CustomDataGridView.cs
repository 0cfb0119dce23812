using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 一覧表示用の DataGridView
    /// </summary>
    public class CustomDataGridView : DataGridView
    {
    }
}
