using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.BatchRevisePtypeLineService, as the client page that uses it calls it.
    /// </summary>
    public class BatchRevisePtypeLineServiceProxy : PageServiceProxy
    {
        public BatchRevisePtypeLineServiceProxy() : base("CarpaServer/CarpaServer.Base.BatchRevisePtypeLineService.ajax") { }

        public IHashObject IsPrecise(string stypeid, string ktypename)
        {
            return Invoke<IHashObject>("IsPrecise", new HashObject(new string[] {"stypeid", "ktypename"}, new object[] {stypeid, ktypename}));
        }

        public bool isStop(string ktypename)
        {
            return Invoke<bool>("isStop", new HashObject(new string[] {"ktypename"}, ktypename));
        }

        public IHashObject IsIPrecise(string stypeid, string name)
        {
            return Invoke<IHashObject>("IsIPrecise", new HashObject(new string[] {"stypeid", "name"}, new object[] {stypeid, name}));
        }
    }
}
