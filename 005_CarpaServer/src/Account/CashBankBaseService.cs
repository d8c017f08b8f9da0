/*
 * Prepares the cash and bank list page. It stores a CaseBankDataSource over the same PageParams,
 * the branch name to show, an account-category label built from the cidsource dictionary and cid,
 * and flags that show either the foreign-currency columns or the plain columns.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class CashBankBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["CaseBankDataSource"] = new CaseBankDataSource(PageParams);

            // There are three cases: with no sfullname key the current user's SFullName is shown,
            // a null or empty value shows the fixed branch label, and any other value is shown as
            // given.
            Context["sfullname"] = PageParams.ContainsKey("sfullname") ? string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname")) ? "所辖分支机构" : PageParams.GetValue<string>("sfullname") : UserInfo.SFullName;

            string ctype = string.Empty;
            if (PageParams.ContainsKey("cidsource") && PageParams["cidsource"] != null)//帐户类别数据字典
            {
                 
                HashObject cids = PageParams["cidsource"] as HashObject;

                PageParams.CheckSetValue("cid", "");
                string cidValue = PageParams["cid"].ToString();//帐户类别区分表头与表体之间的关系
                ctype = cids.ContainsKey(cidValue) ? cids[cidValue].ToString() : string.Empty;
                string cfullname = string.Empty;
                // For cid -1 the names of every other category are appended in parentheses, each
                // with a leading space. For example, cids {-1: All, 1: Cash, 2: Bank} gives "All(
                // Cash Bank)".
                if (cidValue == "-1")
                {
                     
                    foreach (var item in cids)
                    {
                         
                        if (item.Key == "-1")
                        {
                            continue;
                        }
                        else
                        {
                            cfullname += " " + item.Value.ToString();
                        }
                    }
                    
                    ctype += "(" + cfullname+")";
                     
                }
            }
            Context["ctype"] = ctype;
            if (SysData.IsForeignCurrency)//启用外币
            {
                Context["fvisible"] = true;
                Context["visible"] = false;
            }
            else
            {
                Context["fvisible"] = false;
                Context["visible"] = true;
            }
        }
    }
}
