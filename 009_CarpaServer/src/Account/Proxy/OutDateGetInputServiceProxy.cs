using Carpa.Collections;
using Carpa.Solution;
using Carpa.Solution.DataExchange;
using Carpa.Solution.DataStore;
using Carpa.Solution.VirtualFileSystem;
using Carpa.Interactive;
using Carpa.Interactive.Dialog;
using CarpaServer.Others;
using Carpa.Solution.Work;
using Carpa.Transactions;
using CarpaServer.Vch;
using Carpa.Configuration;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// Method-free proxy; it only fixes the service path, so a renamed server class breaks it
    /// silently.
    /// </summary>
    public class OutDateGetInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public OutDateGetInputServiceProxy()
            : base("CarpaServer/CarpaServer.Account.OutDateGetInputService.ajax")
        {
        }
    }
}
