/*
 * Reads, deletes and inserts 工数詳細マスター rows on the caller's PostgreSQLAccessor. The two Select
 * methods replace an internal result list that the getData overloads then return, so a read must
 * come before getData, and each new read discards the previous result. Rows are mapped to
 * 工数詳細マスターTableDataSetType by case-insensitive column name.
 */
using System;
using System.Collections.Generic;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonClassLib.Accessor.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 工数詳細マスターのアクセサ（呼び出し元の接続・トランザクション上で動く）
    /// </summary>
    public class 工数詳細マスターTableAccessor
    {
        private readonly PostgreSQLAccessor db;
        /// <summary>
        /// Starts empty, so getData before any Select returns an empty list rather than null.
        /// </summary>
        private List<工数詳細マスターTableDataSetType> datas = new List<工数詳細マスターTableDataSetType>();

        public 工数詳細マスターTableAccessor(PostgreSQLAccessor db)
        {
            this.db = db;
        }

        /// <summary>
        /// 工数詳細IDの行を読む（結果は getData で取る）
        /// </summary>
        public bool SelectByKey(int 工数詳細ID)
        {
            datas = db.Query<工数詳細マスターTableDataSetType>("SELECT * FROM 工数詳細マスター WHERE 工数詳細id = @p0", 工数詳細ID);
            // Always returns true, even when no row matched; callers check getData().Count
            // instead.
            return true;
        }

        /// <summary>
        /// 工数ID・工程(NO3)・作業(NO4)・開始時間の行を読む。行があれば true
        /// </summary>
        public bool SelectByKey2(int 工数ID, int NO3, int NO4, DateTime 開始時間)
        {
            datas = db.Query<工数詳細マスターTableDataSetType>(
                "SELECT * FROM 工数詳細マスター WHERE 工数id = @p0 AND no3 = @p1 AND no4 = @p2 AND 開始時間 = @p3 ORDER BY 工数詳細id",
                工数ID, NO3, NO4, 開始時間);
            // Ordering by 工数詳細id makes getData(0) the lowest id when several rows share the key;
            // the result is false when nothing matched.
            return datas.Count != 0;
        }

        public List<工数詳細マスターTableDataSetType> getData()
        {
            return datas;
        }

        public 工数詳細マスターTableDataSetType getData(int index)
        {
            // Throws when index is outside the last result, e.g. any index after a Select that
            // found nothing.
            return datas[index];
        }

        public int DeleteByKey(int 工数詳細ID)
        {
            return db.Execute("DELETE FROM 工数詳細マスター WHERE 工数詳細id = @p0", 工数詳細ID);
        }

        /// <summary>
        /// 工数IDの詳細をすべて消す
        /// </summary>
        public int DeleteByManHour(int 工数ID)
        {
            // Removes every detail row under one 工数ID, unlike DeleteByKey, which removes a single
            // detail row.
            return db.Execute("DELETE FROM 工数詳細マスター WHERE 工数id = @p0", 工数ID);
        }

        public int Insert(工数詳細マスターTableDataSetType data)
        {
            // The 23 values map in order to @p0…@p22; reordering either the column list or the
            // arguments would put values in the wrong columns.
            return db.Execute("INSERT INTO 工数詳細マスター (工数詳細id, 工数id, 業務id, 業務詳細id, no1, 区分１, no2, 区分２," +
                " no3, 区分３, no4, 区分４, no5, 区分５, 備考, 稼動_時, 稼動_分, 開始時間, 終了時間, minus調整時間, plus調整時間," +
                " 分類不可, チャージid) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14," +
                " @p15, @p16, @p17, @p18, @p19, @p20, @p21, @p22)",
                data.工数詳細ID, data.工数ID, data.業務ID, data.業務詳細ID, data.NO1, data.区分１, data.NO2, data.区分２,
                data.NO3, data.区分３, data.NO4, data.区分４, data.NO5, data.区分５, data.備考, data.稼動_時, data.稼動_分,
                data.開始時間, data.終了時間, data.Minus調整時間, data.Plus調整時間, data.分類不可, data.チャージID);
        }
    }
}
