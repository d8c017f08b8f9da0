/*
 * Proxy for one server page service that exposes a single operation, GetFyearOrFperiod, in two
 * overloads: one passes onSuccess to Invoke, the other returns Invoke's typed result to the
 * caller.
 */
namespace CarpaServer.AC.Proxy{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa.Collections;
    using Carpa.Net;

    public class Ac_VoucherCashFlowConditionServiceProxy : PageServiceProxy {
        
        public Ac_VoucherCashFlowConditionServiceProxy() : 
                base("CarpaServer/CarpaServer.AC.Ac_VoucherCashFlowConditionService.ajax") {

        
        }
        
        public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
        base.Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new string[] {
                            "par"}, new object[] {
                            par}), onSuccess, null);
        }
        
        /// <summary>
        /// Builds the same one-entry request under key "par" as the callback overload, but the
        /// IHashObject comes back as the return value.
        /// </summary>
        public IHashObject GetFyearOrFperiod(IHashObject par) {
        return base.Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new string[] {
                            "par"}, new object[] {
                            par}));
        }
    }
}
