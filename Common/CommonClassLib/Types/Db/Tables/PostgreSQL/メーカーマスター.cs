/*
 * Holds one maker master row as plain settable properties; only the last-updater and last-updated
 * columns are nullable, so a missing update record reads as null.
 */
using System;
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// メーカーマスターの1行（メーカーIDは数字の文字列）
    /// </summary>
    public class メーカーマスターTableDataSetType
    {
        public int 顧客ID { get; set; }
        public string メーカーID { get; set; }
        public string メーカー名 { get; set; }
        public string メーカー部署 { get; set; }
        public int? 最終更新者 { get; set; }
        public DateTime? 最終更新日時 { get; set; }
    }
}
