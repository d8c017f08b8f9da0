using Carpa.Configuration;
using Carpa.Collections;
using Carpa.Interactive;
using Carpa.Interactive.Dialog;
using Carpa.Solution;
using Carpa.Solution.Reporting;
using Carpa.Solution.DataExchange;
using Carpa.Solution.DataStore;
using Carpa.Solution.VirtualFileSystem;
using Carpa.Transactions;
using Carpa.Data;
using Carpa.Data.Entity;
using Carpa.Resources;
using CarpaServer.Others;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// Method-free proxy; the path string must match the server service's namespace and class
    /// exactly.
    /// </summary>
    public class CashBankBaseServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CashBankBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Account.CashBankBaseService.ajax")
        {
        }
    }
}
