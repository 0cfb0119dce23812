/*
 * Holds the search half of 業務マスターTableAccessor. Each public search builds a WHERE clause and
 * passes it to Select, which runs the query ordered by 指示書no and stores the rows for getData. Any
 * error is turned into an empty result and false.
 */
using System;
using System.Collections.Generic;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonClassLib.Accessor.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 業務マスターの検索（結果は getData() で受け取る）
    /// </summary>
    public partial class 業務マスターTableAccessor
    {
        /// <summary>
        /// Holds the latest search result and is replaced by every search.
        /// </summary>
        private List<業務マスターTableDataSetType> selected = new List<業務マスターTableDataSetType>();

        /// <summary>
        /// 入力日がその日の作業指示書を検索する（失敗したら false）
        /// </summary>
        public bool SelectByInputDay(DateTime inputDay)
        {
            // The time of day is dropped and the upper bound is the next midnight, exclusive, so
            // any 入力日 within that calendar day matches.
            return Select("WHERE 入力日 >= @p0 AND 入力日 < @p1", inputDay.Date, inputDay.Date.AddDays(1));
        }

        /// <summary>
        /// 指示書NOの作業指示書を検索する（失敗したら false）
        /// </summary>
        public bool SelectByDirectionsNO(string 指示書NO)
        {
            return Select("WHERE 指示書no = @p0", 指示書NO);
        }

        /// <summary>
        /// 直前の検索の結果
        /// </summary>
        public List<業務マスターTableDataSetType> getData()
        {
            return selected;
        }

        private bool Select(string where, params object[] values)
        {
            try
            {
                // The WHERE text is concatenated into the statement, while the values are bound as
                // @p0, @p1 ….
                selected = db.Query<業務マスターTableDataSetType>("SELECT * FROM 業務マスター " + where + " ORDER BY 指示書no", values);
                return true;
            }
            catch (Exception)
            {
                // On any failure the earlier result is replaced by an empty list, so getData never
                // returns rows from a previous search.
                selected = new List<業務マスターTableDataSetType>();
                return false;
            }
        }
    }
}
