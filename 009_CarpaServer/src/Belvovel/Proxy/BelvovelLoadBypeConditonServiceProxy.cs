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
    /// Method-free proxy; the path keeps the server's spelling, so it must not be corrected here
    /// alone.
    /// </summary>
    public class BelvovelLoadBypeConditonServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BelvovelLoadBypeConditonServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.BelvovelLoadBypeConditonService.ajax")
        {
        }
    }
}
