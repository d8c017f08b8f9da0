/*
 * Sends a user's stock display settings to one remote service path. SaveUserConfig carries a
 * bill-type string and four bool flags, and its handler receives no result value.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    public class KinOutStockConfigServiceProxy : PageServiceProxy
    {


        public KinOutStockConfigServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.KinOutStockConfigService.ajax")
        {

        }

        public void SaveUserConfig(string strBillTypes, bool shownqty, bool showinstock, bool showoutstock, bool showstock, WebServiceSucceedEventHandler onSuccess)
        {
            // The key array and the value array are listed in the same order, so each flag lines
            // up with its own name.
            Invoke("SaveUserConfig", new HashObject(new string[] { "strBillTypes", "shownqty", "showinstock", "showoutstock", "showstock" }, new object[] { strBillTypes, shownqty, showinstock, showoutstock, showstock }), onSuccess);
        }

    }
}
