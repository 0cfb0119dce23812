using System.Drawing;
using DailyReportRegister.SubForm;
using System.Windows.Forms;

namespace DailyReportRegister.Static
{
    /// <summary>
    /// Column positions of the detail grid, read as plain indices, so each value must match the
    /// order of the grid's columns.
    /// </summary>
    class StaticClass
    {
        /// <summary>
        /// 工程ID
        /// </summary>
        public const int IDX_工程ID = 0;

        /// <summary>
        /// 作業ID
        /// </summary>
        public const int IDX_作業ID = 1;

        /// <summary>
        /// 作業詳細ID
        /// </summary>
        public const int IDX_作業詳細ID = 2;

        /// <summary>
        /// 作業指示書No
        /// </summary>
        public const int IDX_作業指示書No = 3;

        /// <summary>
        /// 訪問ランクID
        /// </summary>
        public const int IDX_訪問ランクID = 4;

        /// <summary>
        /// 開始時刻
        /// </summary>
        public const int IDX_開始時刻 = 5;

        /// <summary>
        /// 終了時刻
        /// </summary>
        public const int IDX_終了時刻 = 6;
        /// <summary>
        /// 工数
        /// </summary>
        public const int IDX_工数ID = 7;

        /// <summary>
        /// 削除フラグ
        /// </summary>
        public const int IDX_削除フラグ = 8;


        /// <summary>
        /// 日跨ぎフラグ
        /// </summary>
        public const int IDX_日跨ぎフラグ = 9;

        /// <summary>
        /// マスタ以外で、画面に必要な明細上の項目数
        /// </summary>
        public const int COLS_MAX = 8;

        /// <summary>
        /// 警告時の背景色
        /// </summary>
        public static Color ALERT_COLOR = Color.Red;


        /// <summary>
        /// 削除時の背景色
        /// </summary>
        public static Color DELETE_COLOR = Color.Gray;

    }
}
