/*
 * Binds the QuotePriceBillGoodsUsedHistory_DisplayService ajax endpoint path to the page service
 * base; the class itself declares no remote calls, only the constructor that fixes this endpoint.
 */
using Carpa.Configuration;
using Carpa.Data.Entity;
using Carpa.Interactive;
using Carpa.Interactive.Dialog;
using Carpa.Interactive.Reporting;
using Carpa.Solution;
using Carpa.Solution.Reporting;
using Carpa.Solution.VirtualFileSystem;
using CarpaServer.Others;
using System.Web;
using System.Web.Security;

namespace CarpaServer.Vch.Proxy
{
    public class QuotePriceBillGoodsUsedHistory_DisplayServiceProxy : Carpa.Net.PageServiceProxy
    {
        public QuotePriceBillGoodsUsedHistory_DisplayServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.QuotePriceBillGoodsUsedHistory_DisplayService.ajax")
        {
        }
    }
}
