using Carpa.Solution;
using Carpa.Interactive;
using Carpa.Solution.Reporting;
using Carpa.Solution.DataExchange;
using Carpa.Solution.DataStore;
using Carpa.Configuration;
using Carpa.Solution.VirtualFileSystem;
using Carpa.Collections;
using Carpa.Transactions;
using Carpa.Data;
using Carpa.Data.Entity;
using Carpa.Interactive.Dialog;
using CarpaServer.Others;

namespace CarpaServer.Belvovel.Proxy
{
    /// <summary>
    /// Method-free proxy for the Belvovel modify-bill service; only the path passed to the base carries
    /// meaning.
    /// </summary>
    public class Belvovel_ModifyBillServiceProxy : Carpa.Net.PageServiceProxy
    {
        public Belvovel_ModifyBillServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.Belvovel_ModifyBillService.ajax")
        {
        }
    }
}
