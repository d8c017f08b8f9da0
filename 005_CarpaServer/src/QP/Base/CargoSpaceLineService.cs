/*
 * Sets up a paged query of cargo spaces for products. The constructor fixes the product parent to
 * UserInfo.PublicManPty, clears the search fields and sets querytype to 0. DoQuery maps pptypeid
 * and querytype onto the PParId and IfTree names that QP_QueryPtypeCargoSpace reads. Quantity and
 * total are summed.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class CargoSpaceLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["PTypeCargoDataSource"] = new CargoSpaceLineDataSource(PageParams);
        }

        [Serializable]
        public class CargoSpaceLineDataSource : XWDbPagerDataSource
        {
            public CargoSpaceLineDataSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
                // These assignments overwrite whatever the page sent for these keys, so the first
                // query always starts from the public product parent with no search text.
                queryParams["pptypeid"] = UserInfo.PublicManPty;
                queryParams["ptypeid"] = "";
                queryParams["usercode"] = "";
                queryParams["fullname"] = "";
                queryParams["querytype"] = 0;

                // These keys go through CheckSetValue with an empty default instead of being
                // overwritten like the ones above.
                queryParams.CheckSetValue("entrycode", "");
                queryParams.CheckSetValue("dwgno", "");
                queryParams.CheckSetValue("generaldwgno", "");
                queryParams.CheckSetValue("pycode", "");
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // These keys are set on every query, so later changes to pptypeid or querytype are
                // seen by the next DoQuery call.
                queryParams["OperatorId"] = UserInfo.UserID;
                queryParams["PParId"] = queryParams["pptypeid"];
                queryParams["IfTree"] = queryParams["querytype"];
                queryParams.CheckSetValue("stypeid", UserInfo.StypeID);

                return AppUtilsFunction.ExecuteProcedure("QP_QueryPtypeCargoSpace", queryParams);
            }

            public override void AddSummaryItems(SummaryItemCollection items)
            {
                items.Add("qty");
                items.Add("total");
            }

        }
    }
}
