/*
 * Prepares the invoice payment list page. SetContext copies the date range and page settings into
 * the context and picks the captions from the required type parameter. Initialize then binds an
 * InvHkListDataSource over the same parameters.
 */
using System.Web;
using System.Web.SessionState;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Invoice {
    [NeedLogin]
    public class InVoiceHkListBaseService : PageService {

        public override void Initialize() {
            base.Initialize();
            SetContext(PageParams);

            Context["InvHkListDataSource"] = new InvHkListDataSource(PageParams);
        }


        private void SetContext(IHashObject PageParams)
        {
            //默认参数值
            HashObject o = new HashObject();
            Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);//查询起始日期
            Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);//查询结束日期
            string type = PageParams["type"].ToString();

            Context["userDeRowCount"] = UserInfo.UserDeRowCount;            

            Context["cstWidth"] = "1000";

            // Only "sale" gets the sales captions. Any other type value gets the purchase
            // captions.
            Context["title"] = PageParams["type"].ToString() == "sale" ? "销售" : "采购";
            Context["colTitle"] = PageParams["type"].ToString() == "sale" ? "回款" : "付款";

            Context["type"] = type;
            Context["obj"] = o;
            // The "****" mask applies only to "buy" lists for users without the cost-price right.
            // IfCheckOstprice masks by that right alone.
            Context["passWordText"] = Limit.LIMIT_CHECKCOSTPRICE == false && type == "buy" ? "****" : "";
            Context["IfCheckOstprice"] = Limit.LIMIT_CHECKCOSTPRICE == true ? "" : "****";

        }
        
    }
}
