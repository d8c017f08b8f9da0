/*
 * Runs a report that compares financial data from account vouchers with business data from bills,
 * per account, and drills into either side. doFilter stores the confirmed conditions as
 * PageParams, updates the header labels and reloads the grid. doFinancialDetails and
 * doBussinesDetails read those PageParams, together with the selected row's typeid, to open the
 * subsidiary ledger or a business list as MDI windows. isselected chooses between a fiscal period
 * range and a date range throughout.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.AC
{
    public class FinancialBussinesReconciliationListAction : PageAction<FinancialBussinesReconciliationListForm, CarpaServer.AC.Proxy.FinancialBussinesReconciliationListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Print and export are enabled only when the matching reconciliation report
            // permissions are set.
            Form.FinancialBussinesReconciliationList.AllowPrint = Limit.LIMIT_AC_ACCOUNTBAKABCEBUSINES_PRINT;
            Form.FinancialBussinesReconciliationList.AllowExport = Limit.LIMIT_AC_ACCOUNTBAKABCEBUSINES_EXPORT;
            Form.grid.AllowExport = Limit.LIMIT_AC_ACCOUNTBAKABCEBUSINES_EXPORT;
        }

        // 筛选
        public void doFilter(object sender, EventArgs e)
        {
            IHashObject pagePara = new HashObject();
            pagePara["notre"] = 1;
            var action = ObjectFactory.Create<PageAction>(typeof(F_B_ConditionAction));
            action.PageParams = pagePara;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject parameterMap = action.Form.SaveData();
                Form.stype.Text=parameterMap.GetValue<string>("stypefullname");
                Form.fperiod.Text = parameterMap.GetValue<string>("fbegin") + " - " + parameterMap.GetValue<string>("fend");
                Form.date.Text=parameterMap.GetValue<string>("startdate") + " - " + parameterMap.GetValue<string>("enddate");
                Form.Fyear.Text = parameterMap.GetValue<string>("fyear");
                // An isselected value of 1 means a date range was chosen, so the date label is
                // shown and the period label hidden. Any other value shows the period label
                // instead.
                if (parameterMap.GetValue<int>("isselected") == 1)
                {
                    Form.fperiod.IsVisible = false;
                    Form.date.IsVisible = true;
                }
                else
                {
                    Form.fperiod.IsVisible = true;
                    Form.date.IsVisible = false;
                }
                // The confirmed map becomes PageParams, which is what both drill-down handlers
                // later read.
                PageParams = parameterMap;
                GridPagerRefresh.doGridPagerRefresh(parameterMap, "", "", Form.grid);
            };
        }

        // 往来科目财务数据
        public void doFinancialDetails(object sender, EventArgs e)
        {
            IHashObject selectedRowData = Form.grid.SelectedRowData;
            // Nothing opens when no row is selected or the row holds no values.
            if (selectedRowData == null || selectedRowData.Count <= 0) return;
            IHashObject pagePara = new HashObject();
            // Starts from all current conditions, then adds the names the subsidiary ledger reads.
            // For example, startdate becomes billdatestart and fbegin becomes fperiodstart, and
            // the row's typeid becomes atypeid.
            PageParams.CopyTo(pagePara);
            pagePara["billdatestart"] = PageParams["startdate"];
            pagePara["billdateend"] = PageParams["enddate"];
            pagePara["leveal"] = 9;
            pagePara["levealcheck"] = true;
            pagePara["period"] = PageParams["rdofperiod"];
            pagePara["billdate"] = PageParams["rdodate"];
            pagePara["atypeid"] = selectedRowData["typeid"];
            pagePara["fperiodstart"] = PageParams["fbegin"];
            pagePara["fperiodend"] = PageParams["fend"];
            pagePara["cid"] = 0;
            pagePara["year"] = PageParams["fyear"];
            // ispost is 1 when isshownoaccount is true, otherwise 0.
            pagePara["ispost"] = PageParams.GetValue<bool>("isshownoaccount") ? 1 :0;
            pagePara["isbalancenull"] = true;
            pagePara["isdetail"] = true;
            pagePara["isperiodnull"] = false;
            pagePara["isyearnull"] = false;
            pagePara["limit"] = "AC_ACCOUNTBAKABCEBUSINES";
            // 科目明细
            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.SubsidiaryLedgerAction));
            action.PageParams = pagePara;
            action.ExecuteMDI();
        }

        // 往来科目业务数据
        public void doBussinesDetails(object sender, EventArgs e)
        {
            IHashObject selectedRowData = Form.grid.SelectedRowData;
            if (selectedRowData == null || selectedRowData.Count <= 0) return;
            PageAction action;

            // Type 1 opens the sales drill-down. Every other type shares the
            // Js_SaleListReportBASEAction list, which also gets par "00000" and this report's
            // limit key.
            var type = selectedRowData.GetValue<int>("type");
            //往来业务类型  1=销售类  2=采购类  3=出库类  4=入库类  5=产成品入库类  6=供应商类 7=客户类 
            if (type == 1)
            {
                //销售类业务类型下钻查询 
                action = ObjectFactory.Create<PageAction>(typeof(BussinesDetailsListAction));
            }
            else
            {
                //采购类  3=出库类  4=入库类  5=产成品入库类  6=供应商类 7=客户类
                action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.Js_SaleListReportBASEAction));
                action.PageParams["par"] = "00000";
                action.PageParams["limit"] = "AC_ACCOUNTBAKABCEBUSINES";
            }
            // Both targets receive the same period, year, stypeid and account values, taken from
            // the stored conditions and the selected row.
            action.PageParams["isselected"] = PageParams.GetValue<int>("isselected");
            action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid");
            action.PageParams["atypeid"] = selectedRowData["typeid"];
            action.PageParams["fyear"] = PageParams.GetValue<int>("fyear");
            action.PageParams["fbegin"] = PageParams.GetValue<int>("fbegin");
            action.PageParams["fend"] = PageParams.GetValue<int>("fend");

            // In period mode the server converts fbegin, fend and fyear into a start and end date.
            // In date mode the stored dates are used. Both are passed on as short date strings in
            // the current culture.
            if (PageParams.GetValue<int>("isselected") == 0)//当前日期间
            {
                var d1 = Service.GetCurrentDate(PageParams.GetValue<int>("fbegin"), PageParams.GetValue<int>("fend"), PageParams.GetValue<int>("fyear"));
                action.PageParams["startdate"] = d1.GetValue<DateTime>("startdate").ToShortDateString();
                action.PageParams["enddate"] = d1.GetValue<DateTime>("enddate").ToShortDateString();
            }
            else
            {
                action.PageParams["startdate"] = PageParams.GetValue<DateTime>("startdate").ToShortDateString();
                action.PageParams["enddate"] = PageParams.GetValue<DateTime>("enddate").ToShortDateString();

            }
            
            action.ExecuteMDI();
        }

        // 继续对账处理
        public void continueProc(object sender, EventArgs e)
        {
            // Only confirms the form with DoOk; no report data is read here.
            Form.DoOk();
        }


        // 用途说明
        public void doComment(object sender, EventArgs e)
        {
            // Shows a fixed help text on how financial and business figures can differ; it reads
            // no report state.
            Galbenia.Windows.Common.MessageBox.Show("财务业务对账说明：\r\n"
                + "财务数据由会计科目（会计凭证上的发生）构成\r\n"
            + "业务数据由会计科目对应的项目的项目数据（业务单据的发生）构成\r\n"
            + "如果财务与业务数据不一致一般由以下几种情况： \r\n"
            + "1.单独在业务中进行项目的处理，没有及时更新总账中的科目数据或 者单独在总账中进行会计科目处理没有及时更新业务数据（主要指期初数据）\r\n"
            + "2.单独在总账进行会计凭证处理（没有通过业务单据生成会计凭证） \r\n"
            + "3.通过业务单据生成的会计凭证有在总账中进行过手工修改 \r\n"
            + "4.会计科目无对应项目 \r\n"
            + "5.项目对应的会计科目不存在于业务单据上（主要针对往来科目） \r\n"
            + "6.卡片模式下，此报表不包含固定资产类科目");
        }

        public FinancialBussinesReconciliationListAction(FinancialBussinesReconciliationListForm form)
            : base(form)
        {

        }

        public FinancialBussinesReconciliationListAction() { }

        /// <summary>
        /// The page layout comes from the gaml file. The constructor that takes a form uses a
        /// ready-made form instead.
        /// </summary>
        protected override FinancialBussinesReconciliationListForm CreateForm()
        {
            return GamlReader.LoadForm<FinancialBussinesReconciliationListForm>("AC/FinancialBussinesReconciliationList.gaml");
        }
    }
}
