/*
 * Drives a paged report screen that has two variants, chosen by the "type" page parameter.
 * Initialize sets the caption label, window title and report name. doLoading picks the grid
 * layout, and the two permission overrides pick the export and print rights. In each place "140",
 * or a missing type where a default is given, selects the first variant and any other value
 * selects the second.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Commission.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Commission
{
    public class Js_StartProductDistBase1Action : ReportBasePager<Js_StartProductDistBase1Form, Js_StartProductDistBase1ServiceProxy>
    {
        public Js_StartProductDistBase1Action(Js_StartProductDistBase1Form form)
            : base(form)
        {
        }

        public Js_StartProductDistBase1Action()
        {
        }

        protected override Js_StartProductDistBase1Form CreateForm()
        {
            return GamlReader.LoadForm<Js_StartProductDistBase1Form>("Commission/Js_StartProductDistBase1.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // GetValue defaults to "140", so a page opened without a type shows the first caption;
            // the same test is repeated for all three text targets.
            this.Form.commossionLable.Text = PageParams.GetValue<string>("type", "140") == "140" ? "委托代销商品分布表" : "受托代销商品分布表";
           this.Form.Title = PageParams.GetValue<string>("type", "140") == "140" ? "委托代销商品分布表" : "受托代销商品分布表";
            this.Form.btnReportName.ReportName = PageParams.GetValue<string>("type", "140") == "140" ? "委托代销商品分布表" : "受托代销商品分布表";

        }

        public void doLoading(object sender, EventArgs e)
        {
            // The first variant uses grid configuration 0 and every other type value uses
            // configuration 1.
            this.Form.grid.ConfigID = PageParams.GetValue<string>("type", "140") == "140" ? 0 : 1;
        }
        public override bool ExportLimit()
        {
            // The indexer is read directly instead of GetValue with a default, so the "140"
            // fallback used above does not apply to the permission checks.
            return PageParams["type"].ToString() == "140" ? Limit.LIMIT_COMMISSION_STOCK_WT_START_REPORT : Limit.LIMIT_COMMISSION_STOCK_ST_START_REPORT;
        }
        public override bool PrintLimit()
        {
            return PageParams["type"].ToString() == "140" ? Limit.LIMIT_COMMISSION_STOCK_WT_START_PRINT : Limit.LIMIT_COMMISSION_STOCK_ST_START_PRINT;
        }
    }
}
