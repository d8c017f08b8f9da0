/*
 * A proxy for an ajax service with four calls, each offered twice: a callback form and a
 * synchronous form. Both forms build identical HashObject arguments and differ only in how the
 * result comes back. GetAllCurrency takes no arguments and yields an IHashObject.
 * GetTypeidByUsercode takes an int and a string and yields a string. GetFatherTypeid and
 * GetFatherLevel take the same pair of string ids and yield a string and an int respectively. Each
 * pair writes its method name and key literals out twice, so both copies must be kept in step.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Base.AcBalanceAssistServicePage
    /// </summary>
    public class AcBalanceAssistServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The only place this class names its service path.
        /// </summary>
        public AcBalanceAssistServiceProxy() : base("CarpaServer/CarpaServer.Base.AcBalanceAssistService.ajax")
        {
        }
        
        /// <summary>
        /// 以异步方式调用CarpaServer.Base.AcBalanceAssistService.ajax／GetAllCurrency，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="onSuccess">成功回调函数</param>
        public void GetAllCurrency(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Empty key and value arrays, so the call goes out with no parameters.
            Invoke<IHashObject>("GetAllCurrency", new HashObject(new string[]{}, new object[] {}), onSuccess, null);
        }
        
        /// <summary>
        /// 以同步方式调用CarpaServer.Base.AcBalanceAssistService.ajax／GetAllCurrency，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        public IHashObject GetAllCurrency()
        {
            // Same empty HashObject as the callback form; the IHashObject is returned directly.
            return Invoke<IHashObject>("GetAllCurrency", new HashObject(new string[]{}, new object[] {}));
        }

        
        /// <summary>
        /// 以异步方式调用CarpaServer.Base.AcBalanceAssistService.ajax／GetTypeidByUsercode，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="ascide">辅助核算类型(注：此属性为必填属性)</param>
        /// <param name="usercode">客户内码</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void GetTypeidByUsercode(int ascide, string usercode, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // The int ascide is boxed into the object array alongside usercode. The keys are
            // listed in the same order as the values, so "ascide" pairs with ascide and "usercode"
            // with usercode.
            Invoke<string>("GetTypeidByUsercode", new HashObject(new string[]{"ascide","usercode"}, new object[] {ascide,usercode}), onSuccess, null);
        }
        
        /// <summary>
        /// 以同步方式调用CarpaServer.Base.AcBalanceAssistService.ajax／GetTypeidByUsercode，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="ascide">辅助核算类型(注：此属性为必填属性)</param>
        /// <param name="usercode">客户内码</param>
        public string GetTypeidByUsercode(int ascide, string usercode)
        {
            // Swapping the order of either array here would pair a key with the wrong value and
            // still compile.
            return Invoke<string>("GetTypeidByUsercode", new HashObject(new string[]{"ascide","usercode"}, new object[] {ascide,usercode}));
        }

        
        /// <summary>
        /// 以异步方式调用CarpaServer.Base.AcBalanceAssistService.ajax／GetFatherTypeid，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="stypeid">辅助分类内码(可选)</param>
        /// <param name="atypeid">辅助属性内码(可选)</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void GetFatherTypeid(string stypeid, string atypeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // Both ids are marked optional in the doc comment and are forwarded unchecked, null
            // included.
            Invoke<string>("GetFatherTypeid", new HashObject(new string[]{"stypeid","atypeid"}, new object[] {stypeid,atypeid}), onSuccess, null);
        }
        
        /// <summary>
        /// 以同步方式调用CarpaServer.Base.AcBalanceAssistService.ajax／GetFatherTypeid，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="stypeid">辅助分类内码(可选)</param>
        /// <param name="atypeid">辅助属性内码(可选)</param>
        public string GetFatherTypeid(string stypeid, string atypeid)
        {
            // Returns the string from Invoke as is.
            return Invoke<string>("GetFatherTypeid", new HashObject(new string[]{"stypeid","atypeid"}, new object[] {stypeid,atypeid}));
        }

        
        /// <summary>
        /// 以异步方式调用CarpaServer.Base.AcBalanceAssistService.ajax／GetFatherLevel，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="stypeid">辅助分类内码(可选)</param>
        /// <param name="atypeid">辅助属性内码(可选)</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void GetFatherLevel(string stypeid, string atypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Same keys as GetFatherTypeid, but the result type is int.
            Invoke<int>("GetFatherLevel", new HashObject(new string[]{"stypeid","atypeid"}, new object[] {stypeid,atypeid}), onSuccess, null);
        }
        
        /// <summary>
        /// 以同步方式调用CarpaServer.Base.AcBalanceAssistService.ajax／GetFatherLevel，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="stypeid">辅助分类内码(可选)</param>
        /// <param name="atypeid">辅助属性内码(可选)</param>
        public int GetFatherLevel(string stypeid, string atypeid)
        {
            // The int comes straight from Invoke<int>; nothing here converts or validates it.
            return Invoke<int>("GetFatherLevel", new HashObject(new string[]{"stypeid","atypeid"}, new object[] {stypeid,atypeid}));
        }

        
    }
}
