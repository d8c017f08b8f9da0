/*
 * Sets up a promotion bill page. The title is chosen from the BillType page parameter, and the
 * price list is loaded. An "info" hash gets today's date for input, start and end, plus the
 * current user as operator. The branch field and whether it may be edited depend on whether the
 * user is a Jm operator.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
namespace CarpaServer.Pos
{
    public class SalePlanBillService : PageService
    {
        public SalePlanBillService()
            : base()
        {

        }

        public override void Initialize()
        {
            base.Initialize();

            string title = "";
            // BillType 1 to 4 each pick a title; any other value, for example 0, leaves the title
            // empty.
            switch (PageParams.GetValue<int>("BillType"))
            {
                case 1:
                    title = "特价促销单";
                    break;
                case 2:
                    title = "赠品促销单";
                    break;
                case 3:
                    title = "手工促销单";
                    break;
                case 4:
                    title = "组合促销单";
                    break;
            }
            Context["title"] = title;
            Context["pricetypes"] = AppUtils.GetPriceList("R,S", false, "");

            // A Jm operator gets their own branch preset and BranchIsEnabled false; other users
            // start with an empty branch they can choose.
            bool isJmBranch = AppUtils.UserInfo.IsJmOperator;
            IHashObject info = new HashObject();
            info["inputdate"] = AppUtils.GetCruDate();
            info["startdate"] = AppUtils.GetCruDate();
            info["enddate"] = AppUtils.GetCruDate();
            info["ctypeid"] = isJmBranch ? AppUtils.UserInfo.BranchID : "";
            info["cfullname"] = isJmBranch ? AppUtils.UserInfo.BranchName : "";
            info["etypeid"] = AppUtils.UserInfo.UserID;
            info["efullname"] = AppUtils.UserInfo.UserName;

            Context["BranchIsEnabled"] = !isJmBranch;
            Context["info"] = info;
        }
    }
}
