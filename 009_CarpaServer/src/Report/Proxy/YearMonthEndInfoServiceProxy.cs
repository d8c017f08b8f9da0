using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's YearMonthEndInfo page.
    /// </summary>
    public class YearMonthEndInfoServiceProxy : PageServiceProxy
    {
        public YearMonthEndInfoServiceProxy()
            : base("CarpaServer/CarpaServer.Report.YearMonthEndInfoService.ajax")
        {
        }

        /// <summary>
        /// The oldest account year.
        /// </summary>
        public void GetMinYearPeriod(WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("GetMinYearPeriod", new string[0], new object[0], onSuccess);
        }

        /// <summary>
        /// Deletes the year's data; a negative "result" is an error.
        /// </summary>
        public void DeleteYearInfo(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("DeleteYearInfo", new[] { "param" }, new object[] { param }, onSuccess);
        }
    }
}
