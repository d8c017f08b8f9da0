/*
 * Menu entries that each open a sales report, ranking, commission, sales-plan, pricing or
 * custom-bill screen when ExecuteCreatPage runs. Most build a PageAction through
 * Plug.ObjectFactory, fill PageParams with the keys the target screen reads, and run it modally or
 * as an MDI page. Some open a page by path through PageManager, and some hand the action to
 * ActionFormEvent along with the menu's own _Form. Two menus chain a second screen from the Ok
 * event of the first form, using the form's saved values. One asks a server proxy for a flag to
 * choose between two screens.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Windows;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// P-销售数量金额汇总表
    /// </summary>
    public class LIMIT_PTYPE_SALE_SUM_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            // StatSellBackInputAction is shared with LIMIT_BTYPE_SALE_SUM_QUERY, and the two menus
            // differ only in the "inputType" value ("P" here). The value is written to PageParams
            // before ExecuteModal is called.
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(Stat.StatSellBackInputAction));
            dateRangeAction.PageParams["inputType"] = "P";
            dateRangeAction.ExecuteModal();
        }
    }

    /// <summary>
    /// B-销售数量金额汇总表
    /// </summary>
    public class LIMIT_BTYPE_SALE_SUM_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            // Same input action as LIMIT_PTYPE_SALE_SUM_QUERY, with "inputType" set to "B".
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(Stat.StatSellBackInputAction));
            dateRangeAction.PageParams["inputType"] = "B";
            dateRangeAction.ExecuteModal();
        }
    }
    /// <summary>
    /// 销售类型分析
    /// </summary>
    public class LIMIT_SALE_PTYPEMONTH_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            // CgMonthFxConditionInputAction is shared with LIMIT_SALE_BTYPEMONTH_QUERY. Both set
            // "flag" to "sale", and only "queryType" differs. These values are lower case, unlike
            // the upper-case "P"/"B" used by the sum queries above, so copy them exactly as
            // written.
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(Stat.CgMonthFxConditionInputAction));
            dateRangeAction.PageParams["queryType"] = "p";
            dateRangeAction.PageParams["flag"] = "sale";
            dateRangeAction.ExecuteModal();
        }
    }

    /// <summary>
    /// 销售伙伴销售分析
    /// </summary>
    public class LIMIT_SALE_BTYPEMONTH_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            // Same action as LIMIT_SALE_PTYPEMONTH_QUERY, with "queryType" set to "b" in place of
            // "p".
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(Stat.CgMonthFxConditionInputAction));
            dateRangeAction.PageParams["queryType"] = "b";
            dateRangeAction.PageParams["flag"] = "sale";
            dateRangeAction.ExecuteModal();
        }
    }

    /// <summary>
    /// 销售费用测算
    /// </summary>
    public class LIMIT_SALE_COST_ASSAY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Takes no parameters. The action is created and run modally in one expression, and no
            // reference to it is kept.
            Plug.ObjectFactory.Create<PageAction>(typeof(SelneFen.Sale.SaleCostCxInputAction)).ExecuteModal();
        }
    }

    /// <summary>
    /// LIMIT_PRODUCT_SALE_SORT商品销售排行
    /// </summary>
    public class LIMIT_PRODUCT_SALE_SORT : BaseMenu
    {

        public override void ExecuteCreatPage()
        {

            // Six ranking menus share Common.StockStatusInputAction: product, client, stock,
            // employee, dep and area. Only the "durl" string changes between them, so adding a new
            // ranking means adding a class with a new "durl" value.
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(Common.StockStatusInputAction));
            dateRangeAction.PageParams["durl"] = "product";
            // MainAction.DefaultStypeId is read each time the menu runs, so the screen starts with
            // whatever default is set at the moment of the click.
            dateRangeAction.PageParams["stypeid"] = MainAction.DefaultStypeId;
            dateRangeAction.ExecuteModal();
        }

    }

    /// <summary>
    ///  LIMIT_CLIENT_SALE_SORT客户销售排行
    /// </summary>
    public class LIMIT_CLIENT_SALE_SORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Client ranking: "durl" is "client", and the stypeid is taken from MainAction as in
            // the product ranking.
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(Common.StockStatusInputAction));
            dateRangeAction.PageParams["durl"] = "client";
            dateRangeAction.PageParams["stypeid"] = MainAction.DefaultStypeId;
            dateRangeAction.ExecuteModal();
        }
    }

    /// <summary>
    /// LIMIT_STOCK_SALE_SORT门店销售排行
    /// </summary>
    public class LIMIT_STOCK_SALE_SORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Store ranking: "durl" is "stock".
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(Common.StockStatusInputAction));
            dateRangeAction.PageParams["durl"] = "stock";
            dateRangeAction.PageParams["stypeid"] = MainAction.DefaultStypeId;
            dateRangeAction.ExecuteModal();
        }
    }

    /// <summary>
    /// LIMIT_EMPLOYEE_SALE_SORT员工销售排行
    /// </summary>
    public class LIMIT_EMPLOYEE_SALE_SORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Employee ranking: "durl" is "employee".
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(Common.StockStatusInputAction));
            dateRangeAction.PageParams["durl"] = "employee";
            dateRangeAction.PageParams["stypeid"] = MainAction.DefaultStypeId;
            dateRangeAction.ExecuteModal();
        }
    }

    /// <summary>
    /// LIMIT_DEP_SALE_SORT部门销售排行
    /// </summary>
    public class LIMIT_DEP_SALE_SORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Department ranking: "durl" is "dep".
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(Common.StockStatusInputAction));
            dateRangeAction.PageParams["durl"] = "dep";
            dateRangeAction.PageParams["stypeid"] = MainAction.DefaultStypeId;
            dateRangeAction.ExecuteModal();
        }
    }

    /// <summary>
    /// LIMIT_AREA_SALE_SORT区域销售排行
    /// </summary>
    public class LIMIT_AREA_SALE_SORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Area ranking: "durl" is "area".
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(Common.StockStatusInputAction));
            dateRangeAction.PageParams["durl"] = "area";
            dateRangeAction.PageParams["stypeid"] = MainAction.DefaultStypeId;
            dateRangeAction.ExecuteModal();
        }
    }

    /// <summary>
    /// 销售占比统计
    /// </summary>
    public class LIMIT_SALE_DISTRIBUTING_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            // Opens SaleHzFxInputAction modally with no parameters.
            Plug.ObjectFactory.Create<PageAction>(typeof(Sale.SaleHzFxInputAction)).ExecuteModal();
        }
    }


    /// <summary>
    /// 当前销售图表
    /// </summary>
    public class LIMIT_SALE_CURRENT_CHART : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens SaleCurrentChartQueryInputAction modally with no parameters.
            Plug.ObjectFactory.Create<PageAction>(typeof(Stat.SaleCurrentChartQueryInputAction)).ExecuteModal();
        }
    }

    /// <summary>
    /// 可销商品
    /// </summary>
    public class LIMIT_SALABLE_PTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // SaleCxZxInputAction is shared with LIMIT_UNSALABLE_PTYPE. "saleflag" is stored as
            // the integer 1 rather than a string, so any code reading it gets a boxed int.
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Sale.SaleCxZxInputAction));
            dateRangeAction.PageParams["saleflag"] = 1;
            dateRangeAction.ExecuteModal();
        }
    }

    /// <summary>
    /// 非销售商品
    /// </summary>
    public class LIMIT_UNSALABLE_PTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            // Same action as LIMIT_SALABLE_PTYPE, with "saleflag" set to the integer 2.
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Sale.SaleCxZxInputAction));
            dateRangeAction.PageParams["saleflag"] = 2;
            dateRangeAction.ExecuteModal();
        }
    }

    /// <summary>
    /// 指定商品销售分析
    /// </summary>
    public class LIMIT_SINGLE_PRODUCT_ANALYSE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens SingleProductAnalyseInputAction modally with no parameters.
            Plug.ObjectFactory.Create<PageAction>(typeof(Stat.SingleProductAnalyseInputAction)).ExecuteModal();
        }
    }

    /// <summary>
    /// 销售流失伙伴统计
    /// </summary>
    public class LIMIT_QP_LOSEBTYPEANSI : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens QP.Stat.StatLoseBtypeAnsiInputAction modally with no parameters.
            Plug.ObjectFactory.Create<PageAction>(typeof(QP.Stat.StatLoseBtypeAnsiInputAction)).ExecuteModal();
        }
    }

    /// <summary>
    /// 销售激励库存查询
    /// </summary>
    public class LIMIT_SALE_STAT_STOCKQUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The input form is run first. A handler is then attached to its Form.Ok event, and
            // that handler opens the result page.
            var DateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(Stat.PtypeStockQueryInputAction));
            DateRangeAction.ExecuteModal();

            // The lambda captures DateRangeAction, so it reads the saved data of the same form
            // that raised Ok. Each run of this menu creates a new action and attaches a new
            // handler to it.
            DateRangeAction.Form.Ok += (sender2, e2) =>
            {
                // SaveData returns the form's values as an IHashObject keyed by field name. The
                // form key "billType" is read here and stored under the lower-case page key
                // "billtype".
                IHashObject obj = DateRangeAction.Form.SaveData();
                // SalePtypeStockQtyAction takes the date range and type ids from the form and is
                // opened as an MDI page rather than modally.
                PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(Stat.SalePtypeStockQtyAction));
                action.PageParams["startDate"] = obj["startDate"];
                action.PageParams["endDate"] = obj["endDate"];
                action.PageParams["billtype"] = obj["billType"];

                // "parid" is a fixed literal rather than a form value.
                action.PageParams["parid"] = "00000";
                action.PageParams["ptypeid"] = obj["ptypeid"];
                action.PageParams["btypeid"] = obj["btypeid"];
                action.PageParams["etypeid"] = obj["etypeid"];
                action.PageParams["ktypeid"] = obj["ktypeid"];
                action.PageParams["dtypeid"] = obj["dtypeid"];
                // "atypeid" is always passed as an empty string, while the other type ids
                // (ptypeid, btypeid, etypeid, ktypeid, dtypeid, stypeid) come from the form.
                action.PageParams["atypeid"] = "";
                action.PageParams["stypeid"] = obj["stypeid"];
                action.PageParams["sfullname"] = obj["sfullname"];
                action.ExecuteMDI();
            };
        }
    }


    public class LIMIT_EMPLOYEE_SALE_REVIEW : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens QP.Stat.EtypeSaleInputAction modally with no parameters.
            Plug.ObjectFactory.Create<PageAction>(typeof(QP.Stat.EtypeSaleInputAction)).ExecuteModal();
        }
    }


    public class LIMIT_DEPARTMENT_SALE_DIST : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // PTypeSaleDistributingInputAction serves five distribution menus. They differ only in
            // "nflag": "D", "B", "E", "K" and "AREA".
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(SelneFen.Stat.PTypeSaleDistributingInputAction));
            dateRangeAction.PageParams["nflag"] = "D";
            dateRangeAction.ExecuteModal();
        }
    }


    public class LIMIT_BTYPE_SALE_DIST : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(SelneFen.Stat.PTypeSaleDistributingInputAction));
            // Same action as LIMIT_DEPARTMENT_SALE_DIST, with "nflag" set to "B".
            dateRangeAction.PageParams["nflag"] = "B";
            dateRangeAction.ExecuteModal();
        }
    }


    public class LIMIT_EMPLOYEE_SALE_DIST : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(SelneFen.Stat.PTypeSaleDistributingInputAction));
            // Same action, with "nflag" set to "E".
            dateRangeAction.PageParams["nflag"] = "E";
            dateRangeAction.ExecuteModal();
        }
    }


    public class LIMIT_KTYPE_SALE_DIST : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(SelneFen.Stat.PTypeSaleDistributingInputAction));
            // Same action, with "nflag" set to "K".
            dateRangeAction.PageParams["nflag"] = "K";
            dateRangeAction.ExecuteModal();
        }
    }


    public class LIMIT_AREATYPE_SALE_DIST : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(SelneFen.Stat.PTypeSaleDistributingInputAction));
            // Same action. Here "nflag" is the four-letter "AREA" rather than a single letter.
            dateRangeAction.PageParams["nflag"] = "AREA";
            dateRangeAction.ExecuteModal();
        }
    }


    public class LIMIT_EMPLOYEE_LIFT_SET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens EmployeeLiftSetBaseAction directly as an MDI page, with no modal input step,
            // unlike the other lift menus that follow.
            Plug.ObjectFactory.Create<PageAction>(typeof(Stat.EmployeeLiftSetBaseAction)).ExecuteMDI();
        }
    }


    public class LIMIT_EMPLOYEE_LIFT_RULE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens EmployeeLiftRuleInputAction modally.
            Plug.ObjectFactory.Create<PageAction>(typeof(Stat.EmployeeLiftRuleInputAction)).ExecuteModal();
        }
    }


    public class LIMIT_EMPLOYEE_LIFT_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens EmployeeLiftInputAction modally.
            Plug.ObjectFactory.Create<PageAction>(typeof(Stat.EmployeeLiftInputAction)).ExecuteModal();
        }
    }


    public class LIMIT_EMPLOYEELIFT_REFERENCE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens StaffCommissionInputAction modally.
            Plug.ObjectFactory.Create<PageAction>(typeof(Stat.StaffCommissionInputAction)).ExecuteModal();
        }
    }


    public class SALE_ORDER_SUMINFO : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            
            // SaleOrderQueryTypeAction is shared with SALE_ORDER_GROUPMX. This menu sets "flag" to
            // the integer 0, "billtype" to the string "300", "mx" to empty and its own "jjfaflag".
            // No Ok handler is attached here.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(Sale.SaleOrderQueryTypeAction));
            action.PageParams["flag"] = 0;
            action.PageParams["jjfaflag"] = "SaleOrderSumFlag";
            action.PageParams["billtype"] = "300";
            action.PageParams["mx"] = "";
            action.ExecuteModal();
        }
    }


    public class SALE_ORDER_GROUPMX : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Unlike SALE_ORDER_SUMINFO, this menu sets only "mx" = "1" and a different
            // "jjfaflag". The "billtype" value is passed to the second screen opened from Ok
            // instead.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(Sale.SaleOrderQueryTypeAction));
            action.PageParams["mx"] = "1";
            action.PageParams["jjfaflag"] = "SaleOrderSumFlagDetail";

            action.ExecuteModal();

            // When the query-type form confirms, its radio choices are turned into a query type,
            // and SaleOrderMxQueryInputAction is opened as a second modal step.
            action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject obj = action.Form.SaveData();
                    // The query type starts at "1", and rad2, rad3 and rad4 are then checked in
                    // that order, so the last true one wins. For example, rad2 and rad4 both true
                    // gives "4", and none true keeps "1". Convert.ToBoolean returns false for a
                    // null value.
                    string querytype = "1";
                    if (Convert.ToBoolean(obj["rad2"]))
                    {
                        querytype = "2";
                    }
                    if (Convert.ToBoolean(obj["rad3"]))
                    {
                        querytype = "3";
                    }
                    if (System.Convert.ToBoolean(obj["rad4"]))
                    {
                        querytype = "4";
                    }

                    // The detail input screen receives the chosen "querytype" string and the fixed
                    // "billtype" "300".
                    PageAction querymx = Plug.ObjectFactory.Create<PageAction>(typeof(Sale.SaleOrderMxQueryInputAction));
                    querymx.PageParams["querytype"] = querytype;

                    querymx.PageParams["billtype"] = "300";
                    querymx.ExecuteModal();
                };
        }
    }


    public class LIMIT_SALE_PLAN_DATERANGE_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Shown by relative page path through PageManager, without creating a PageAction, so
            // no page parameters are passed.
            PageManager.ShowPage("~/SalePlan/PlanTimeDivide.gaml");
        }
    }
    

    public class LIMIT_SALE_PLAN_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens SalePlanAllListQueryAction modally with no parameters.
            PageAction queyrpf = Plug.ObjectFactory.Create<PageAction>(typeof(SalePlan.SalePlanAllListQueryAction));
            queyrpf.ExecuteModal();
        }
    }


    public class LIMIT_SALE_PLAN_EXEC_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(SalePlan.SalePlanExecuteStatusQueryAction));
            // "ntype" is passed as the string "2".
            action.PageParams["ntype"] = "2";
            action.ExecuteModal();
        }
    }


    public class LIMIT_STYPE_SALE_INFO_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Page-path menu like LIMIT_SALE_PLAN_DATERANGE_QUERY, showing StypeSalePlan.gaml.
            PageManager.ShowPage("~/SalePlan/StypeSalePlan.gaml");
        }
    }


    public class LIMIT_DTYPE_SALE_INFO_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Shows DtypeSalePlan.gaml by path.
            PageManager.ShowPage("~/SalePlan/DtypeSalePlan.gaml");
        }
    }


    public class LIMIT_ETYPE_SALE_INFO_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Shows EtypeSalePlan.gaml by path.
            PageManager.ShowPage("~/SalePlan/EtypeSalePlan.gaml");
        }
    }


    public class LIMIT_SALEPREFER_STAT_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Rather than calling ExecuteModal directly, the action is passed to
            // ActionFormEvent.doExecuteModal together with this._Form, the form held by BaseMenu.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(Sale.SalePreferStatInputAction)),this._Form);
        }
    }
    public class LIMIT_DIYPEIZHI_BILL_SET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Same ActionFormEvent route, using doExecuteMDI for DiySysBackgroundAction.
            new ActionFormEvent().doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(Test.DIYsys.DiySysBackgroundAction)),this._Form);
        }
    }
    public class LIMIT_DIYPEIZHI_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Shown by path like the sales-plan pages, but this target is a .xaml file rather than
            // .gaml.
            PageManager.ShowPage("~/Test/DiyUi/DiySystem.xaml");
        }
    }
    public class LIMIT_DIYPEIZHI_BILL_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens QueryDiyBillAction modally with no parameters.
            PageAction u = Plug.ObjectFactory.Create<PageAction>(typeof(Test.DIYsys.QueryDiyBillAction));
            u.ExecuteModal();
        }
    }

    /// <summary>
    /// 未完成订单查询
    /// </summary>
    public class LIMIT_NOTCOMPLETE_ORDER_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens SaleOrderNotCompleteQueryAction modally with no parameters.
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Sale.SaleOrderNotCompleteQueryAction));
            dateRangeAction.ExecuteModal();

        }
    }

    /// <summary>
    /// 指定品类销售分析
    /// </summary>
    public class LIMIT_SINGLE_PTYPE_ANLI_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens PtypeSaleAnalysisInputAction modally with no parameters.
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.PtypeSaleAnalysis.PtypeSaleAnalysisInputAction));
            dateRangeAction.ExecuteModal();
        }
    }

    /// <summary>
    /// 品类销售方式分析
    /// </summary>
    public class LIMIT_PTYPE_SALETYPE_FX_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            // Opens GoodsSaletypeAnalysis_InputAction modally with no parameters.
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Sale.GoodsSaletypeAnalysis_InputAction));
            dateRangeAction.ExecuteModal();
        }
    }


    /// <summary>
    /// 营业员销售方式分析
    /// </summary>
    public class LIMIT_EMPLOYEE_SALETYPE_FX_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens EmployerSaletypeAnalysisInputAction modally with no parameters.
            PageAction dateRangeAction = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Sale.EmployerSaletypeAnalysisInputAction));
            dateRangeAction.ExecuteModal();
        }
    }

    /// <summary>
    /// 基础规则设置
    /// </summary>
    public class LIMIT_PRICE_RULESET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens ComplexRuleForPriceAction as an MDI page through ActionFormEvent with
            // this._Form.
            new ActionFormEvent().doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.ComplexRuleForPriceAction)),this._Form);
        }
    }


    /// <summary>
    /// 优先规则查询
    /// </summary>
    public class LIMIT_PRICE_RULEPRIORITYSEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // A new service proxy is created on each click, and GetIsUnifiedPriority is called on
            // it before any screen opens. If that call throws, the exception leaves
            // ExecuteCreatPage and neither screen is shown.
            CarpaServer.Vch.Proxy.BillPublicServiceProxy proxy = new CarpaServer.Vch.Proxy.BillPublicServiceProxy();
            
            int flag;
            
            flag = proxy.GetIsUnifiedPriority();
            // Only a returned value of exactly 1 opens PriceRulePrioritySetAction as an MDI page.
            // Any other value, such as 0, opens PriceRulePriorityStypeInputAction modally instead.
            if (flag == 1)
                new ActionFormEvent().doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(PriceRulePrioritySetAction)), this._Form);
            else
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(PriceRulePriorityStypeInputAction)), this._Form);
        }
    }

    /// <summary>
    /// 特价调整
    /// </summary>
    public class LIMIT_PRICE_ADJUSTMENT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens PriceAdjustmentAction as an MDI page through ActionFormEvent.
            new ActionFormEvent().doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.PriceAdjustmentAction)),this._Form);
        }
    }

    public class LIMIT_PRICE_DATASEARCH_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens PriceTableInputAction modally through ActionFormEvent with this._Form.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.PriceProtect.PriceTableInputAction)),this._Form);

        }
    }

    /// <summary>
    /// 规则查询
    /// </summary>
    public class LIMIT_PRICE_RULELIST : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens PriceRuleInputAction modally through ActionFormEvent.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.PriceProtect.PriceRuleInputAction)),this._Form);
        }
    }

    /// <summary>
    /// 优先规则设置
    /// </summary>
    public class LIMIT_PRICE_CHOICERULESET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens AdvancedPriceSetAction modally through ActionFormEvent.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.PriceProtect.AdvancedPriceSetAction)),this._Form);
        }
    }
    /// <summary>
    /// 基础资料查询
    /// </summary>
    public class LIMIT_PRICE_BASEINFO : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens PriceBaseDataAction as an MDI page through ActionFormEvent.
            new ActionFormEvent().doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.PriceBaseDataAction)),this._Form);
        }
    }

    /// <summary>
    /// 零售退货
    /// </summary>
    public class LIMIT_RETAILSALEBACK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens RetailBackBillAction as an MDI page through ActionFormEvent.
            new ActionFormEvent().doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.RetailBackBillAction)),this._Form);
        }
    }

    /// <summary>
    /// 促销规则查询
    /// </summary>
    public class LIMIT_PRICE_PROMOTIONALRULESEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens SelectSalesPromotionAction modally through ActionFormEvent with this._Form.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.SelectSalesPromotionAction)),this._Form);
        }
    }
}
