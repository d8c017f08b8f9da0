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
    /// Wraps each remote operation of its service in a method that builds a HashObject from
    /// parallel key and value arrays and passes it to Invoke. getSysSettings, GetStartOkItems and
    /// GetIniSflag come in pairs: one overload returns its result to a callback, and the other
    /// calls the generic Invoke and returns the result to the caller. SaveData and SaveIscheck take
    /// the non-generic handler, so their callback gets no typed result.
    /// </summary>
    public class V1StartOkServiceProxy : PageServiceProxy
    {

        public V1StartOkServiceProxy()
            : base("CarpaServer/CarpaServer.V1StartOkService.ajax")
        {

        }
        /// <summary>
        /// Takes no parameters. The empty key and value arrays still produce a HashObject, so the
        /// call carries an empty argument set rather than none.
        /// </summary>
        public void getSysSettings(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string initCode = "getSysSettings";
            string[] initKey = new string[]{};
            object[] initValue = new object[]{};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Returns the settings object from the generic Invoke instead of a callback. It uses the
        /// same operation name as the callback overload, so both reach the same remote operation.
        /// </summary>
        public IHashObject getSysSettings()
        {
            string initCode = "getSysSettings";
            string[] initKey = new string[]{};
            object[] initValue = new object[]{};
            return this.Invoke<IHashObject>(initCode, new HashObject(initKey, initValue));
        }
        public void GetStartOkItems(string namecode, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string initCode = "GetStartOkItems";
            string[] initKey = new string[]{"namecode"};
            object[] initValue = new object[]{namecode};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        public System.Collections.IList GetStartOkItems(string namecode)
        {
            string initCode = "GetStartOkItems";
            string[] initKey = new string[]{"namecode"};
            object[] initValue = new object[]{namecode};
            return this.Invoke<System.Collections.IList>(initCode, new HashObject(initKey, initValue));
        }
        public void GetIniSflag(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string initCode = "GetIniSflag";
            string[] initKey = new string[]{"stypeid"};
            object[] initValue = new object[]{stypeid};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Returns the bool straight from the generic Invoke. It sends the same single "stypeid"
        /// entry as the callback overload above.
        /// </summary>
        public bool GetIniSflag(string stypeid)
        {
            string initCode = "GetIniSflag";
            string[] initKey = new string[]{"stypeid"};
            object[] initValue = new object[]{stypeid};
            return this.Invoke<bool>(initCode, new HashObject(initKey, initValue));
        }
        public void SaveData(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            string initCode = "SaveData";
            string[] initKey = new string[]{"data"};
            object[] initValue = new object[]{data};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// ischeck is an int and is boxed into the object array. GetIscheck below reads its result
        /// back as an IHashObject, not as an int.
        /// </summary>
        public void SaveIscheck(int ischeck, WebServiceSucceedEventHandler onSuccess)
        {
            string initCode = "SaveIscheck";
            string[] initKey = new string[]{"ischeck"};
            object[] initValue = new object[]{ischeck};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        public void GetIscheck(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string initCode = "GetIscheck";
            string[] initKey = new string[]{};
            object[] initValue = new object[]{};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
    }

}
