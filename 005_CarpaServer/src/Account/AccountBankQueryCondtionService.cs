/*
 * Builds the currency choices for a page. It reads the non-deleted currencies: all of them when
 * sysdata has isforeigncurrency set to 1, and only Sysrow=1 rows otherwise. It then puts them in
 * Context both as a list and as a cid-to-name map.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AccountBankQueryCondtionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IHashObjectList list =
                    db.Select(
                        @"IF EXISTS(select * from sysdata where SubName='isforeigncurrency' AND SubValue=1)
                        select CId,FullName AS cname  from Ac_Currency  where Deleted = 0 
                        ELSE 
                        select CId,FullName AS cname from Ac_Currency  where Deleted = 0 AND Sysrow=1");
                Context["cidListDataSource"] = list;
                IHashObject dict = new HashObject();
                foreach (HashObject item in list)
                {
                    // Keys are the cid values as text; values are the cname column from the SQL
                    // alias.
                    dict.Add(item["cid"].ToString(), item["cname"]);
                }
                Context["cidDataSource"] = dict;
            }
        }

    }
}
