/*
 * Sets up the monthly product comparison report for either sales or purchases, as chosen by the
 * "flag" page parameter, and picks the matching export and print permissions.
 */
using System.Windows;
using System.Windows.Resources;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Stat
{
    public class StatTypeMonthWaveListBaseAction : ReportBasePager<StatTypeMonthWaveListBaseForm, CarpaServer.Stat.Proxy.StatTypeMonthWaveListBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Only the exact value "sale" selects the sales titles. Any other flag, including a
            // missing one read as empty, gives the purchase titles for the window, the label and
            // the report name.
            Form.Title = PageParams.GetValue<string>("flag", "") == "sale" ? "商品销售统计每月比较" : "商品采购统计每月比较";
            Form.lblReport.Text = PageParams.GetValue<string>("flag", "") == "sale" ? "商品销售统计每月比较": "商品采购统计每月比较";
            Form.tReport.ReportName = PageParams.GetValue<string>("flag", "") == "sale" ? "商品销售统计每月比较" : "商品采购统计每月比较";
        }
        public override bool ExportLimit()
        {
            // Unlike Initialize, this read of "flag" supplies no default value.
            return PageParams.GetValue<string>("flag") == "sale" ? Limit.LIMIT_GOODS_SALE_STAT_EXPORT : Limit.LIMIT_GOODS_BUY_STAT_EXPORT;
        }

        public override bool PrintLimit()
        {
            return PageParams.GetValue<string>("flag") == "sale" ? Limit.LIMIT_GOODS_SALE_STAT_PRINT : Limit.LIMIT_GOODS_BUY_STAT_PRINT;
        }

        public StatTypeMonthWaveListBaseAction(StatTypeMonthWaveListBaseForm form)
            : base(form) { }
        public StatTypeMonthWaveListBaseAction() { }
        protected override StatTypeMonthWaveListBaseForm CreateForm()
        {
            return GamlReader.LoadForm<StatTypeMonthWaveListBaseForm>("Stat/StatTypeMonthWaveListBase.gaml");
        }
    }



}
