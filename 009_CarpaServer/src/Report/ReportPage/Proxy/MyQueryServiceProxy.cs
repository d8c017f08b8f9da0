using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's MyQuery page.
    /// </summary>
    public class MyQueryServiceProxy : PageServiceProxy
    {
        public MyQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.MyQueryService.ajax")
        {
        }

        /// <summary>
        /// Whether the base records of the mode (and stock) can be grouped.
        /// </summary>
        public bool Checkbasecnt(string mode, string ktypeid)
        {
            return Invoke<bool>("Checkbasecnt", new[] { "mode", "ktypeid" }, new object[] { mode, ktypeid });
        }

        /// <summary>
        /// The group procedure's answer as one row ("@returnid", ...).
        /// </summary>
        public Carpa.Collections.IHashObject JxcGroupIHashObject(Carpa.Collections.IHashObject data)
        {
            return Invoke<Carpa.Collections.IHashObject>("JxcGroupIHashObject", new[] { "data" }, new object[] { data });
        }

        /// <summary>
        /// The group procedure's answer as rows.
        /// </summary>
        public System.Collections.IList JxcGroupDataTable(Carpa.Collections.IHashObject data)
        {
            return Invoke<System.Collections.IList>("JxcGroupDataTable", new[] { "data" }, new object[] { data });
        }

        /// <summary>
        /// The group procedure's return code.
        /// </summary>
        public int JxcGroupInt(Carpa.Collections.IHashObject data)
        {
            return Invoke<int>("JxcGroupInt", new[] { "data" }, new object[] { data });
        }
    }
}
