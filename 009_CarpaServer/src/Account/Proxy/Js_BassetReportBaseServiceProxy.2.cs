/*
 * Client-side proxy that forwards calls to the remote page service whose path is given to the base
 * constructor. Each remote method has two overloads. One passes a callback typed to the expected
 * result to Invoke, and the other calls the generic Invoke<T> and returns its value. Arguments go
 * in a HashObject whose keys repeat the parameter names.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    public class Js_BassetReportBaseServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The base class receives the service path, and every Invoke call below addresses a method
        /// under this path.
        /// </summary>
        public Js_BassetReportBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Account.Js_BassetReportBaseService.ajax")
        {
        }

        /// <summary>
        /// The string given to Invoke must match the remote method name, and both overloads of a
        /// method use the same string.
        /// </summary>
        public void GetHistoryIds(string stypeid, string enddate, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // Keys and values are paired by position, so a new parameter must be added to both
            // arrays in the same order.
            Invoke("GetHistoryIds", new HashObject(new[] {"stypeid","enddate"}, new object[] {stypeid,enddate}), onSuccess, null);
        }

        public string GetHistoryIds(string stypeid, string enddate)
        {
            return Invoke<string>("GetHistoryIds", new HashObject(new[] {"stypeid","enddate"}, new object[] {stypeid,enddate}));
        }

        /// <summary>
        /// Methods without parameters still send an empty HashObject rather than no argument
        /// object.
        /// </summary>
        public void GetIniDate(WebServiceSucceedEventHandler<object> onSuccess)
        {
            Invoke("GetIniDate", new HashObject(), onSuccess, null);
        }

        public object GetIniDate()
        {
            return Invoke<object>("GetIniDate", new HashObject());
        }

        public void GetSysIniDate(WebServiceSucceedEventHandler<object> onSuccess)
        {
            Invoke("GetSysIniDate", new HashObject(), onSuccess, null);
        }

        public object GetSysIniDate()
        {
            return Invoke<object>("GetSysIniDate", new HashObject());
        }

        public void GetAllStype(string stypeid, string operatorid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke("GetAllStype", new HashObject(new[] {"stypeid","operatorid"}, new object[] {stypeid,operatorid}), onSuccess, null);
        }

        public string GetAllStype(string stypeid, string operatorid)
        {
            return Invoke<string>("GetAllStype", new HashObject(new[] {"stypeid","operatorid"}, new object[] {stypeid,operatorid}));
        }

        /// <summary>
        /// The int hidezero is passed as it is, and the result type here is int, unlike the string
        /// results of GetHistoryIds, GetAllStype and GetUserCode.
        /// </summary>
        public void GetDataCase(string enddate, int hidezero, string stypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke("GetDataCase", new HashObject(new[] {"enddate","hidezero","stypeid"}, new object[] {enddate,hidezero,stypeid}), onSuccess, null);
        }

        public int GetDataCase(string enddate, int hidezero, string stypeid)
        {
            return Invoke<int>("GetDataCase", new HashObject(new[] {"enddate","hidezero","stypeid"}, new object[] {enddate,hidezero,stypeid}));
        }

        public void GetUserCode(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke("GetUserCode", new HashObject(new[] {"typeid"}, new object[] {typeid}), onSuccess, null);
        }

        public string GetUserCode(string typeid)
        {
            return Invoke<string>("GetUserCode", new HashObject(new[] {"typeid"}, new object[] {typeid}));
        }

    }
}
