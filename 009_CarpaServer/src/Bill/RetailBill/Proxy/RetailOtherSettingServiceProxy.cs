// Written after RetailSettingServiceProxy for RetailOtherSettingAction, the calls it makes.
using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's RetailOtherSetting page: the retail settings, plus the
    /// keys of the payment ways.
    /// </summary>
    public class RetailOtherSettingServiceProxy : RetailSettingServiceProxy
    {
        public RetailOtherSettingServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.RetailOtherSettingService.ajax")
        {
        }

        /// <summary>
        /// Saves the keys of the payment ways (the rows of the page's bkGrid).
        /// </summary>
        public void SaveBalanceKey(System.Collections.IList data)
        {
            base.Invoke("SaveBalanceKey", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));
        }
    }
}
