using Carpa.Collections;
using Carpa.Data;
using Carpa.DataBase;
using Carpa.Drawing;
using Carpa.Net;
using Carpa.Resources;
using Carpa.UI;
using Carpa.Utility;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// Page proxy with no extra methods; the base PageServiceProxy handles calls to this endpoint.
    /// </summary>
    public class FixedAssetsInitVerifyDataServiceProxy : Carpa.Net.PageServiceProxy
    {
        public FixedAssetsInitVerifyDataServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.FixedAssetsInitVerifyDataService.ajax")
        {
        }
    }
}
