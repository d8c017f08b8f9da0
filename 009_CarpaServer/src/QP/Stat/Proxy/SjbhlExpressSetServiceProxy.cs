/*
 * Proxy for the QP.Stat SjbhlExpressSetService that offers Save in a callback form and a returning
 * form.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy {
  [IgnoreServiceProxy]
  public class SjbhlExpressSetServiceProxy : PageServiceProxy {
    public SjbhlExpressSetServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.SjbhlExpressSetService.ajax") { }
    public void Save(string sjbhlsql, WebServiceSucceedEventHandler<int> onSuccess) {
      // Both Save overloads send the string unchanged under "sjbhlsql" and read the reply as int.
      Invoke<int>("Save", ((IHashObject)new HashObject(new string[]{"sjbhlsql"}, new object[]{sjbhlsql})), onSuccess, null);
    }
    public int Save(string sjbhlsql) {
      return Invoke<int>("Save", ((IHashObject)new HashObject(new string[]{"sjbhlsql"}, new object[]{sjbhlsql})));
    }
  }
}
