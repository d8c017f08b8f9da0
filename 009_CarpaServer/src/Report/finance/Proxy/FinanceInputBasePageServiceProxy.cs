using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's FinanceInputBasePage page.
    /// </summary>
    public class FinanceInputBasePageServiceProxy : PageServiceProxy
    {
        public FinanceInputBasePageServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.FinanceInputBasePageService.ajax")
        {
        }

        /// <summary>
        /// The saved query conditions of the ledger report kind mode.
        /// </summary>
        public void GetConditions(string mode, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetConditions", new[] { "mode" }, new object[] { mode }, onSuccess);
        }

        /// <summary>
        /// The number that names a new saved condition of the report kind mode.
        /// </summary>
        public string GetConditionName(string mode)
        {
            return Invoke<string>("GetConditionName", new[] { "mode" }, new object[] { mode });
        }

        /// <summary>
        /// Saves a query condition; the reply's result is "0" on success.
        /// </summary>
        public IHashObject SaveCondition(IHashObject condition)
        {
            return Invoke<IHashObject>("SaveCondition", new[] { "condition" }, new object[] { condition });
        }

        public void DelCondition(int cndid)
        {
            Invoke("DelCondition", new HashObject(new[] { "cndid" }, new object[] { cndid }));
        }

        /// <summary>
        /// True when the base info of kind arg0 (F account, B unit, E employee, D department) with the id typeid is deleted or missing.
        /// </summary>
        public bool Ischeckdel(string arg0, string typeid)
        {
            return Invoke<bool>("Ischeckdel", new[] { "arg0", "typeid" }, new object[] { arg0, typeid });
        }

        /// <summary>
        /// True when the multi-column scheme multicolid is deleted.
        /// </summary>
        public bool CheckMultiCol(string multicolid)
        {
            return Invoke<bool>("CheckMultiCol", new[] { "multicolid" }, new object[] { multicolid });
        }

        /// <summary>
        /// The multi-column ledger schemes (multicolid, multicolname).
        /// </summary>
        public void GetMultiCol(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetMultiCol", new HashObject(), onSuccess);
        }
    }
}
