using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FranchiserManage page.
    /// </summary>
    public class FranchiserManageServiceProxy : PageServiceProxy
    {
        public FranchiserManageServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FranchiserManageService.ajax")
        {
        }

        public void CreateDly(Carpa.Collections.IHashObject resultSet, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("CreateDly", new Carpa.Collections.HashObject(new string[] { "resultSet" }, new object[] { resultSet }), onSuccess);
        }

        public string GetBillLastDate(bool p1)
        {
            return base.Invoke<string>("GetBillLastDate", new Carpa.Collections.HashObject(new string[] { "p1" }, new object[] { p1 }));
        }

        public System.Collections.IList GetRationAudit(int p1)
        {
            return base.Invoke<System.Collections.IList>("GetRationAudit", new Carpa.Collections.HashObject(new string[] { "p1" }, new object[] { p1 }));
        }

        public bool IsHasTheVchcode(int vchcode)
        {
            return base.Invoke<bool>("IsHasTheVchcode", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public void SaveRationCheck(Carpa.Collections.IHashObject checkResult, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveRationCheck", new Carpa.Collections.HashObject(new string[] { "checkResult" }, new object[] { checkResult }), onSuccess);
        }
    }
}
