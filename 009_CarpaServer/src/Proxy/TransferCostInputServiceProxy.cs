/* 该文件定义服务代理类
 * 保存代理类时系统将自动复制到客户端工程基础类库目录保证URL的正确性
 * 此为框架生成的 Proxy 文件，请在功能系统中使用该文件。
 * 该文件为框架生成，请不要更改这里的类名和方法名称；方法中的参数是可以删除的，是不建议添加或更改的。
 */

using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Proxy
{
    /// <summary>
    /// Each method names an operation, packs its parameters into a HashObject keyed by parameter
    /// name, and hands it to the inherited Invoke. Methods that take a
    /// WebServiceSucceedEventHandler deliver the result through that callback. The
    /// AutoFinishTemplate overload without one calls the generic Invoke and returns the list
    /// directly, so the caller waits for it. The calls share no state beyond the service path set
    /// in the constructor.
    /// </summary>
    public class TransferCostInputServiceProxy : PageServiceProxy
    {

        public TransferCostInputServiceProxy()
            : base("CarpaServer/CarpaServer.TransferCostInputService.ajax")
        {

        }
        public void GetStypeID(string stypeids, WebServiceSucceedEventHandler<string> onSuccess)
        {
            string initCode = "GetStypeID";
            string[] initKey = new string[]{"stypeids"};
            object[] initValue = new object[]{stypeids};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        public void AutoFinishTemplate(IHashObject data, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string initCode = "AutoFinishTemplate";
            string[] initKey = new string[]{"data"};
            object[] initValue = new object[]{data};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Blocking counterpart of the callback overload above. It uses the same operation name and
        /// the same "data" key, but returns the IList instead of passing it to a callback.
        /// </summary>
        public System.Collections.IList AutoFinishTemplate(IHashObject data)
        {
            string initCode = "AutoFinishTemplate";
            string[] initKey = new string[]{"data"};
            object[] initValue = new object[]{data};
            return this.Invoke<System.Collections.IList>(initCode, new HashObject(initKey, initValue));
        }
        /// <summary>
        /// createFlag is boxed as an int into the value array next to atidObject, keeping the key
        /// order createFlag then atidObject.
        /// </summary>
        public void BatchCreateVoucher(int createFlag, IHashObject atidObject, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string initCode = "BatchCreateVoucher";
            string[] initKey = new string[]{"createFlag","atidObject"};
            object[] initValue = new object[]{createFlag,atidObject};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        public void GetDate(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string initCode = "GetDate";
            string[] initKey = new string[]{"stypeid"};
            object[] initValue = new object[]{stypeid};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
    }

}
