/*
 * Binds a proxy to the remote PhoneMessageService .ajax address and declares no operations of its
 * own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PersonalHomePage.Proxy
{
    using CarpaServer;

    public class PhoneMessageServiceProxy : PageServiceProxy
    {
        public PhoneMessageServiceProxy()
            : base("CarpaServer/CarpaServer.PersonalHomePage.PhoneMessageService.ajax")
        {
        }
    }
}
