/*
 * Client proxy for a report service. Every call is offered as a handler form and a direct-return
 * form, and both pass the same method name and HashObject to base Invoke. Arguments are sent as
 * strings or an int exactly as given, so dates such as enddate travel as text.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class Js_BassetReportMonthServiceProxy : PageServiceProxy
    {
        public Js_BassetReportMonthServiceProxy() : base("CarpaServer/CarpaServer.Account.Js_BassetReportMonthService.ajax")
        {
        }

        public void GetHistoryIds(string stypeid, string enddate, WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetHistoryIds", new HashObject(new string[] {"stypeid","enddate"}, new object[] { stypeid,enddate }), onSuccess);
        }

        public string GetHistoryIds(string stypeid, string enddate)
        {
            return base.Invoke<string>("GetHistoryIds", new HashObject(new string[] { "stypeid", "enddate" }, new object[] { stypeid, enddate }));
        }

        /// <summary>
        /// GetIniDate sends an empty HashObject because the call takes no arguments. Its result is
        /// typed only as object, so callers must cast it themselves.
        /// </summary>
        public void GetIniDate(WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("GetIniDate", new HashObject(), onSuccess);
        }

        public object GetIniDate()
        {
            return base.Invoke<object>("GetIniDate", new HashObject());
        }

        /// <summary>
        /// Keys and values are matched by position (enddate, hidezero, stypeid) in both arrays.
        /// Reordering one array without the other would send values under the wrong names.
        /// </summary>
        public void GetDataCase(string enddate, int hidezero, string stypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("GetDataCase", new HashObject(new string[] {"enddate","hidezero","stypeid"}, new object[] { enddate,hidezero,stypeid }), onSuccess);
        }

        public int GetDataCase(string enddate, int hidezero, string stypeid)
        {
            return base.Invoke<int>("GetDataCase", new HashObject(new string[] { "enddate", "hidezero", "stypeid" }, new object[] { enddate, hidezero, stypeid }));
        }
        /// <summary>
        /// GetUserCode sends its argument under the key typeid, not stypeid.
        /// </summary>
        public void GetUserCode(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetUserCode", new HashObject(new string[] {"typeid"}, new object[] { typeid }), onSuccess);
        }

        public string GetUserCode(string typeid)
        {
            return base.Invoke<string>("GetUserCode", new HashObject(new string[] { "typeid" }, new object[] { typeid }));
        }
    }
}
