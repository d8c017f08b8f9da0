/*
 * Proxy for the insurance service; DelData sends a data collection to the remote DelData method
 * and delivers an int result to the callback.
 */
namespace CarpaServer.QP.Base.Proxy
{
    public class InsuranceAutoServiceProxy : Carpa.Net.PageServiceProxy
    {
        public InsuranceAutoServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.InsuranceAutoService.ajax") {}

        /// <summary>
        /// 删除
        /// </summary>
        public void DelData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The whole collection goes as one value under the single key data.
            var m = "DelData";
            var p = new string[] { "data" };
            var v = new object[] { data };

            Invoke<int>(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }
    }
}
