using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's DeptOtherCash page.
    /// </summary>
    public class DeptOtherCashServiceProxy : PageServiceProxy
    {
        public DeptOtherCashServiceProxy()
            : base("CarpaServer/CarpaServer.Report.DeptOtherCashService.ajax")
        {
        }

        /// <summary>
        /// The departments, one total column each, in the order the data's total1, total2, ... follow.
        /// </summary>
        public System.Collections.IList GetDeptMentInfo()
        {
            return Invoke<System.Collections.IList>("GetDeptMentInfo", new string[0], new object[0]);
        }
    }
}
