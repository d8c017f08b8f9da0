/*
 * Client proxy for the PoseBalanceMainService ajax path with one remote check, CheckRetailInfo. It
 * comes both with a success callback and as a direct call that returns the Boolean.
 */
using System;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.QP.Pose.Proxy
{
    public class PoseBalanceMainServiceProxy : PageServiceProxy
    {
        public PoseBalanceMainServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PoseBalanceMainService.ajax") { }

        public void CheckRetailInfo(System.String stypeid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            base.Invoke<Boolean>("CheckRetailInfo", new HashObject(new string[] { "stypeid" },
                                    new object[] { stypeid }), onSuccess);
        }
        /// <summary>
        /// Direct form: returns the Boolean from Invoke instead of passing it to a handler.
        /// </summary>
        public Boolean CheckRetailInfo(System.String stypeid) {
            return base.Invoke<Boolean>("CheckRetailInfo", new HashObject(new string[] { "stypeid" },
                                    new object[] { stypeid }));
        }

    }
}
