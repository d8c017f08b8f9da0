/*
 * Passes a fixed remote service path to the base class and adds nothing else.
 */
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
  public class FixedAssetSplitAdd_BtnSplitServiceProxy : PageServiceProxy {
    public FixedAssetSplitAdd_BtnSplitServiceProxy() : base("CarpaServer/CarpaServer.Vch.FixedAssetSplitAdd_BtnSplitService.ajax") { }
  }
}
