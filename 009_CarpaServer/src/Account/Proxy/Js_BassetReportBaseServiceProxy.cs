namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// 报表基础服务代理类.
	/// </summary>
	public class Js_BassetReportBaseServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 初始化 <see cref="Js_BassetReportBaseServiceProxy"/> 类的新实例.
		/// </summary>
		public Js_BassetReportBaseServiceProxy()
			: base("CarpaServer/CarpaServer.Account.Js_BassetReportBaseService.ajax")
		{}

    /// <summary>
    /// GetHistoryIds web service 的异步调用方法.
    /// </summary>
    /// <param name="stypeid">The stypeid .<param/>
    /// <param name="enddate">The enddate .<param/>
    /// <param name="onSuccess">The onSuccess .<param/>
    public void GetHistoryIds(string stypeid, string enddate, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
    {
      string methodName = "GetHistoryIds";
      // These names are the keys the service sees. They must match the server method's parameter
      // names exactly, with the same spelling as in the blocking form below.
      string[] argNames = new string[] { "stypeid", "enddate" };
      object[] argVals = new object[] { stypeid, enddate };

      // The callback form returns at once, and the result is delivered to onSuccess rather than
      // returned.
      base.Invoke(methodName, new Carpa.Collections.HashObject(argNames, argVals), onSuccess, null);
    }

    /// <summary>
    /// GetHistoryIds web service 的同步调用方法.
    /// </summary>
    /// <param name="stypeid">The stypeid .<param/>
    /// <param name="enddate">The enddate .<param/>
    public string GetHistoryIds(string stypeid, string enddate)
    {
      string methodName = "GetHistoryIds";
      string[] argNames = new string[] { "stypeid", "enddate" };
      object[] argVals = new object[] { stypeid, enddate };

      // The blocking form waits for the reply and reads it as a string. Keep the method name and
      // argument keys identical to the callback form.
      return base.Invoke<string>(methodName, new Carpa.Collections.HashObject(argNames, argVals));
    }

    /// <summary>
    /// GetIniDate web service 的异步调用方法.
    /// </summary>
    /// <param name="onSuccess">The onSuccess .<param/>
    public void GetIniDate(Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
    {
      string methodName = "GetIniDate";

      // A method without parameters still sends an empty HashObject rather than null.
      base.Invoke(methodName, new Carpa.Collections.HashObject(), onSuccess, null);
    }

    /// <summary>
    /// GetIniDate web service 的同步调用方法.
    /// </summary>
    public object GetIniDate()
    {
      string methodName = "GetIniDate";

      return base.Invoke<object>(methodName, new Carpa.Collections.HashObject());
    }

    /// <summary>
    /// GetSysIniDate web service 的异步调用方法.
    /// </summary>
    /// <param name="onSuccess">The onSuccess .<param/>
    public void GetSysIniDate(Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
    {
      string methodName = "GetSysIniDate";

      base.Invoke(methodName, new Carpa.Collections.HashObject(), onSuccess, null);
    }

    /// <summary>
    /// GetSysIniDate web service 的同步调用方法.
    /// </summary>
    public object GetSysIniDate()
    {
      string methodName = "GetSysIniDate";

      return base.Invoke<object>(methodName, new Carpa.Collections.HashObject());
    }

    /// <summary>
    /// GetDataCase web service 的异步调用方法.
    /// </summary>
    /// <param name="enddate">The enddate .<param/>
    /// <param name="hidezero">The hidezero .<param/>
    /// <param name="stypeid">The stypeid .<param/>
    /// <param name="onSuccess">The onSuccess .<param/>
    public void GetDataCase(string enddate, int hidezero, string stypeid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
    {
      string methodName = "GetDataCase";
      // The name list and value list are kept in the same order and length, so each name sits at
      // the index of its value. When adding or reordering a parameter, change both arrays
      // together.
      string[] argNames = new string[] { "enddate", "hidezero", "stypeid" };
      // hidezero is sent as an int rather than a bool, so the server receives whatever number the
      // caller passes.
      object[] argVals = new object[] { enddate, hidezero, stypeid };

      base.Invoke(methodName, new Carpa.Collections.HashObject(argNames, argVals), onSuccess, null);
    }

    /// <summary>
    /// GetDataCase web service 的同步调用方法.
    /// </summary>
    /// <param name="enddate">The enddate .<param/>
    /// <param name="hidezero">The hidezero .<param/>
    /// <param name="stypeid">The stypeid .<param/>
    public int GetDataCase(string enddate, int hidezero, string stypeid)
    {
      string methodName = "GetDataCase";
      string[] argNames = new string[] { "enddate", "hidezero", "stypeid" };
      object[] argVals = new object[] { enddate, hidezero, stypeid };

      // The reply is read as an int, so the server must return a number for this call.
      return base.Invoke<int>(methodName, new Carpa.Collections.HashObject(argNames, argVals));
    }

    /// <summary>
    /// GetUserCode web service 的异步调用方法.
    /// </summary>
    /// <param name="typeid">The typeid .<param/>
    /// <param name="onSuccess">The onSuccess .<param/>
    public void GetUserCode(string typeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
    {
      string methodName = "GetUserCode";
      string[] argNames = new string[] { "typeid" };
      object[] argVals = new object[] { typeid };

      base.Invoke(methodName, new Carpa.Collections.HashObject(argNames, argVals), onSuccess, null);
    }

    /// <summary>
    /// GetUserCode web service 的同步调用方法.
    /// </summary>
    /// <param name="typeid">The typeid .<param/>
    public string GetUserCode(string typeid)
    {
      string methodName = "GetUserCode";
      string[] argNames = new string[] { "typeid" };
      object[] argVals = new object[] { typeid };

      return base.Invoke<string>(methodName, new Carpa.Collections.HashObject(argNames, argVals));
    }
  }
}
