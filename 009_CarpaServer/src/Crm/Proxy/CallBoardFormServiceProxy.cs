using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the call board list (Crm/CallBoardForm).
    /// </summary>
    public class CallBoardFormServiceProxy : PageServiceProxy
    {
        public CallBoardFormServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.CallBoardFormService.ajax")
        {
        }

        /// <summary>
        /// Deletes the call records that param names; 0 when done.
        /// </summary>
        public int DeleteCallBoard(IHashObject param)
        {
            return Invoke<int>("DeleteCallBoard", new[] { "param" }, new object[] { param });
        }
    }
}
