using Carpa.Collections;
using Carpa.Collections.Specialized;
using Carpa.Data;
using Carpa.DataBase;
using Carpa.Net;
using Carpa.UI;
using Carpa.Utility;
using CarpaServer.Common;
using CarpaServer.Common.BillAPI;
using CarpaServer.Common.BaseDataAPI;
using CarpaServer.Common.VipAPI;

namespace CarpaServer.Vch.Combination.Proxy
{
    /// <summary>
    /// Page proxy for collected combined sales order input; it adds nothing beyond the base
    /// PageServiceProxy.
    /// </summary>
    public class CombinationSaleOrderCollectInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CombinationSaleOrderCollectInputServiceProxy() : 
                base("CarpaServer/CarpaServer.Vch.Combination.CombinationSaleOrderCollectInputService.ajax")
        {
        }
    }
}
