using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The multi-account payment dialog (MultPayAction): the goods page asks it for the member
    /// card's stored value before a stored-value payment is taken.
    /// </summary>
    [IgnoreServiceProxy]
    public class MultPayServiceProxy : PageServiceProxy
    {
        public MultPayServiceProxy()
            : base("CarpaServer/CarpaServer.Common.MultPayService.ajax")
        {
        }

        /// <summary>The stored value left on the member card.</summary>
        public decimal GetCurSave(string vipcardid)
        {
            return base.Invoke<decimal>("GetCurSave", new Carpa.Collections.HashObject(new string[] { "vipcardid" }, new object[] { vipcardid }));
        }
    }
}
