/*
 * Proxy for the BBS_ColMessageMoveService ajax path with one call, ExecuteMove. It sends the Int32
 * moveNum under the key "moveNum" and uses the non-generic success handler, so no typed result
 * comes back.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_ColMessageMoveServiceProxy : PageServiceProxy
    {
        public BBS_ColMessageMoveServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_ColMessageMoveService.ajax")
        {
        }
        public void ExecuteMove(
            Int32 moveNum,
            WebServiceSucceedEventHandler onSuccess)
        {
            Invoke(
                "ExecuteMove",
                new HashObject(
                    new String[] { "moveNum" },
                    new Object[] { moveNum }),
                onSuccess,
                null);
        }
    }
}
