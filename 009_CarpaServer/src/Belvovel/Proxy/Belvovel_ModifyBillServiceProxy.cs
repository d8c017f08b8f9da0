using Carpa.Collections;

namespace CarpaServer.Belvovel.Proxy
{
    /// <summary>
    /// Method-free proxy for the Belvovel modify-bill service; only the path passed to the base carries
    /// meaning.
    /// </summary>
    public class Belvovel_ModifyBillServiceProxy : Carpa.Net.PageServiceProxy
    {
        public Belvovel_ModifyBillServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.Belvovel_ModifyBillService.ajax")
        {
        }
    }
}
