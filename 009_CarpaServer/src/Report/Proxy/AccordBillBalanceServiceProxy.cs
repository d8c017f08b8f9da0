using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AccordBillBalance page.
    /// </summary>
    public class AccordBillBalanceServiceProxy : PageServiceProxy
    {
        public AccordBillBalanceServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AccordBillBalanceService.ajax")
        {
        }

        public void DoQuery(Carpa.Collections.IHashObject filter, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("DoQuery", new Carpa.Collections.HashObject(new string[] { "filter" }, new object[] { filter }), onSuccess);
        }

        public System.Collections.IList GetDetailAccordBillBalance(Carpa.Collections.IHashObject expandobj)
        {
            return base.Invoke<System.Collections.IList>("GetDetailAccordBillBalance", new Carpa.Collections.HashObject(new string[] { "expandobj" }, new object[] { expandobj }));
        }
    }
}
