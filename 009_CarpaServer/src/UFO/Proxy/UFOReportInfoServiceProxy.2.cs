/*
 * Proxy for the UFO report info service endpoint; its one call sends report data and hands the
 * server's integer result to onSuccess.
 */
namespace CarpaServer.UFO.Proxy
{
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class UFOReportInfoServiceProxy : PageServiceProxy
    {
        public UFOReportInfoServiceProxy()
            : base("CarpaServer/CarpaServer.UFO.UFOReportInfoService.ajax")
        {
        }

        /// <summary>
        /// 保存，成功返回reportID
        /// </summary>
        /// <param name="data">主数据</param>
        public void Save(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The data object is sent under the single key "data".
            this.Invoke<int>("Save", new HashObject(new string[] { "data" }, data), onSuccess);
        }
    }
}
