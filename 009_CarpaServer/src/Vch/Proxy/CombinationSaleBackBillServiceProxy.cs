/* 该文件定义服务代理类
 * 保存代理类时系统将自动复制到客户端工程基础类库目录保证URL的正确性
 * 此为框架生成的 Proxy 文件，请在功能系统中使用该文件。
 * 该文件为框架生成，请不要更改这里的类名和方法名称；方法中的参数是可以删除的，是不建议添加或更改的。
 */

using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Vch.Proxy;
namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// Extends GoodsBillServiceProxy, keeping whatever that class declares, and adds four
    /// operations for its own service path. Each method packs its parameters into a HashObject
    /// keyed by parameter name and passes it to Invoke. IfValidateAccount has both a callback
    /// overload and a blocking overload; the other operations report only through callbacks.
    /// </summary>
    public class CombinationSaleBackBillServiceProxy : GoodsBillServiceProxy
    {

        public CombinationSaleBackBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.CombinationSaleBackBillService.ajax")
        {

        }
        public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string initCode = "IfValidateAccount";
            string[] initKey = new string[]{};
            object[] initValue = new object[]{};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Returns the bool from the generic Invoke. With no parameters, both the key array and the
        /// value array are empty.
        /// </summary>
        public bool IfValidateAccount()
        {
            string initCode = "IfValidateAccount";
            string[] initKey = new string[]{};
            object[] initValue = new object[]{};
            return this.Invoke<bool>(initCode, new HashObject(initKey, initValue));
        }
        /// <summary>
        /// Sends five entries, listed in the same order in the key array and the value array:
        /// oldBillnumberid, queryBillType, billType, ktypeid, ids. Reordering one array without the
        /// other would pair names with the wrong values.
        /// </summary>
        public void LoadOldSaleBill(string oldBillnumberid, int queryBillType, int billType, string ktypeid, string ids, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string initCode = "LoadOldSaleBill";
            string[] initKey = new string[]{"oldBillnumberid","queryBillType","billType","ktypeid","ids"};
            object[] initValue = new object[]{oldBillnumberid,queryBillType,billType,ktypeid,ids};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        public void GetKtypeInfo(string typeid, int billtype, string contrlName, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string initCode = "GetKtypeInfo";
            string[] initKey = new string[]{"typeid","billtype","contrlName"};
            object[] initValue = new object[]{typeid,billtype,contrlName};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Takes the non-generic handler, so no typed result is delivered to the callback.
        /// </summary>
        public void getLoadedData(WebServiceSucceedEventHandler onSuccess)
        {
            string initCode = "getLoadedData";
            string[] initKey = new string[]{};
            object[] initValue = new object[]{};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
    }

}
