/*
 * Proxy for FactSerialGzService that exposes GetIniSerialQc in two forms, one that takes a
 * callback and one that returns directly.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Serial.Proxy
{
    public class FactSerialGzServiceProxy : PageServiceProxy
    {
        public FactSerialGzServiceProxy()
            : base("CarpaServer/CarpaServer.Serial.FactSerialGzService.ajax")
        {
        }

        /// <summary>
        /// The callback form hands the string reply to onSuccess.
        /// </summary>
        public void GetIniSerialQc(string serial, string ptypeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("GetIniSerialQc", new HashObject(new string[]{"serial","ptypeid"},new object[]{serial,ptypeid}), onSuccess, null);
        }
        /// <summary>
        /// The returning form sends the same keys but gets its string straight back from Invoke, so
        /// both forms must be changed together.
        /// </summary>
        public string GetIniSerialQc(string serial, string ptypeid)
        {
            return Invoke<string>("GetIniSerialQc", new HashObject(new string[]{"serial","ptypeid"},new object[]{serial,ptypeid}));
        }
    }
}
