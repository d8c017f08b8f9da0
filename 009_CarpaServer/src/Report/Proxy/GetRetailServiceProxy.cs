using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GetRetail page.
    /// </summary>
    public class GetRetailServiceProxy : PageServiceProxy
    {
        public GetRetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GetRetailService.ajax")
        {
        }

        /// <summary>
        /// How many bank accounts the report would list.
        /// </summary>
        public int GetAtypeCount()
        {
            return base.Invoke<int>("GetAtypeCount", new Carpa.Collections.HashObject());
        }

        public System.Collections.IList GetAtype()
        {
            return base.Invoke<System.Collections.IList>("GetAtype", new Carpa.Collections.HashObject());
        }

        public System.Collections.IList GetAtypeTop150()
        {
            return base.Invoke<System.Collections.IList>("GetAtypeTop150", new Carpa.Collections.HashObject());
        }
    }
}
