/*
 * Configures the account credence bill page and uses AccountCredenceBillHelper for bill work.
 * Initialize adds permission flags for loading audited bills, validated saving, file upload and
 * field visibility. It also adds a currency choice string built from GetAccountCurrency.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using CarpaServer;


namespace CarpaServer.Vch
{
    [NeedLogin]
    public class AccountCredenceBillService : MoneyBillService
    {
        #region PageService 成员

        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_ACCOUNT_CREDENCE_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_ACCOUNT_CREDENCE_VCHPASS;
            // Administrators always see the upload control; other users need the upload
            // permission.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            // Field visibility is checked against bill type 159 as a string, the same type the
            // helper creates.
            CarpaServer.Service.OperatorBillAuthority op = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(159));
            Context["totalVisible"] = op.CanShow("total");
            Context["baseVisible"] = op.CanShow("base");
            Context["colmoneytype"] = GetAccountCurrencyListItem(GetAccountCurrency());
        }

        #endregion
        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new AccountCredenceBillHelper(dbHelper);
        }
        /// <summary>
        /// Walks the list from the last entry to the first, writing cid=fullname(usercode) for each
        /// with commas between. Entries A then B give B's text, a comma, then A's text. An empty
        /// list gives an empty string.
        /// </summary>
        private string GetAccountCurrencyListItem(IHashObjectList list)
        {
            string ret = "";
            for (int i = list.Count; i > 0; i--)
            {
                IHashObject obj = list[i - 1];
                ret += string.Format("{0}={1}({2})", obj["cid"], obj["fullname"], obj["usercode"]);
                if (i - 1 > 0)
                    ret += ",";
            }
            return ret;
        }
        [WebMethod]
        public void getLoadedData()
        {
            CarpaServer.Base.BaseCheck.bCheck();
        }
    }
}
