/*
 * Client proxy for the PriceRuleLineService ajax endpoint, offering only callback overloads, so no
 * method here returns a value directly. Each method packs its arguments into a HashObject and
 * hands it with an operation name to the base Invoke. Arguments naming several rows, such as
 * PriceRuleIDs and ids, are single strings whose format caller and server must agree on.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceProtect.Proxy
{
    public class PriceRuleLineServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PriceRuleLineServiceProxy() : 
                base("CarpaServer/CarpaServer.PriceProtect.PriceRuleLineService.ajax")
        {
        }
        
        /// <summary>
        /// Sends the rule ID string under the key PriceRuleIDs; onSuccess receives an int.
        /// </summary>
        public void doStop(string PriceRuleIDs, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string[] names = new string[] { 
                    "PriceRuleIDs",
                 };
            object[] values = new object[] { 
                    PriceRuleIDs,
                 };
            base.Invoke<int>("doStop", new HashObject(names, values), onSuccess);
        }
        
        /// <summary>
        /// 删除价格保护规则
        /// </summary>
        /// <param name="PriceRuleIDs">规则ID</param>
        /// <param name="oper">操作标志(审核, 删除， 强制删除)</param>
        public void deletedAll(string PriceRuleIDs, string oper, WebServiceSucceedEventHandler onSuccess)
        {
            string[] names = new string[] { 
                    "PriceRuleIDs",
                    "oper",
                 };
            object[] values = new object[] { 
                    PriceRuleIDs,
                    oper,
                 };
            // Untyped Invoke: the handler gets no typed result, unlike doStop and doValaid, which
            // report an int.
            base.Invoke("deletedAll", new HashObject(names, values), onSuccess);
        }
        
        /// <summary>
        /// 设置单据行有效
        /// </summary>
        /// <param name="state">状态</param>
        /// <param name="ids">前台选择行ID</param>
        public void doValaid(int state, string ids, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // state is sent as an int and ids as a string, in that order in both arrays.
            string[] names = new string[] { 
                    "state",
                    "ids",
                 };
            object[] values = new object[] { 
                    state,
                    ids,
                 };
            base.Invoke<int>("doValaid", new HashObject(names, values), onSuccess);
        }
        
        /// <summary>
        /// 控制皮具行业修改行时专柜不能输入属性组
        /// </summary>
        public void CheckStypeLimitByModify(string PriceRuleID, WebServiceSucceedEventHandler onSuccess)
        {
            string[] names = new string[] { 
                    "PriceRuleID",
                 };
            object[] values = new object[] { 
                    PriceRuleID,
                 };
            // Takes a single PriceRuleID, while the other methods accept a string of IDs.
            base.Invoke("CheckStypeLimitByModify", new HashObject(names, values), onSuccess);
        }
    }
}
