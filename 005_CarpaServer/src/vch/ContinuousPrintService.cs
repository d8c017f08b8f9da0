/*
 * Prepares the continuous print page for sales bills. It fills the page Context with two data
 * sources, one for bill headers and one for bill details, plus flags that decide which grid
 * columns and features are shown. Most flags combine user configuration with system settings.
 * Column visibility also checks the operator's authority for bill type 11.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using CarpaServer.Service;



namespace CarpaServer.Vch {
    /// <summary>
    /// 销售开票
    /// </summary>
    [NeedLogin]
    public class ContinuousPrintService : PageService {
        public override void Initialize() {
            base.Initialize();
            Context["billnumberids"] = PageParams["billnumberids"];
            Context["PriceTypeList"] = BillUtils.GetPriceTypeList();
            // The object initializer sets the header source's test property to an empty string
            // right after construction.
            Context["dataSource1"] = new ContinuousPrint1(PageParams) { test = "" };//单据主表内容
            Context["dataSource2"] = new ContinuousPrint2(PageParams);//单据明细
            Context["IfMultiCode"] = UserConfig.IfMultiCode;
            Context["sharefeevisible"] = SysData.Costing == 0;
            Context["istop"] = SysData.isuseacsystem; ;//审核
            Context["IfUseMulKtype"] = AppUtils.IfMulKType(11);
            // Grid types 1 and 4 show tax columns and types 2 and 4 show discount columns, so type
            // 4 shows both. These two flags are read back below.
            Context["taxgridtype"] = UserConfig.Gridtype == 1 || UserConfig.Gridtype == 4;
            Context["discountgridtype"] = UserConfig.Gridtype == 2 || UserConfig.Gridtype == 4;

            Context["IfUseCargoSpace"] = UserConfig.mngcargospace; //启用货位
            // Serial numbers need Costing to be 0 or 3, while production and expiry dates need
            // exactly 3.
            Context["IfUseGoodsNumber"] = UserConfig.IfUseGoodsNumber && (SysData.Costing == 3 || SysData.Costing == 0); //用商品序列号
            Context["IfUseProduceDate"] = UserConfig.IfUseProduceDate && SysData.Costing == 3;//启用生产日期
            Context["IfUseValidDate"] = UserConfig.IfUseValidDate && SysData.Costing == 3;    //启用商品有效期

            Context["IfUsePUnitRate"] = UserConfig.DoubleUnit && UserConfig.IfUsePUnitRate;//具体到某个单据中的换算公式不固定是可设置的，这个设置是和单据中的辅计量单位 换算公式配合使用的
            Context["IfUsePAssistantUnit"] = UserConfig.DoubleUnit && UserConfig.IfUsePAssistantUnit;//辅计量单位使用。

            Context["IfUserFreeCustom"] = SysData.IsFreeItem; //启用 商品的自由项目
            Context["IfDoubleUnit"] = UserConfig.DoubleUnit;  //启用辅计量单位

            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(11));
            Context["sharefeevisible"] = SysData.Costing == 0;
            Context["qtyVisible"] = authority.CanShow("qty");
            Context["priceVisible"] = authority.CanShow("price");
            Context["totalVisible"] = authority.CanShow("total");
            // The casts rely on taxgridtype and discountgridtype having been stored as bool above.
            // A column shows only when both the grid type and the operator's authority allow it.
            Context["taxVisible"] = (bool)Context["taxgridtype"] && authority.CanShow("tax");
            Context["taxpriceVisible"] = (bool)Context["taxgridtype"] && authority.CanShow("taxprice");
            Context["taxtotalVisible"] = (bool)Context["taxgridtype"] && authority.CanShow("taxtotal");
            Context["discountVisible"] = (bool)Context["discountgridtype"] && authority.CanShow("discount");
            Context["discountpriceVisible"] = (bool)Context["discountgridtype"] && authority.CanShow("discountprice");
            Context["discounttotalVisible"] = (bool)Context["discountgridtype"] && authority.CanShow("discounttotal");
            Context["nocompleteqtyVisible"] = authority.CanShow("nocompleteqty");
            Context["baseVisible"] = authority.CanShow("base");
        
            Context["ispass"] = SysData.isuseacsystem;
            string productName = AppUtils.productName;
            if (productName != "A8")
                Context["isshow"] = false;
            else
                Context["isshow"] = true;
            // 单据自定义属性
            Context["ufisvisible"] = SysData.IfMoveBillUserDefined;

            Context["taxgridtype"] = UserConfig.Gridtype == 1 || UserConfig.Gridtype == 4;

            // Grid type 3 is the only one that turns IfMul off.
            if (UserConfig.Gridtype == 3)
            {
                Context["IfMul"] = false;
            }
            else
            {
                Context["IfMul"] = true;
            }
        }
    }
}
