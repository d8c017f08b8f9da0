/*
 * Proxy for the AcMulColQueryService ajax endpoint with four remote operations. Three of them come
 * in pairs: a callback form that passes the result to onSuccess, and a form with the same
 * arguments that returns the value directly. The two forms of a pair build the same single-key
 * HashObject and name the same remote method, so a change to a key or method name has to be made
 * in both. GetCurrentPeroidDate has only the callback form.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.Account.Proxy{
public class AcMulColQueryServiceProxy : PageServiceProxy{
public AcMulColQueryServiceProxy() : base("CarpaServer/CarpaServer.Account.AcMulColQueryService.ajax"){
}
    /// <summary>
    /// 得到当前会计月开始日期
    /// </summary>
    /// <param name="stypeid">类型Id</param>
    /// <returns>当前会计月开始日期</returns>
    public void GetCurrentPeroidDate(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess){
            // The string passed to Invoke, not the C# method name, selects the remote operation,
            // so editing it changes what is requested.
            IHashObject hashObject = new HashObject(new String[] { "stypeid" }, new Object[] { stypeid });
            Invoke<IHashObject>("GetCurrentPeroidDate", hashObject, onSuccess, null);
      }
    /// <summary>
    /// 查询出当前登录的公司的年月
    /// </summary>
    /// <param name="par">参数对象</param>
    /// <returns>年月对象</returns>
    public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess){
            // The caller's par object is sent as one value under the key par.
            IHashObject hashObject = new HashObject(new String[] { "par" }, new Object[] { par });
            Invoke<IHashObject>("GetFyearOrFperiod", hashObject, onSuccess, null);
      }
    public IHashObject GetFyearOrFperiod(IHashObject par)
    {
        IHashObject hashObject = new HashObject(new string[] { "par" }, new object[] { par });
        return this.Invoke<IHashObject>("GetFyearOrFperiod", hashObject);
    }
    /// <summary>
    /// 得到多栏查询自定义列信息
    /// </summary>
    /// <param name="stypeid">传参</param>
    /// <returns>自定义列信息</returns>
    public void GetMulCol(string stypeid, WebServiceSucceedEventHandler<IList> onSuccess){
            IHashObject hashObject = new HashObject(new String[] { "stypeid" }, new Object[] { stypeid });
            Invoke<IList>("GetMulCol", hashObject, onSuccess, null);
      }
    public IList GetMulCol(string stypeid)
    {
        IHashObject hashObject = new HashObject(new string[] { "stypeid" }, new object[] { stypeid });
        return this.Invoke<IList>("GetMulCol", hashObject);
    }
    /// <summary>
    /// 是否存在此类型核销记录
    /// </summary>
    /// <returns>true:存在</returns>
    public void IsVerify(string assistid, WebServiceSucceedEventHandler<bool> onSuccess){
            IHashObject hashObject = new HashObject(new String[] { "assistid" }, new Object[] { assistid });
            Invoke<bool>("IsVerify", hashObject, onSuccess, null);
      }
    /// <summary>
    /// Direct-return twin of the callback IsVerify above: it gets the bool from Invoke instead of
    /// through a handler.
    /// </summary>
    public bool IsVerify(string assistid)
    {
        IHashObject hashObject = new HashObject(new string[] { "assistid" }, new object[] { assistid });
        return this.Invoke<bool>("IsVerify", hashObject);
    }
}
}
