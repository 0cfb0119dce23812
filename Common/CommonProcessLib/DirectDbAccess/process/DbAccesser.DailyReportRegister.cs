using System.Collections.Generic;

namespace CommonProcessLib.DirectDbAccess.process
{
    public partial class DbAccesser
    {
        /// <summary>
        /// 呼び出し元のトランザクション上で SELECT する（結果は SelectData と同じ形）
        /// </summary>
        public List<List<object>> SelectDataForTransaction(string sql)
        {
            return SelectData(sql);
        }
    }
}
