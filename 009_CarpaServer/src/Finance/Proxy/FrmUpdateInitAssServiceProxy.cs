using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's FrmUpdateInitAss page.
    /// </summary>
    public class FrmUpdateInitAssServiceProxy : PageServiceProxy
    {
        public FrmUpdateInitAssServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.FrmUpdateInitAssService.ajax")
        {
        }

        /// <summary>
        /// Applies the changed opening balances of the item's assistant accounts.
        /// </summary>
        public void ExecuteNonQuerySQL(string ftypeId)
        {
            Invoke<object>("ExecuteNonQuerySQL", new[] { "ftypeId" }, new object[] { ftypeId });
        }
    }
}
