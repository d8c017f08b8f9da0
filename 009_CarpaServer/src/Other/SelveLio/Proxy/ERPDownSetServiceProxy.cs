using Carpa.Net;

namespace CarpaServer.Other.SelveLio.Proxy
{
    /// <summary>
    /// The page service of the client's ERPDownSet page.
    /// </summary>
    public class ERPDownSetServiceProxy : PageServiceProxy
    {
        public ERPDownSetServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SelveLio.ERPDownSetService.ajax")
        {
        }

        public System.Collections.IList GetErpInfo()
        {
            return base.Invoke<System.Collections.IList>("GetErpInfo", new Carpa.Collections.HashObject());
        }

        public System.Collections.IList GetErpNumber()
        {
            return base.Invoke<System.Collections.IList>("GetErpNumber", new Carpa.Collections.HashObject());
        }

        public System.Collections.IList GetErpSet()
        {
            return base.Invoke<System.Collections.IList>("GetErpSet", new Carpa.Collections.HashObject());
        }

        public void ExecSql(string sql)
        {
            base.Invoke("ExecSql", new Carpa.Collections.HashObject(new string[] { "sql" }, new object[] { sql }));
        }

        public System.Collections.IList ExecuteSQL(string sql)
        {
            return base.Invoke<System.Collections.IList>("ExecuteSQL", new Carpa.Collections.HashObject(new string[] { "sql" }, new object[] { sql }));
        }

        /// <summary>
        /// The address of the e-commerce system's business page, which the menu opens in the browser.
        /// </summary>
        public string GetUrl()
        {
            return base.Invoke<string>("GetUrl", new Carpa.Collections.HashObject());
        }
    }
}
