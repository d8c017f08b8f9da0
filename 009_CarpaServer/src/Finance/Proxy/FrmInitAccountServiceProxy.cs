using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's FrmInitAccount page.
    /// </summary>
    public class FrmInitAccountServiceProxy : PageServiceProxy
    {
        public FrmInitAccountServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.FrmInitAccountService.ajax")
        {
        }

        /// <summary>
        /// Brings the business figures into the opening balances; 0 when done.
        /// </summary>
        public void WorkInAccount(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("WorkInAccount", new[] { "param" }, new object[] { param }, onSuccess);
        }

        /// <summary>
        /// Whether the accounts' relations are set.
        /// </summary>
        public bool CheckAtypeRelate()
        {
            return Invoke<bool>("CheckAtypeRelate", new string[0], new object[0]);
        }

        /// <summary>
        /// Saves an account's opening figures: -100 the books are open, -5 the account is split or
        /// deleted, -10 its direction changed.
        /// </summary>
        public void ModifyFtype(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("ModifyFtype", new[] { "param" }, new object[] { param }, onSuccess);
        }

        public int ModifyFtype(Carpa.Collections.IHashObject param)
        {
            return Invoke<int>("ModifyFtype", new[] { "param" }, new object[] { param });
        }
    }
}
