namespace CarpaServer.Vch.Proxy{
  /// <summary>
  /// Adds no calls of its own. Only the service address given to the base is specific to this
  /// class.
  /// </summary>
  public class PriceBill_InputServiceProxy : Carpa.Net.PageServiceProxy {
  public PriceBill_InputServiceProxy() : base("CarpaServer/CarpaServer.Vch.PriceBill_InputService.ajax") {}
  }
}
