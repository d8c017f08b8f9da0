using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's ColumnarAccount page.
    /// </summary>
    public class ColumnarAccountServiceProxy : PageServiceProxy
    {
        public ColumnarAccountServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.ColumnarAccountService.ajax")
        {
        }

        public System.Collections.IList GetColumn(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<System.Collections.IList>("GetColumn", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        public string GetFtypeInfo(string multiColID)
        {
            return base.Invoke<string>("GetFtypeInfo", new Carpa.Collections.HashObject(new string[] { "multiColID" }, new object[] { multiColID }));
        }
    }
}
