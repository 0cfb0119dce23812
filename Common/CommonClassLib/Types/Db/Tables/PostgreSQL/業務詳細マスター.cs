/*
 * Holds one part row of a work order, linked to its order by 業務ID.
 */
using System;
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 業務詳細マスターの1行（作業指示の部品）
    /// </summary>
    public class 業務詳細マスターTableDataSetType
    {
        public int 業務詳細ID { get; set; }
        public int 業務ID { get; set; }
        public string 部品名称 { get; set; }
        public string データ名 { get; set; }
        public int? 個数 { get; set; }
        /// <summary>
        /// 材質硬度ID, 色ID, 表面処理ID, 塗装仕様ID and 手配先ID are strings, matching the string ID types of the
        /// master rows with those names.
        /// </summary>
        public string 材質硬度ID { get; set; }
        public string 色ID { get; set; }
        public string 表面処理ID { get; set; }
        public string 塗装仕様ID { get; set; }
        public string 手配先ID { get; set; }
        public string 画像ファイルパス { get; set; }
    }
}
