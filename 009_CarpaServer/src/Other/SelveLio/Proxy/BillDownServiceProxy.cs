using Carpa.Net;

namespace CarpaServer.Other.SelveLio.Proxy
{
    /// <summary>
    /// The page service of the client's BillDown page.
    /// </summary>
    public class BillDownServiceProxy : PageServiceProxy
    {
        public BillDownServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SelveLio.BillDownService.ajax")
        {
        }

        public string DownBill(string beginDate, string endDate, string strBillStute, string arg3, string arg4, string arg5, string arg6, string arg7)
        {
            return base.Invoke<string>("DownBill", new Carpa.Collections.HashObject(new string[] { "beginDate", "endDate", "strBillStute", "arg3", "arg4", "arg5", "arg6", "arg7" }, new object[] { beginDate, endDate, strBillStute, arg3, arg4, arg5, arg6, arg7 }));
        }

        public System.Collections.IList GetShopName()
        {
            return base.Invoke<System.Collections.IList>("GetShopName", new Carpa.Collections.HashObject());
        }
    }
}
