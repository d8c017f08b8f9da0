using Carpa.Collections;
using Carpa.Solution;
using Carpa.Solution.Reporting;
using Carpa.Solution.DataExchange;
using Carpa.Solution.DataStore;
using Carpa.Solution.VirtualFileSystem;
using Carpa.Interactive;
using Carpa.Interactive.Dialog;
using Carpa.Transactions;
using Carpa.Configuration;
using CarpaServer.Others;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// Proxy with no methods of its own; it only binds the base proxy to this service path.
    /// </summary>
    public class PTypeJsCxDetailServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PTypeJsCxDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Account.PTypeJsCxDetailService.ajax")
        {
        }
    }
}
