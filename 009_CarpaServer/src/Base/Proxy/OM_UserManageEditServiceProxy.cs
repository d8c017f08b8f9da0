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
    /// Client proxy with two calls, Save and EditData. Each packs its single argument under the key
    /// "obj" in a HashObject, passes it to the inherited Invoke, and hands an int result to
    /// onSuccess.
    /// </summary>
    public class OM_UserManageEditServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// The service path is fixed here and handed to PageServiceProxy, so every call in this
        /// class goes through that base.
        /// </summary>
        public OM_UserManageEditServiceProxy()
            : base("CarpaServer/CarpaServer.Base.OM_UserManageEditService.ajax")
        {

        }
        public void Save(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string initCode = "Save";
            string[] initKey = new string[]{"obj"};
            object[] initValue = new object[]{obj};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Packs its argument exactly like Save. Only the operation name differs, so both send the
        /// same argument shape.
        /// </summary>
        public void EditData(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string initCode = "EditData";
            string[] initKey = new string[]{"obj"};
            object[] initValue = new object[]{obj};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
    }

}
