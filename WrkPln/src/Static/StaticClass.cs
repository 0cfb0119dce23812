using System;

using System.Drawing;

namespace WrkPln.Static
{
    /// <summary>
    /// Column indices must match the order of the grid's columns; COLS_MAX is the total count, 6,
    /// including the deletion flag.
    /// </summary>
    class StaticClass
    {
        #region 定数
       
        /// <summary>
        /// 作業予定変更DataGridView
        /// 工程IDのカラム
        /// </summary>
        public const Int32 IDX_工程ID = 0;

        /// <summary>
        /// 作業予定変更DataGridView
        /// 作業IDのカラム
        /// </summary>
        public const Int32 IDX_作業ID = 1;

        /// <summary>
        /// 作業予定変更DataGridView
        /// 作業詳細IDのカラム
        /// </summary>
        public const Int32 IDX_作業詳細ID = 2;

        /// <summary>
        /// 作業予定変更DataGridView
        /// 作業指示書Noのカラム
        /// </summary>
        public const Int32 IDX_作業指示書No = 3;

        /// <summary>
        /// 作業予定変更DataGridView
        /// 訪問ランクID
        /// </summary>
        public const Int32 IDX_訪問ランクID = 4;

        /// <summary>
        /// 作業予定変更DataGridView
        /// 削除フラグのカラム
        /// </summary>
        public const Int32 IDX_削除フラグ = 5;

        /// <summary>
        /// 作業予定変更DataGridView
        /// 作業予定データセット以外を含めたカラム数
        /// </summary>
        public const Int32 COLS_MAX = 6;

        #endregion

        /// <summary>
        /// 背景が赤になります
        /// </summary>
        public static Color ALERT_COLOR = Color.Red;

        /// <summary>
        /// 削除行の背景色
        /// </summary>
        public static Color DELETE_COLOR = Color.Gray;
    }
}
