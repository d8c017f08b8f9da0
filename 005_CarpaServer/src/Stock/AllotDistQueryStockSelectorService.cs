/*
 * Builds the list of stocks for a stock selector shown to a logged-in user. Initialize reads
 * ktypeid and dktypeid from the page parameters and passes them to GetSelectStockList. Both must
 * be present, since ToString is called on each. The result goes into the context as strStockList.
 * The list holds undeleted stocks with no child stocks, leaves out ktypeid, can be narrowed to
 * dktypeid code prefixes and to the user's permitted stocks, and starts with an all-stocks row.
 */
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class AllotDistQueryStockSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string  ktypeid = base.PageParams["ktypeid"].ToString();     
            string dktypeid = base.PageParams["dktypeid"].ToString(); 
            Context["strStockList"] = GetSelectStockList(ktypeid,dktypeid);  
        }

        private IHashObjectList GetSelectStockList(string ktypeid, string dktypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // sonnum=0 keeps only stocks that have no child stocks, and the stock named by
                // ktypeid is excluded from the choices.
                string sql = "select typeid,fullname from stock where deleted = 0 and sonnum=0 and typeid<>@ktypeid ";
                //这里授权的仓库，下级自动授权上级

                if (dktypeid != "00000") sql += @" and typeid IN
				(
					SELECT 	a.typeid 
					FROM 	stock a 
					INNER JOIN (SELECT A FROM dbo.f_split(@dktypeid,',')) b ON a.typeid LIKE b.A+'%'
				) ";

                if (Limit.LIMIT_AUDITING_BILL_STOCK) sql += " and typeid in (select typeid from dbo.F_GetManDetailKType(@userid))";
                sql += " order by usercode";
                // @userid is bound only under the same LIMIT_AUDITING_BILL_STOCK check that added
                // its reference to the SQL, so those two checks must stay in step.
                dbHelper.AddParameter("@ktypeid", ktypeid);
                dbHelper.AddParameter("@dktypeid", dktypeid);
                if (Limit.LIMIT_AUDITING_BILL_STOCK) dbHelper.AddParameter("@userid", UserInfo.UserID);
                IHashObjectList selectStock = dbHelper.Select(sql);
                // A built-in first row with typeid 00000 is inserted at index 0, ahead of the
                // results ordered by usercode. It uses the same code that switches off the
                // dktypeid filter.
                IHashObject defaultRow = new HashObject();
                defaultRow["typeid"] = "00000";
                defaultRow["fullname"] = "全部仓库";
                selectStock.Insert(0,defaultRow);
                return selectStock;
            }
        }
    }
    
    
}
