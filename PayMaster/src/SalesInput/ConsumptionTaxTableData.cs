/*
 * Holds three decimal tax values that start at zero, copies them into a fresh instance, and scales
 * a unit price by the stored rate.
 */
namespace SalesInput
{
    public class ConsumptionTaxTableData
    {
        /// <summary>
        /// 名前:消費税
        /// （消費税と税率は別デーブルにすると外部キーを指定する際に排他エラーがでてしまうため。
        /// →したがってそれぞれのテーブルにキー番号を持たせると且つ外部キーを指定するとデフォルト値がないとエラーがでる。
        ///   ex)例えばデフォルト値など適当に指定しして、後で一括更新かけようと考えたがキー番号が最初に挿入する値や、コピーして挿入する値になり
        ///      条件を絞れなくなる。）
        /// </summary>
        public decimal 消費税;

        /// <summary>
        /// 名前:税率
        /// </summary>
        public decimal 税率;

        /// <summary>
        /// 名前:税
        /// </summary>
        public decimal 税;

        /// <summary>
        /// インスタンスの初期化
        /// </summary>
        public ConsumptionTaxTableData()
        {
            Clear();
        }

        public void Clear()
        {
            消費税 = 0.0M;
            税率=0.0M;
            税=0.0M;
        }

        /// <summary>
        /// Every field is a decimal value, so the copy is fully independent;
        /// SalesListDatas.DeepCopy relies on this to give each copy its own tax data.
        /// </summary>
        public ConsumptionTaxTableData deepCopy()
        {
            ConsumptionTaxTableData temp = new ConsumptionTaxTableData();
            temp.消費税 = this.消費税;
            temp.税率 = this.税率;
            temp.税=this.税;
            return temp;
        }
       /// <summary>
       /// 消費取得取得
       /// </summary>
       /// <param name="UnitPrice">単価or単価海外</param>
       /// <returns></returns>
        public double getAmountTax(double UnitPrice)
        {
            // No rounding is applied here; if 税率 holds 0.1, a UnitPrice of 1000 returns 100.
            return UnitPrice * (double)this.税率;
        
        }


    }
}
