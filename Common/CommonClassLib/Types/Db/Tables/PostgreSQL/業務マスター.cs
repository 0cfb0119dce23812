/*
 * Holds one work order row as plain properties, with only the row class declared and no column
 * descriptors. Most columns are nullable, so unset data reads as null rather than 0 or false.
 */
using System;
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 業務マスター（作業指示書）の1行
    /// </summary>
    public class 業務マスターTableDataSetType
    {
        /// <summary>
        /// 業務ID and 指示書NO sit beside a second pair, 集計用業務ID and 集計用指示書NO, which are nullable and
        /// set on their own.
        /// </summary>
        public int 業務ID { get; set; }
        public string 指示書NO { get; set; }
        public int? 集計用業務ID { get; set; }
        public string 集計用指示書NO { get; set; }
        public string 見積書NO { get; set; }
        public int? 顧客ID { get; set; }
        public int? 担当者ID { get; set; }
        public int? 社員ID { get; set; }
        public int? チャージID { get; set; }
        public string メーカー { get; set; }
        public string メーカー部署 { get; set; }
        public string 顧客担当者 { get; set; }
        public string JOBname { get; set; }
        public DateTime? 受注日 { get; set; }
        public DateTime? 最終納入日 { get; set; }
        public DateTime? 納入終了日 { get; set; }
        public DateTime? 作業終了日 { get; set; }
        public DateTime? 集計日 { get; set; }
        public DateTime? 入力日 { get; set; }
        public string 納入方法 { get; set; }
        /// <summary>
        /// The four 入手資料ID and five 工程概要ID slots are strings, matching the string ID types of the
        /// 入手資料 and 工程概要 master rows.
        /// </summary>
        public string 入手資料ID1 { get; set; }
        public string 入手資料ID2 { get; set; }
        public string 入手資料ID3 { get; set; }
        public string 入手資料ID4 { get; set; }
        public string 工程概要ID1 { get; set; }
        public string 工程概要ID2 { get; set; }
        public string 工程概要ID3 { get; set; }
        public string 工程概要ID4 { get; set; }
        public string 工程概要ID5 { get; set; }
        public string 備考 { get; set; }
        public string データフォルダ { get; set; }
        /// <summary>
        /// 見積金額 and 外注費 are int?, so amounts are whole numbers and null when not entered.
        /// </summary>
        public int? 見積金額 { get; set; }
        public int? 外注費 { get; set; }
        /// <summary>
        /// 区分３ is a single string, while each 区分３_ property is a separate nullable int for one
        /// category.
        /// </summary>
        public string 区分３ { get; set; }
        public int? 区分３_3Dデザイン { get; set; }
        public int? 区分３_3D機構設計 { get; set; }
        public int? 区分３_3Dvivid { get; set; }
        public int? 区分３_3D { get; set; }
        public int? 区分３_パーツ { get; set; }
        public int? 区分３_簡易型 { get; set; }
        public int? 区分３_金型 { get; set; }
        public int? 区分３_光造形 { get; set; }
        public int? 区分３_成形品 { get; set; }
        public int? 区分３_注型 { get; set; }
        public int? 区分３_注型品 { get; set; }
        public int? 区分３_塗装 { get; set; }
        public int? 区分３_その他 { get; set; }
        /// <summary>
        /// 内製or外注 is text, and 内 and 外 are separate nullable flags; the class derives none of them
        /// from the others.
        /// </summary>
        public string 内製or外注 { get; set; }
        public bool? 内 { get; set; }
        public bool? 外 { get; set; }
        public bool? 内製造形なし { get; set; }
        public bool? 内製注型なし { get; set; }
        public bool? サンプル { get; set; }
        public bool? 検収後無償 { get; set; }
        public bool? 終了 { get; set; }
        public bool? 売上伝票不要 { get; set; }
    }
}
