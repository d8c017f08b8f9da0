/* 该文件定义服务代理类
 * 保存代理类时系统将自动复制到客户端工程基础类库目录保证URL的正确性
 * 此为框架生成的 Proxy 文件，请在功能系统中使用该文件。
 * 该文件为框架生成，请不要更改这里的类名和方法名称；方法中的参数是可以删除的，是不建议添加或更改的。
 */

using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy exposing Save and Delete. Both pack their arguments into a HashObject, pass it to the
    /// inherited Invoke, and report a bool through the callback. Neither call has a blocking
    /// overload.
    /// </summary>
    public class StockLineServiceProxy : PageServiceProxy
    {

        public StockLineServiceProxy()
            : base("CarpaServer/CarpaServer.Base.StockLineService.ajax")
        {

        }
        public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string initCode = "Save";
            string[] initKey = new string[]{"obj"};
            object[] initValue = new object[]{obj};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Sends two entries, "obj" and "pagerId", listed in the same order in the key array and
        /// the value array. Changing one array needs the same change at the same position in the
        /// other.
        /// </summary>
        public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string initCode = "Delete";
            string[] initKey = new string[]{"obj","pagerId"};
            object[] initValue = new object[]{obj,pagerId};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
    }

}
