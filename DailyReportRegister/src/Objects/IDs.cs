using DailyReportRegister.Static;

namespace DailyReportRegister.Objects
{
    /// <summary>
    /// 日報データグリッドの列番号（StaticClass の IDX_* と同じ列）
    /// </summary>
    class IDs
    {
        /// <summary>工程</summary>
        public const int COLUMN_INDEX_PROCESS = StaticClass.IDX_工程ID;
        /// <summary>作業</summary>
        public const int COLUMN_INDEX_WORK = StaticClass.IDX_作業ID;
        /// <summary>作業詳細</summary>
        public const int COLUMN_INDEX_DETAIL = StaticClass.IDX_作業詳細ID;
        /// <summary>作業指示書No</summary>
        public const int COLUMN_INDEX_WORK_INDICATION_NO = StaticClass.IDX_作業指示書No;
        /// <summary>訪問ランク</summary>
        public const int COLUMN_INDEX_VISIT_RANK = StaticClass.IDX_訪問ランクID;
        /// <summary>開始時刻</summary>
        public const int COLUMN_INDEX_BEGINING = StaticClass.IDX_開始時刻;
        /// <summary>終了時刻</summary>
        public const int COLUMN_INDEX_ENDING = StaticClass.IDX_終了時刻;
        /// <summary>工数ID</summary>
        public const int COLUMN_INDEX_MAN_DAY_ID = StaticClass.IDX_工数ID;
        /// <summary>論理削除（0:未削除、1:削除）</summary>
        public const int COLUMN_INDEX_STATUS = StaticClass.IDX_削除フラグ;
        /// <summary>日跨ぎフラグ</summary>
        public const int COLUMN_INDEX_NEXT_DAY = StaticClass.IDX_日跨ぎフラグ;
    }
}
