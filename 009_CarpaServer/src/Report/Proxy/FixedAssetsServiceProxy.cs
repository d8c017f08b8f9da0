using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedAssets page.
    /// </summary>
    public class FixedAssetsServiceProxy : PageServiceProxy
    {
        public FixedAssetsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedAssetsService.ajax")
        {
        }

        /// <summary>
        /// The vchcode of the voucher made from the fixed asset bill of this id and type.
        /// </summary>
        public int GetFromVchcode(int fixedID, int fixedVchtype)
        {
            return base.Invoke<int>("GetFromVchcode", new Carpa.Collections.HashObject(new string[] { "fixedID", "fixedVchtype" }, new object[] { fixedID, fixedVchtype }));
        }
    }
}
