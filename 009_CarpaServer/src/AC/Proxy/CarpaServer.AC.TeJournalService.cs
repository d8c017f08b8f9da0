/*
 * Client-side proxy for three remote operations on the TeJournalService ajax endpoint given to the
 * base constructor. Each method packs its arguments into a HashObject, keyed by the argument's
 * name, and hands it to Invoke together with the remote method name. The callback overloads pass
 * the result to onSuccess. The one-argument GetPeriodBeginDate instead returns the string
 * directly.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.AC.Proxy{
public class TeJournalServiceProxy : PageServiceProxy{
/// <summary>
/// This relative endpoint path decides which server service every call in this class reaches.
/// </summary>
public TeJournalServiceProxy() : base("CarpaServer/CarpaServer.AC.TeJournalService.ajax"){
}
    /// <summary>
    /// 取得会计月最大结账日
    /// </summary>
    /// <param name="stypeid">类型Id</param>
    /// <returns>系统一体化序列：会计月最大结账日</returns>
    public void GetFinishDay(string stypeid, WebServiceSucceedEventHandler<string> onSuccess){
            IHashObject hashObject = new HashObject(new String[] { "stypeid" }, new Object[] { stypeid });
            Invoke<string>("GetFinishDay", hashObject, onSuccess, null);
      }
    /// <summary>
    /// 取得会计月开始期间日期
    /// </summary>
    /// <param name="stypeid">类型Id</param>
    /// <returns>会计月开始期间日期</returns>
    public void GetPeriodBeginDate(string stypeid, WebServiceSucceedEventHandler<string> onSuccess){
            IHashObject hashObject = new HashObject(new String[] { "stypeid" }, new Object[] { stypeid });
            Invoke<string>("GetPeriodBeginDate", hashObject, onSuccess, null);
      }
    public string GetPeriodBeginDate(string stypeid)
    {
        IHashObject hashObject = new HashObject(new string[] { "stypeid" }, new object[] { stypeid });
        return this.Invoke<string>("GetPeriodBeginDate", hashObject);
    }
    /// <summary>
    /// 业务处理
    /// </summary>
    /// <param name="data">参数</param>
    public void Process(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess){
            // The caller's whole hash object goes in as one value under the key data; it is not
            // merged into the outer object.
            IHashObject hashObject = new HashObject(new String[] { "data" }, new Object[] { data });
            Invoke<IList>("Process", hashObject, onSuccess, null);
      }
}
}
