/*
 * Paged claim query page that runs Web_QueryThreePacketsMxQueryList for the current operator. The
 * ntype parameter chooses between the item view and the material view, and that choice sets the
 * summed columns, the ParId filter and the two page captions.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Validation.Validators;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.UI;
namespace CarpaServer.QP.Repair
{
     [ NeedLogin()]
    public class ThreePacketsMxQueryListService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // ntype is lower-cased, so "Items" and "items" both select the item view; any other
            // value selects the material view.
            string ntype=PageParams["ntype"].ToString().ToLower();
            PagerDataSourceName = "ThreePacketsMxQueryListDataSource";
            ProcedureName = "Web_QueryThreePacketsMxQueryList";
            SummaryFields = ntype == "items" ? "standardmanhour,repairtotal,insurancetotal,costtotal,maoli"
                                                      : "qty, taxtotal,insurancetotal,costtotal,maoli";
            QueryParams["OperatorId"] = UserInfo.UserID;
            // ParId carries witypeid for items and ptypeid otherwise; for example, ntype=items
            // with witypeid=5 sends ParId "5".
            QueryParams["ParId"] = (ntype == "items" ? PageParams["witypeid"].ToString()
                                                                        : PageParams["ptypeid"].ToString());
            Context["colName"] = (ntype == "items" ? "索赔项目" : "索赔材料");
            Context["repname"] = (ntype == "items" ? "索赔项目查询" : "索赔材料查询");
        }

    }
}
