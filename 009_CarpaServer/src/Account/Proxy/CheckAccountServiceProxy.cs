/*
 * Proxy bound to the account check service path; it declares no operations beyond those of
 * PageServiceProxy.
 */
namespace CarpaServer.Account.Proxy{
  public class CheckAccountServiceProxy: Carpa.Net.PageServiceProxy{
  public CheckAccountServiceProxy() : base("CarpaServer/CarpaServer.Account.CheckAccountService.ajax") {}
  }
}
