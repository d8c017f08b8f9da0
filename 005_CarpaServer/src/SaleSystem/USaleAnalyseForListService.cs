using System.Collections;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class USaleAnalyseForListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string startdate = base.PageParams.ContainsKey("startdate") && base.PageParams["startdate"] != null ? base.PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = base.PageParams.ContainsKey("enddate") && base.PageParams["enddate"] != null ? base.PageParams["enddate"].ToString() : AppUtils.GetCruDate();

            IHashObject info = new HashObject();
            info["ptypeid"] = base.PageParams.ContainsKey("ptypeid") && base.PageParams["ptypeid"] != null ? base.PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = base.PageParams.ContainsKey("pfullname") && base.PageParams["pfullname"] != null ? base.PageParams["pfullname"].ToString() : "";
            info["etypeid"] = base.PageParams.ContainsKey("etypeid") && base.PageParams["etypeid"] != null ? base.PageParams["etypeid"].ToString() : "";
            info["efullname"] = base.PageParams.ContainsKey("efullname") && base.PageParams["efullname"] != null ? base.PageParams["efullname"].ToString() : "";
            info["ctypeid"] = base.PageParams.ContainsKey("ctypeid") && base.PageParams["ctypeid"] != null ? base.PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = base.PageParams.ContainsKey("cfullname") && base.PageParams["cfullname"] != null ? base.PageParams["cfullname"].ToString() : "";
            info["ktypeid"] = base.PageParams.ContainsKey("ktypeid") && base.PageParams["ktypeid"] != null ? base.PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = base.PageParams.ContainsKey("kfullname") && base.PageParams["kfullname"] != null ? base.PageParams["kfullname"].ToString() : "";
            info["btypeid"] = base.PageParams.ContainsKey("btypeid") && base.PageParams["btypeid"] != null ? base.PageParams["btypeid"].ToString() : "";
            info["bfullname"] = base.PageParams.ContainsKey("bfullname") && base.PageParams["bfullname"] != null ? base.PageParams["bfullname"].ToString() : "";
            info["dtypeid"] = base.PageParams.ContainsKey("dtypeid") && base.PageParams["dtypeid"] != null ? base.PageParams["dtypeid"].ToString() : "";
            info["dfullname"] = base.PageParams.ContainsKey("dfullname") && base.PageParams["dfullname"] != null ? base.PageParams["dfullname"].ToString() : "";
            info["oparenttypeid"] = base.PageParams.ContainsKey("oparenttypeid") && base.PageParams["oparenttypeid"] != null ? base.PageParams["oparenttypeid"].ToString() : "";
            info["oparentfullname"] = base.PageParams.ContainsKey("oparentfullname") && base.PageParams["oparentfullname"] != null ? base.PageParams["oparentfullname"].ToString() : "";
            info["ochildtypeid"] = base.PageParams.ContainsKey("ochildtypeid") && base.PageParams["ochildtypeid"] != null ? base.PageParams["ochildtypeid"].ToString() : "";
            info["ochildfullname"] = base.PageParams.ContainsKey("ochildfullname") && base.PageParams["ochildfullname"] != null ? base.PageParams["ochildfullname"].ToString() : "";
            info["vfullname"] = base.PageParams.ContainsKey("vfullname") && base.PageParams["vfullname"] != null ? base.PageParams["vfullname"].ToString() : "";
            info["vchildtypeid"] = base.PageParams.ContainsKey("vchildtypeid") && base.PageParams["vchildtypeid"] != null ? base.PageParams["vchildtypeid"].ToString() : "";
            info["ifstop"] = base.PageParams.ContainsKey("ifstop") && base.PageParams["ifstop"] != null ? base.PageParams["ifstop"] : false;
            info["startdate"] = startdate;
            info["enddate"] = enddate;
            info["optypeid"] = base.PageParams.ContainsKey("optypeid") && base.PageParams["optypeid"] != null ? base.PageParams["optypeid"].ToString() : "";
            info["opid"] = base.PageParams.ContainsKey("opid") && base.PageParams["opid"] != null ? base.PageParams["opid"].ToString() : "";

            base.Context["ddlOpTypeSource"] = SalePageHelper.GetOpTypeBy13();
            base.Context["ddlOpSource"] = SalePageHelper.GetOperationListByOp(info["optypeid"].ToString(), info["ctypeid"].ToString());
            base.Context["info"] = info;
            base.Context["AssisttypeList"] = AppUtils.GetAssisttype();
            base.Context["USaleAnalyseForListDataSource"] = new USaleAnalyseForListDataSource(base.PageParams);
            base.Context["ReplaceText"] = UserLimit.SPXSFX_CBCK ? "" : "****";
            base.Context["enablePrint"] = UserLimit.SPXSFX_DY;
            base.Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
        }

        #region 方法集

        /// <summary>
        /// 创建下拉列表数据集
        /// </summary>
        /// <param name="opType"></param>
        /// <param name="branchId"></param>
        /// <returns></returns>
        [WebMethod]
        public IList GetOperationList(string opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }

        #endregion
    }
}
