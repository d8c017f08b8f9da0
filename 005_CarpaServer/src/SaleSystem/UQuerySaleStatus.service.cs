/*
 * Sets up the sales-status query page. It fills in default dates and an organisation: the
 * operator's own branch for a Jm operator, otherwise 00001. It also reads the goodsInputStyle
 * setting into an ISQY flag and loads the operation-type and operation dropdowns, with the first
 * operation as the default opid. GetOperationList lets the page reload the operation list when the
 * type or branch changes.
 */
namespace CarpaServer.SaleSystem
{
    using Galbenia.Common;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using CarpaServer;
    using System.Collections;
    using System.Collections.Generic;

    public class UQuerySaleStatusService : PageService
    {
        /// <summary>
        /// 页面加载时初始化
        /// </summary>
        public override void Initialize()
        {
            //使用业务组织类型，是内部机构，业务组织是默认为登录用户所隶属内部机构
            base.Initialize();

            HashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            // The branch chosen here also filters the operation list loaded further down.
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            int isSizeColor = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                isSizeColor = dbHelper.ExecuteIntSQL("select subvalue from [sysdata] where subname='goodsInputStyle'");
            }
            // ISQY is true only when the stored subvalue is exactly 1; any other value gives
            // false.
            Context["ISQY"] = isSizeColor == 1 ? true : false;
           
            Context["ddlOpTypeSource"] = SalePageHelper.GetOpTypeBy13();
            var ops = SalePageHelper.GetOperationListByOp("", info["ctypeid"].ToString());
            Context["ddlOpSource"] = ops;
            // With a null or empty list, info gets no opid key at all.
            if (ops != null && ops.Count >= 1)
            {
                info["opid"] = ((HashObject)ops[0]).GetValue<string>("opid");
            }
            Context["info"] = info;
            Context["UQuerySaleStatusDataSource"] = new UQuerySaleStatusDataSource(PageParams);
            // Without the SJQX_LSJ right, the page receives a mask string instead of an empty
            // string.
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            Context["printEnable"] = UserLimit.XSZKB_DY;
        }

        //销售单的操作类型下拉的显示逻辑，与报表组织有关
        [WebMethod]
        public IList GetOperationList(string opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
    }
}
