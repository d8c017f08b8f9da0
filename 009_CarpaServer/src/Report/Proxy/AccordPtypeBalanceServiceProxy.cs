using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AccordPtypeBalance page.
    /// </summary>
    public class AccordPtypeBalanceServiceProxy : PageServiceProxy
    {
        public AccordPtypeBalanceServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AccordPtypeBalanceService.ajax")
        {
        }

        public void DoQuery(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("DoQuery", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }

        public System.Collections.IList GetDetailAccordPtypeBalance(Carpa.Collections.IHashObject condition)
        {
            return base.Invoke<System.Collections.IList>("GetDetailAccordPtypeBalance", new Carpa.Collections.HashObject(new string[] { "condition" }, new object[] { condition }));
        }
    }
}
