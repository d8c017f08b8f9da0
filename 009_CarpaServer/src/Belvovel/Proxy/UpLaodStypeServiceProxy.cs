/*
 * Proxy with one callback-only operation, UpLoadStype, which sends a single id string and receives
 * a string result.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Belvovel.Proxy
{
    public class UpLaodStypeServiceProxy : Carpa.Net.PageServiceProxy
    {
        public UpLaodStypeServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.UpLaodStypeService.ajax")
        { }
        /// <summary>
        /// The id is passed as-is under the key "stypeid", so a null or empty value goes through
        /// unchanged.
        /// </summary>
        public void UpLoadStype(string stypeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke("UpLoadStype", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess, null);
        }
    }
}
