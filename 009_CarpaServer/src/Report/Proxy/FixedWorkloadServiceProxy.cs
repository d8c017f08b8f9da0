using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedWorkload page.
    /// </summary>
    public class FixedWorkloadServiceProxy : PageServiceProxy
    {
        public FixedWorkloadServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedWorkloadService.ajax")
        {
        }

        /// <summary>
        /// Saves the assets' workload; "@retmsg" holds the server's message.
        /// </summary>
        public IHashObject SaveFixedWorkload(IHashObject param)
        {
            return Invoke<IHashObject>("SaveFixedWorkload", new[] { "param" }, new object[] { param });
        }
    }
}
