using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ResultAllocation page.
    /// </summary>
    public class ResultAllocationServiceProxy : PageServiceProxy
    {
        public ResultAllocationServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ResultAllocationService.ajax")
        {
        }

        public bool IsExistDlyNdx(int vchcode)
        {
            return base.Invoke<bool>("IsExistDlyNdx", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public void IsExistDlyNdx(int vchcode, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsExistDlyNdx", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }), onSuccess);
        }

        public void LoadResultAllocationDetail(Carpa.Collections.IHashObject parms, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadResultAllocationDetail", new Carpa.Collections.HashObject(new string[] { "parms" }, new object[] { parms }), onSuccess);
        }
    }
}
