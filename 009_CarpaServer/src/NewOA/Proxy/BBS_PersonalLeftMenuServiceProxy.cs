/*
 * Adds no remote calls; it only passes its own service address string to the base proxy's
 * constructor.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy {
    public class BBS_PersonalLeftMenuServiceProxy : OAUtilsClientServiceProxy {
        public BBS_PersonalLeftMenuServiceProxy():base("CarpaServer/CarpaServer.NewOA.BBS_PersonalLeftMenuService.ajax"){}
    }
}
