/*
 * Deletes and inserts 作業予定設定テーブル rows through a caller-supplied PostgreSQLAccessor, so each
 * statement joins whatever connection and transaction that accessor currently has. The SQL uses
 * lowercase column names, while the data type uses uppercase ID and SEQ properties.
 */
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonClassLib.Accessor.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 作業予定設定テーブルのアクセサ（呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public class 作業予定設定テーブルTableAccessor
    {
        private readonly PostgreSQLAccessor db;

        public 作業予定設定テーブルTableAccessor(PostgreSQLAccessor db)
        {
            this.db = db;
        }

        /// <summary>
        /// 社員の作業予定をすべて削除する（削除した行数）
        /// </summary>
        public int DeleteByKey(int 社員ID)
        {
            return db.Execute("DELETE FROM 作業予定設定テーブル WHERE 社員id = @p0", 社員ID);
        }

        /// <summary>
        /// 社員の作業予定のうち SEQ の行を削除する（削除した行数）
        /// </summary>
        public int DeleteByKey2(int 社員ID, int SEQ)
        {
            // Both conditions must match, so a SEQ that does not exist for that 社員ID deletes
            // nothing and returns 0.
            return db.Execute("DELETE FROM 作業予定設定テーブル WHERE 社員id = @p0 AND seq = @p1", 社員ID, SEQ);
        }

        public int Insert(作業予定設定テーブルTableDataSetType data)
        {
            // The arguments must stay in the same order as the column list to land in @p0…@p6;
            // null properties are written as SQL NULL.
            return db.Execute("INSERT INTO 作業予定設定テーブル (社員id, seq, 工程id, 作業id, 作業詳細id, 作業指示書no, 訪問ランクid)" +
                " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                data.社員ID, data.SEQ, data.工程ID, data.作業ID, data.作業詳細ID, data.作業指示書No, data.訪問ランクID);
        }
    }
}
