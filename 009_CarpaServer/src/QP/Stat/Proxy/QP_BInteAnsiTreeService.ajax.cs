/*
 * Proxy exposing one server call, CheckStypeid, which sends a single stypeid string and gets back
 * a bool, either through onSuccess or as a return value.
 */
namespace CarpaServer.QP.Stat.Proxy
{
    public class QP_BInteAnsiTreeServiceProxy : Carpa.Net.PageServiceProxy
    {
        public QP_BInteAnsiTreeServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.QP_BInteAnsiTreeService.ajax") { }
        public void CheckStypeid(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string m = "CheckStypeid";
            string[] n = new string[1];
            n[0] = "stypeid";
            object[] p = new object[1];
            p[0] = stypeid;
            // Uses the fully qualified HashObject because this file has no using directive for
            // Carpa.Collections.
            base.Invoke<bool>(m, new Carpa.Collections.HashObject(n, p), onSuccess);
        }
        public bool CheckStypeid(string stypeid)
        {
            string m = "CheckStypeid";
            string[] n = new string[1];
            n[0] = "stypeid";
            object[] p = new object[1];
            p[0] = stypeid;
            return base.Invoke<bool>(m, new Carpa.Collections.HashObject(n, p));
        }
    }
}
