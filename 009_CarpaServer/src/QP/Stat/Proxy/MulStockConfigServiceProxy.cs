/*
 * Client proxy whose SaveConfigData call sends the billtypes string under that key and passes the
 * int reply to onSuccess.
 */
namespace CarpaServer.QP.Stat.Proxy{
    using Carpa.Collections;
    using Carpa.Net;


    public class MulStockConfigServiceProxy : PageServiceProxy
    {

        public MulStockConfigServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Stat.MulStockConfigService.ajax")
        {
        }
        
        public void SaveConfigData( string billtypes ,WebServiceSucceedEventHandler<int> onSuccess )
        {
            this.Invoke<int>("SaveConfigData", new HashObject(new string[] { "billtypes" }, new object[] { billtypes }), onSuccess, null);
        }
    }
}
