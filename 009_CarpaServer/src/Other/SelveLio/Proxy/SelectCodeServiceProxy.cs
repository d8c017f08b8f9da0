using Carpa.Net;

namespace CarpaServer.Other.SelveLio.Proxy
{
    /// <summary>
    /// The page service of the client's SelectCode page.
    /// </summary>
    public class SelectCodeServiceProxy : PageServiceProxy
    {
        public SelectCodeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SelveLio.SelectCodeService.ajax")
        {
        }

        public System.Collections.IList ExecSql(string sql)
        {
            return base.Invoke<System.Collections.IList>("ExecSql", new Carpa.Collections.HashObject(new string[] { "sql" }, new object[] { sql }));
        }

        public void ExecuteNonQuerySQL(string arg0)
        {
            base.Invoke("ExecuteNonQuerySQL", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }
    }
}
