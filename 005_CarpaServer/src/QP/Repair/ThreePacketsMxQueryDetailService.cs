/*
 * Sets up a claim-detail query page whose settings depend on the ntype page parameter, compared in
 * lower case. The value 'items' selects the labour-hour summary fields, the witypeid parameter as
 * ParId, and the item caption and report name. Any other value selects the quantity and tax
 * fields, ptypeid, and the material captions.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class ThreePacketsMxQueryDetailService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string ntype = base.PageParams["ntype"].ToString().ToLower();

            this.PagerDataSourceName = "ThreePacketsMxQueryDetailDataSource";
            this.ProcedureName = "Web_QueryThreePacketsMxQueryDetail";
            this.SummaryFields = ntype == "items" ? "standardmanhour,repairtotal,insurancetotal,costtotal,maoli" : "qty, taxtotal,insurancetotal,costtotal,maoli";
            this.QueryParams["OperatorId"] = UserInfo.UserID;
            this.QueryParams["ParId"] = ntype == "items" ? base.PageParams["witypeid"].ToString() : base.PageParams["ptypeid"].ToString();
            this.Context["colName"] = ntype == "items" ? "工时成本" : "成本金额";
            this.Context["repname"] = ntype == "items" ? "索赔项目查询" : "索赔材料查询";
        }
    }
}
