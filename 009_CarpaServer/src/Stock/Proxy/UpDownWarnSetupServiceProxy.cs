/*
 * Proxy for UpDownWarnSetupService.ajax that sends upper and lower limit settings for either one
 * item or a list of items. Each call returns an int through a handler.
 */
namespace CarpaServer.Stock.Proxy {
    using System.Collections.Generic;
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class UpDownWarnSetupServiceProxy : Carpa.Net.PageServiceProxy {
        
        public UpDownWarnSetupServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.UpDownWarnSetupService.ajax") {
        }
        
        /// <summary>
        /// Ptypeid, Ktypeid and both limits are all sent as strings under capitalised keys, so
        /// callers must format numeric limits themselves. The int result reaches onSuccess.
        /// </summary>
        public void WarnSetup(string Ptypeid, string Ktypeid, string UpLimite, string DownLimite, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            string[] __paramNames1 = new string[] {
                    "Ptypeid",
                    "Ktypeid",
                    "UpLimite",
                    "DownLimite"};
            object[] __paramValues1 = new object[] {
                    Ptypeid,
                    Ktypeid,
                    UpLimite,
                    DownLimite};
            base.Invoke("WarnSetup", new Carpa.Collections.HashObject(__paramNames1, __paramValues1), onSuccess, null);
        }
        
        /// <summary>
        /// Works like WarnSetup but replaces the single Ptypeid with the PtypeData list, keeping
        /// Ktypeid and the two limits. The keys and values must stay in matching order.
        /// </summary>
        public void WarnSetupMulti(System.Collections.IList PtypeData, string Ktypeid, string UpLimite, string DownLimite, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            string[] __paramNames2 = new string[] {
                    "PtypeData",
                    "Ktypeid",
                    "UpLimite",
                    "DownLimite"};
            object[] __paramValues2 = new object[] {
                    PtypeData,
                    Ktypeid,
                    UpLimite,
                    DownLimite};
            base.Invoke("WarnSetupMulti", new Carpa.Collections.HashObject(__paramNames2, __paramValues2), onSuccess, null);
        }
    }
}
