/*
 * Gathers the settings a draft bill entry page needs and defines two login-gated page services.
 * ParamBase copies edition, costing, serial, stock, price-alert and layout options from AppUtils,
 * SysData and UserConfig into public fields, once, at construction. DraftBillInputService sets a
 * notre value through CheckSetValue and splits the related bill type list into the two context
 * values the page uses.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// A snapshot: fields are not refreshed after construction, so a new instance is needed to see
    /// changed settings.
    /// </summary>
    public class ParamBase
    {
        public string costing;
        public bool serialConfig;
        public bool sysmngserial;
        public bool draftsaveneedserial;
        public bool allowNegativeStock;
        public bool ordertobuybillaudit;
        public bool costpriceanomaly;
        public bool ordertosalebillaudit;

        public bool underCostPriceAlert;
        public bool alertSalePriceUnderRecPrice;
        public bool alertSalePriceUnderGoodsStocks;
        public bool QtyBuyBack;
        public bool QtySaleBack;
        public string IfUsePAllotCostPrice;
        public bool bTypeAll;
        public bool AutoCreateResume;//添加自动更新建档属性
        public bool MoveInOutKLimit;//所有单据库存不够出库，系统阻止? 所有移动单是否出库数量大于当前库存，系统都不允许保存或者确认? 
        public bool BillNeedDepartment;//是否票据必须有部门
        public bool PassOneDay;
        public bool InvalidGoodsForbidSale;//禁用状态的商品不允许购销
        public string edition;//是否超市版;超市版不是零售价右下角是数量金额;售价的时候是自动改变批次;在前台批次分摊重写成非超市版的分批方式:自动改批次

        public bool CostPriceSaleBack;//售后退换货按对应批次退货
        public bool CostPriceBuyBack;//购后退货按相应批次退货,不能超过当前相应批次库存,不允许退负批次

        public bool BillVipJFAlert;//会员积分不足时警告


        public int gridType;//界面是表格模式还是折叠模式

        /// <summary>
        /// These zero initializers are replaced by Init, which the constructor runs after field
        /// initialization.
        /// </summary>
        public int LowSalePriceCheck = 0;//售价低于低价控制，允许保存;会弹出警告
        public int TopBuyPriceCheck = 0;//进价高于高价控制，允许保存;会弹出警告

        public ParamBase(DbHelper dbHelper)
        {
            Init(dbHelper);
        }

        private void Init(DbHelper dbHelper)
        {
            edition = AppUtils.GetEdition();
            bTypeAll = UserConfig.BtypeAll;
            costing = SysData.Costing.ToString();
            serialConfig = AppUtils.CheckCanSerial();

            // The two serial options are read only when serial numbers are allowed; otherwise they
            // stay false.
            if (serialConfig)
            {
                sysmngserial = UserConfig.mngSerial;
                draftsaveneedserial = UserConfig.DraftSaveNeedSerial;
            }

            costpriceanomaly = UserConfig.CostPriceAnomaly;
            ordertobuybillaudit = UserConfig.OrderToBuyBillAudit;
            ordertosalebillaudit = UserConfig.OrderToSaleBillAudit;

            allowNegativeStock = SysData.AllowNegativeStock;

            underCostPriceAlert = UserConfig.UnderCostPriceAlert;
            alertSalePriceUnderRecPrice = UserConfig.AlertSalePriceUnderRecPrice;
            alertSalePriceUnderGoodsStocks = UserConfig.AlertSalePriceUnderGoodsStocks;
            QtyBuyBack = UserConfig.QtyBuyBack;
            QtySaleBack = UserConfig.QtySaleBack;
            IfUsePAllotCostPrice = UserConfig.IfUsePAllotCostPrice;
            AutoCreateResume = UserConfig.AutoCreateResume;
            MoveInOutKLimit = UserConfig.MoveInOutKLimit;
            BillNeedDepartment = UserConfig.BillNeedDepartment;
            PassOneDay = UserConfig.PassOneDay;
            InvalidGoodsForbidSale = UserConfig.InvalidGoodsForbidSale;
            CostPriceSaleBack = UserConfig.CostPriceSaleBack;
            CostPriceBuyBack = UserConfig.CostPriceBuyBack;
            BillVipJFAlert = UserConfig.BillVipJFAlert;
            gridType = UserConfig.Gridtype;
            LowSalePriceCheck = UserConfig.LowSalePriceCheck;
            TopBuyPriceCheck = UserConfig.TopBuyPriceCheck;
        }
    }

    [NeedLogin]
    public class DraftBillInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PageParams.CheckSetValue("notre", 0);
            //这里取出关联单据类型从参数传递过去处理为list串
            //bTypeListName用于控件控制是否显示往来信息
            //billTypeListType用于区分比如采购和其他业务冲单时传入区分是哪张采购订单来冲单，而不是所有订单
            Context["BillTypeListName"] = CarpaServer.Stat.StatUtils.GetBillTypeList(CarpaServer.Stat.StatUtils.GetExBillTypeList("DraftBillInput")).Split(';')[0];
            // Both context values come from the same list split on ';': element 0 becomes the name
            // list and element 1 the type list, so the list must contain a ';' or indexing element
            // 1 throws.
            Context["BillTypeListType"] = CarpaServer.Stat.StatUtils.GetBillTypeList(CarpaServer.Stat.StatUtils.GetExBillTypeList("DraftBillInput")).Split(';')[1];
        }
    }
    [NeedLogin]
    public class BillIndexDayReportInputService : PageService
    {
        /// <summary>
        /// Runs only the base page initialization.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

    }
}
