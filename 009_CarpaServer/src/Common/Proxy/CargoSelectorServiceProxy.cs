/*
 * Proxy for the cargo location selector service, with one remote call that looks up warehouse and
 * location names by warehouse id.
 */
namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// 货位选择器服务
    /// </summary>
    public class CargoSelectorServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CargoSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.CargoSelectorService.ajax") {}

        /// <summary>
        /// 根据仓库id，返回仓库和货位名称
        /// </summary>
        public void GetSNameKnameByID(string ktypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // The name array and the value array line up by position, so ktypeid is paired with
            // the given id; the reply arrives as an IHashObject through the callback.
            var m = "GetSNameKnameByID";
            var p = new string[] { "ktypeid" };
            var v = new object[] { ktypeid };

            Invoke<Carpa.Collections.IHashObject>(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }
    }
}
