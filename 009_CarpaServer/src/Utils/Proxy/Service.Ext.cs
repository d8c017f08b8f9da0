/*
 * Proxy for the report custom utils service endpoint; it passes a list and a flag and returns a
 * list through onSuccess.
 */
namespace CarpaServer.Utils.Proxy
{
    public class ReportCustomUtilsServiceProxy : Carpa.Net.PageServiceProxy
    {
        public ReportCustomUtilsServiceProxy() : base("CarpaServer/CarpaServer.Utils.ReportCustomUtilsService.ajax")
        {
        }
        public void GetCoustomer(System.Collections.IList detail, int flag, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // Names and values pair by position: detail first, then flag.
            this.Invoke<System.Collections.IList>("GetCoustomer", new Carpa.Collections.HashObject(new[] { "detail", "flag" }, detail, flag), onSuccess);
        }
    }
}
