using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Nvip.Proxy
{
    /// <summary>
    /// The page service of the member points-to-stored-value bill (VipCentToMoneyAction), with the calls
    /// it makes; the bill-code, department, expense search and voucher calls as the other bill proxies
    /// send them (VipAddMoneyBillServiceProxy), the rest named after the page's arguments.
    /// </summary>
    public class VipCentToMoneyServiceProxy : PageServiceProxy
    {
        public VipCentToMoneyServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Nvip.VipCentToMoneyService.ajax")
        {
        }

        public bool IfReGetBillCode(int billtype, string contrlName)
        {
            return Invoke<bool>("IfReGetBillCode", new HashObject(new string[] { "billtype", "contrlName" }, new object[] { billtype, contrlName }));
        }

        public void GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetNewBillCode", new HashObject(new string[] { "bill" }, new object[] { bill }), onSuccess);
        }

        public IHashObject GetDepartment(string etypeid)
        {
            return Invoke<IHashObject>("GetDepartment", new HashObject(new string[] { "etypeid" }, new object[] { etypeid }));
        }

        /// <summary>
        /// The member card by its number (vipcardcode) or by the id the card reader gives (vipcardid), with its
        /// stored value in the branch (stypeid) on the bill date; "msg" when there is no such card.
        /// </summary>
        public IHashObject GetVipDetail(string vipcardcode, string stypeid, string billdate, string vipcardid, bool flag)
        {
            return Invoke<IHashObject>("GetVipDetail", new HashObject(new string[] { "vipcardcode", "stypeid", "billdate", "vipcardid", "flag" }, new object[] { vipcardcode, stypeid, billdate, vipcardid, flag }));
        }

        public IList SearchExpOrCom(string filterStr, string ntype)
        {
            return Invoke<IList>("SearchExpOrCom", new HashObject(new string[] { "filterStr", "ntype" }, new object[] { filterStr, ntype }));
        }

        /// <summary>
        /// The stored value that the card's points (cent) buy.
        /// </summary>
        public decimal GetChangeMoney(string vipcardcode, int cent)
        {
            return Invoke<decimal>("GetChangeMoney", new HashObject(new string[] { "vipcardcode", "cent" }, new object[] { vipcardcode, cent }));
        }

        /// <summary>
        /// Saves (flag 0) or posts (flag 1) the bill; the first row of the reply holds "type" and "message".
        /// </summary>
        public void SaveData(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("SaveData", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public IHashObject GetVourchBillId(IHashObject obj)
        {
            return Invoke<IHashObject>("GetVourchBillId", new HashObject(new string[] { "obj" }, new object[] { obj }));
        }
    }
}
