using Carpa.Net;

// Written for InputKSlPageAction (the warehouse and storage-location pick of the physical
// remaining pages), after InputSpecialPageServiceProxy: the page calls no method of its own.

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The page service of the client's warehouse and location pick (Common/InputKSlPage).
    /// </summary>
    public class InputKSlPageServiceProxy : PageServiceProxy
    {
        public InputKSlPageServiceProxy()
            : base("CarpaServer/CarpaServer.Common.InputKSlPageService.ajax")
        {
        }
    }
}
