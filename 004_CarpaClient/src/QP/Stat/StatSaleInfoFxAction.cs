/*
 * Runs a day or month sales operations statistics report, depending on whether the page parameter
 * ntype is "d". Everything else counts as a monthly report. That parameter sets the titles, the
 * hidden ntype field, the grid configuration, and which export and print permissions apply.
 * Initialize masks cost and margin columns for users without cost-price permission. The chart and
 * input handlers open related pages and pass on the current query or ntype.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Stat.Proxy;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.QP.Stat
{
    public class StatSaleInfoFxAction : ReportBasePager<StatSaleInfoFxForm, StatSaleInfoFxServiceProxy>
    {
        public StatSaleInfoFxAction(StatSaleInfoFxForm form)
            : base(form)
        {
        }

        public StatSaleInfoFxAction()
        {
        }

        protected override StatSaleInfoFxForm CreateForm()
        {
            return GamlReader.LoadForm<StatSaleInfoFxForm>("QP/Stat/StatSaleInfoFx.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Without the cost-price permission, these six columns show "****" in place of their
            // values.
            Form.grid.Columns["xscb"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["thcb"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["srcb"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["xsml"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["zgcb"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["lsthcb"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.Title = PageParams["ntype"].ToString() == "d" ? "销售经营情况日统计" : "销售经营情况月统计";
            Form.printGrid.ReportName = PageParams["ntype"].ToString() == "d" ? "销售经营情况日统计" : "销售经营情况月统计";
            Form.repLabel.Text = PageParams["ntype"].ToString() == "d" ? "销售经营情况日统计" : "销售经营情况月统计";
            Form.ntype.Value = PageParams["ntype"].ToString();
            Form.sfullname.IsVisible = SysData.IfSType;
            // If no branch name was passed, a generic label for the branches under this one is
            // shown.
            Form.sfullname.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname")) ? "所辖分支机构" : PageParams.GetValue<string>("sfullname");
             //系统帐套是否开启了进销存模块
            Form.grid.FindColumn("zgsr").IsVisible = SysData.IsInvoice;
            Form.grid.FindColumn("zgcb").IsVisible = SysData.IsInvoice;
        }

        public override bool ExportLimit()
        {
            // Day and month reports are governed by separate export permissions, and print
            // permissions below follow the same split.
            return PageParams["ntype"].ToString() == "d" ? Limit.LIMIT_SALEINFO_DAYFX_EXPORT : Limit.LIMIT_SALEINFO_MONTHFX_EXPORT;
        }
        public override bool PrintLimit()
        {
            return PageParams["ntype"].ToString() == "d" ? Limit.LIMIT_SALEINFO_DAYFX_PRINT : Limit.LIMIT_SALEINFO_MONTHFX_PRINT;
        }
        public void doShowChart(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StatSaleInfoFxChartAction));
            // The chart page gets a clone of the grid's current query parameters, so it shows the
            // same filters.
            Form.grid.Pager.QueryParams.Clone().CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        public void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StatSaleInfoFxInputAction));
            action.PageParams["ntype"] = Form.ntype.Value.ToString();
            action.ExecuteModal();
        }
        public void doFormLoading(object sender, EventArgs e)
        {
            // Grid layout 1 serves the daily report and 2 the monthly one.
            Form.grid.ConfigID = PageParams["ntype"].ToString() == "d" ? 1 : 2;
        }
    }
}
