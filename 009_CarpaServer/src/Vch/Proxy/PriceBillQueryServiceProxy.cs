/*
 * Proxy for the PriceBillQuery service. Its callbacks use the non-generic
 * WebServiceSucceedEventHandler, which carries no typed result. DeletePrintrecord also has a form
 * without a callback.
 */
namespace CarpaServer.Vch.Proxy{
  public class PriceBillQueryServiceProxy : Carpa.Net.PageServiceProxy {
    public PriceBillQueryServiceProxy() : base("CarpaServer/CarpaServer.Vch.PriceBillQueryService.ajax") {}
    public void UpdateState(Carpa.Collections.IHashObject hash, int ifBargainOn, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
    {
        // hash and ifBargainOn are paired with their keys by position.
        base.Invoke("UpdateState", new Carpa.Collections.HashObject(new[] { "hash", "ifBargainOn" }, hash, ifBargainOn), onSuccess, null);
    }
    public void DeleteOrderBill(int billnumberid, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
    {
        base.Invoke("DeleteOrderBill", new Carpa.Collections.HashObject(new[] { "billnumberid" }, billnumberid), onSuccess, null);
    }
    public void DeletePrintrecord(int billnumberid, int billtype, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
    {
        base.Invoke("DeletePrintrecord", new Carpa.Collections.HashObject(new[] { "billnumberid", "billtype" }, billnumberid, billtype), onSuccess, null);
    }
    /// <summary>
    /// Uses the same keys as the callback form, but calls Invoke without a handler and returns
    /// nothing.
    /// </summary>
    public void DeletePrintrecord(int billnumberid, int billtype)
    {
        base.Invoke("DeletePrintrecord", new Carpa.Collections.HashObject(new[] { "billnumberid", "billtype" }, billnumberid, billtype));
    }
  }
}
