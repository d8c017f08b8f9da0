using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's FranchiserkuCun page.
    /// </summary>
    public class FranchiserkuCunServiceProxy : PageServiceProxy
    {
        public FranchiserkuCunServiceProxy()
            : base("CarpaServer/CarpaServer.FranchiserkuCunService.ajax")
        {
        }

        public string GetUpdateDate(string mdtypeid)
        {
            return base.Invoke<string>("GetUpdateDate", new Carpa.Collections.HashObject(new string[] { "mdtypeid" }, new object[] { mdtypeid }));
        }

        public System.Collections.IList GetUserPriceLimitData(string userID)
        {
            return base.Invoke<System.Collections.IList>("GetUserPriceLimitData", new Carpa.Collections.HashObject(new string[] { "userID" }, new object[] { userID }));
        }
    }
}
