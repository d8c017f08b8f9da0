/*
 * Proxy for the price policy line service. Each method builds a one-entry HashObject from a
 * parameter name and its value, then passes it with the remote method name to the inherited
 * Invoke. QueryAdjustmentByID comes in two forms: one hands the bool result to a callback, and the
 * other returns it directly from Invoke<bool>. The other two calls use the non-generic Invoke with
 * a plain callback.
 */
namespace CarpaServer.PriceProtect.Proxy
{
    public class PriceTableLineServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PriceTableLineServiceProxy() : base("CarpaServer/CarpaServer.PriceProtect.PriceTableLineService.ajax") {}
        /// <summary>
        /// 方法描述：价格政策行批量删除停用审核
        /// 创建时间：2015-01-06
        /// </summary>
        /// <params name="pageParams">查询上传页面参数集</params>
        /// <returns>无</returns>
        public void PriceTableBatchDeleteStopAduit(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            // The whole page parameter collection travels as a single value under the key
            // pageParams. The callback uses the non-generic handler, so no typed result is
            // declared.
            var m = "PriceTableBatchDeleteStopAduit";
            var p = new string[] { "pageParams" };
            var v = new object[] { pageParams };

            Invoke(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }
        /// <summary>
        /// 方法描述：点击修改时，检查方案中此类型之外的类型是否已存在此货品或此货品是已停用
        /// 创建时间：2015-01-08
        /// </summary>
        /// <param name="PriceRuleID">方案ID</param>
        public void CheckStypeLimitByModify(string PriceRuleID, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            // The key keeps the capitalised spelling PriceRuleID, so changing the case of this
            // string changes the key that is sent.
            var m = "CheckStypeLimitByModify";
            var p = new string[] { "PriceRuleID" };
            var v = new object[] { PriceRuleID };

            Invoke(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }

        /// <summary>
        /// 方法描述：根据选择的价格政策行查询此货品是否已进行过调价，如此货品被调过价格则弹出框//
        /// 创建时间：2015-01-15
        /// </summary>
        /// <param name="PirceDetailID">价格政策行ID</param>
        public void QueryAdjustmentByID(string PirceDetailID, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The key string keeps the spelling PirceDetailID as it stands; changing it here alone
            // would change the key that is sent.
            var m = "QueryAdjustmentByID";
            var p = new string[] { "PirceDetailID" };
            var v = new object[] { PirceDetailID };

            Invoke<bool>(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }

        /// <summary>
        /// 方法描述：根据选择的价格政策行查询此货品是否已进行过调价，如此货品被调过价格则弹出框//
        /// 创建时间：2015-01-15
        /// </summary>
        /// <param name="PirceDetailID">价格政策行ID</param>
        public bool QueryAdjustmentByID(string PirceDetailID)
        {
            // This builds the same request as the callback overload, so a change to the method
            // name or the key must be made in both.
            var m = "QueryAdjustmentByID";
            var p = new string[] { "PirceDetailID" };
            var v = new object[] { PirceDetailID };

            return Invoke<bool>(m, new Carpa.Collections.HashObject(p, v));
        }
    }
}
