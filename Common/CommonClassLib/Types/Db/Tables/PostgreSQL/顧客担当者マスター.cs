/*
 * Holds one customer contact row with name, phone and e-mail kept as strings.
 */
namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 顧客担当者マスターの1行（担当者IDは顧客ごとの連番）
    /// </summary>
    public class 顧客担当者マスターTableDataSetType
    {
        public int 顧客ID { get; set; }
        public int 担当者ID { get; set; }
        public string 氏名 { get; set; }
        public string 電話番号 { get; set; }
        public string 電子メールアドレス { get; set; }
    }
}
