/*
 * Holds one customer rank row; チャージID and 営業担当者ID are nullable, so unset means null.
 */
using System;
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 顧客ランクマスターの1行
    /// </summary>
    public class 顧客ランクマスターTableDataSetType
    {
        public int ランクID { get; set; }
        public int 顧客ID { get; set; }
        public string ランク { get; set; }
        public int? チャージID { get; set; }
        public int? 営業担当者ID { get; set; }
    }
}
