/*
 * Reads, deletes and inserts 日報データテーブル rows keyed by 工数id on the caller's PostgreSQLAccessor.
 * SelectByKey stores its result for the getData overloads, replacing any earlier result.
 */
using System.Collections.Generic;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonClassLib.Accessor.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 日報データテーブルのアクセサ（呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public class 日報データテーブルTableAccessor
    {
        private readonly PostgreSQLAccessor db;
        /// <summary>
        /// Initialised empty, so getData never returns null before the first read.
        /// </summary>
        private List<日報データテーブルTableDataSetType> datas = new List<日報データテーブルTableDataSetType>();

        public 日報データテーブルTableAccessor(PostgreSQLAccessor db)
        {
            this.db = db;
        }

        /// <summary>
        /// 工数IDの行を読む（結果は getData で取る）
        /// </summary>
        public bool SelectByKey(int 工数ID)
        {
            datas = db.Query<日報データテーブルTableDataSetType>("SELECT * FROM 日報データテーブル WHERE 工数id = @p0", 工数ID);
            // Returns true whatever the row count; an unknown 工数ID leaves an empty list.
            return true;
        }

        public List<日報データテーブルTableDataSetType> getData()
        {
            return datas;
        }

        public 日報データテーブルTableDataSetType getData(int index)
        {
            // Throws when index is past the end of the stored result.
            return datas[index];
        }

        /// <summary>
        /// 削除した行数
        /// </summary>
        public int DeleteByKey(int 工数ID)
        {
            return db.Execute("DELETE FROM 日報データテーブル WHERE 工数id = @p0", 工数ID);
        }

        public int Insert(日報データテーブルTableDataSetType data)
        {
            // The eleven values map to @p0…@p10 in the order of the column list; null properties
            // are written as SQL NULL.
            return db.Execute("INSERT INTO 日報データテーブル (工数id, 社員id, 工程id, 作業id, 作業詳細id, 作業指示書no, 訪問ランクid," +
                " 開始時刻, 終了時刻, 最終更新者, 最終更新日時) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                data.工数ID, data.社員ID, data.工程ID, data.作業ID, data.作業詳細ID, data.作業指示書No, data.訪問ランクID,
                data.開始時刻, data.終了時刻, data.最終更新者, data.最終更新日時);
        }
    }
}
