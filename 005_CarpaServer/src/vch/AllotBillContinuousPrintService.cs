/*
 * Fills the page context for continuous printing of allot bills. It passes the selected bill ids
 * and creates separate data sources for the bill headers and the detail rows. It also derives
 * feature and visibility flags from user config, system data and the operator's authority on bill
 * type 11, and chooses the price and amount column captions.
 */
using System;
using Galbenia.Web.Ajax;
using CarpaServer;
using CarpaServer.Service;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class AllotBillContinuousPrintService : PageService
    {
        #region 方法
        public override void Initialize()
        {
            base.Initialize();
            Context["billnumberids"] = PageParams["billnumberids"];
            Context["PriceTypeList"] = BillUtils.GetPriceTypeList();

            //主表数据源
            Context["dataSource1"] = new AllotContinuousPrint1(PageParams);
            //分录表数据源
            Context["dataSource2"] = new AllotContinuousPrint2(PageParams);

            Context["istop"] = SysData.isuseacsystem;
            Context["IfUseMulKtype"] = AppUtils.IfMulKType(17);  //商品调拨单是否启用调入(出)仓库
            Context["IfUseCargoSpace"] = UserConfig.mngcargospace;  //是否启用货位管理

            // Batch numbers need costing mode 3 or 0; production and expiry dates need mode 3
            // only.
            Context["IfUseGoodsNumber"] = (UserConfig.IfUseGoodsNumber && (SysData.Costing == 3 || SysData.Costing == 0));
            Context["IfUseProduceDate"] = (UserConfig.IfUseProduceDate && SysData.Costing == 3);            //启用生产日期
            Context["IfUseValidDate"] = (UserConfig.IfUseValidDate && SysData.Costing == 3);               //启用保质成至
            Context["IfUsePUnitRate"] = (UserConfig.DoubleUnit && UserConfig.IfUsePUnitRate);     //启用辅助单位
            Context["IfUsePAssistantUnit"] = (UserConfig.DoubleUnit && UserConfig.IfUsePAssistantUnit);//启用辅助单位
            Context["IfUserFreeCustom"] = SysData.IsFreeItem;


            // Column visibility comes from this authority object. Price and amount also require
            // LIMIT_CHECKCOSTPRICE, so lacking it hides them whatever the authority says.
            OperatorBillAuthority obj = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(11));
            Context["sharefeevisible"] = SysData.Costing == 0;                     //运杂费
            Context["qtyVisible"] = obj.CanShow("qty");
            Context["priceVisible"] = Limit.LIMIT_CHECKCOSTPRICE && obj.CanShow("price");//单价
            Context["totalVisible"] = Limit.LIMIT_CHECKCOSTPRICE && obj.CanShow("total");//金额
            Context["baseVisible"] = obj.CanShow("base"); //备注
            Context["ispass"] = SysData.isuseacsystem;

            // Assigns the same value as the earlier IfUseCargoSpace line.
            Context["IfUseCargoSpace"] = UserConfig.mngcargospace;  //是否启用货位管理

            //表体单价
            Context["moneytype"] = GetAccountCurrency();
            //*****************把调价单改成调拨单分录中的成本价和成本额********
            Galbenia.Web.Script.HashObject gridConfig = BillControlUtils.GetGridConfig();
            // When the grid config has no ifusepallotcostprice key the setting defaults to "1".
            // With the cost-price limit granted, the captions then read as cost price and cost
            // amount.
            string IfUsePAllotCostPrice = gridConfig.ContainsKey("ifusepallotcostprice") ? UserConfig.IfUsePAllotCostPrice : "1";
            if (IfUsePAllotCostPrice == "1" && Limit.LIMIT_CHECKCOSTPRICE)
            {
                Context["price"] = "成本单价";
                Context["total"] = "成本金额";
            }
            else
            {
                Context["price"] = "单价";
                Context["total"] = "金额";
            }
            //****************************over*************************************
            Context["ufisvisible"] = SysData.IfMoveBillUserDefined;
            //产品版本
            string strProductName = AppUtils.productName;
            // isshow is true only when the product name is exactly "A8".
            if (strProductName != "A8")
                Context["isshow"] = false;
            else Context["isshow"] = true;

            //是否使用双计量单位
            Context["IfDoubleUnit"] = UserConfig.DoubleUnit;
            //报表设置
            Context["taxgridtype"] = UserConfig.Gridtype == 1 || UserConfig.Gridtype == 4;
        }


        /// <summary>
        /// 获取下拉列表中科目币别数据
        /// </summary>
        protected IHashObjectList GetAccountCurrency()
        {
            // The DbHelper is disposed once the currency list has been read.
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return AC.VoucherBillUtils.GetAccountCurrency(dbHelper);
            }
        }

        #endregion

    }
}
