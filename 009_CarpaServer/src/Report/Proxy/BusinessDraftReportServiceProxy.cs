using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BusinessDraftReport page.
    /// </summary>
    public class BusinessDraftReportServiceProxy : PageServiceProxy
    {
        public BusinessDraftReportServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BusinessDraftReportService.ajax")
        {
        }

        /// <summary>
        /// Whether bills go through audit; onSuccess gets the answer (the draft report's menu opens mode 3 or 1 by it).
        /// </summary>
        public void VchInAudit(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("VchInAudit", new Carpa.Collections.HashObject(), onSuccess);
        }

        public void CopyDraft(Carpa.Collections.IHashObject runParam, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("CopyDraft", new Carpa.Collections.HashObject(new string[] { "runParam" }, new object[] { runParam }), onSuccess);
        }

        public Carpa.Collections.IHashObject DeleteDraft(Carpa.Collections.IHashObject rowObj)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("DeleteDraft", new Carpa.Collections.HashObject(new string[] { "rowObj" }, new object[] { rowObj }));
        }

        public void IsHasTheVchcode(int vchcode, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsHasTheVchcode", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }), onSuccess);
        }

        public bool IsHasTheVchcode(int vchCode)
        {
            return base.Invoke<bool>("IsHasTheVchcode", new Carpa.Collections.HashObject(new string[] { "vchCode" }, new object[] { vchCode }));
        }

        public bool VchInAudit()
        {
            return base.Invoke<bool>("VchInAudit", new Carpa.Collections.HashObject());
        }
    }
}
