/*
 * Configures a paged report page whose captions, grid configuration and permissions switch on the
 * "type" page parameter, where "140" selects one set and any other value selects the other.
 * Initialize sets the label, window title and export report name, doLoading picks the grid
 * configuration, doQuery filters the grid by "ptype", and the two limit overrides gate export and
 * print.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaServer.Commission.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Commission
{
    public class Js_StartProductDistBaseAction :  ReportBasePager<Js_StartProductDistBaseForm, Js_StartProductDistBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // A missing "type" defaults to "140", so the page falls back to the first title; the
            // same test repeats for the title and the report name on the next two lines.
            this.Form.commossionLable.Text = base.PageParams.GetValue<string>("type", "140") == "140" ? "委托代销商品分布表" : "受托代销商品分布表";
            this.Form.Title = base.PageParams.GetValue<string>("type", "140") == "140" ? "委托代销商品分布表" : "受托代销商品分布表";
            this.Form.btnReportName.ReportName = base.PageParams.GetValue<string>("type", "140") == "140" ? "委托代销商品分布表" : "受托代销商品分布表";
        }
        public void doLoading(object sender, EventArgs e)
        {
            // Grid configuration 0 pairs with type "140" and configuration 1 with every other
            // type.
            this.Form.grid.ConfigID = base.PageParams.GetValue<string>("type", "140") == "140" ? 0 : 1;
        }

        public void doQuery(object sender, EventArgs e)
        {
            new FilterTraveler("ptype").Filter(this.Form.grid);
        }

        public override bool ExportLimit()
        {
            // Reads "type" through the indexer and ToString, without the "140" default that
            // Initialize uses; "140" picks the first permission pair, anything else the second,
            // and PrintLimit follows the same rule.
            return this.PageParams["type"].ToString() == "140" ? Limit.LIMIT_COMMISSION_STOCK_WT_START_REPORT : Limit.LIMIT_COMMISSION_STOCK_ST_START_REPORT;
        }
        public override bool PrintLimit()
        {
            return this.PageParams["type"].ToString() == "140" ? Limit.LIMIT_COMMISSION_STOCK_WT_START_PRINT : Limit.LIMIT_COMMISSION_STOCK_ST_START_PRINT;
        }
        public Js_StartProductDistBaseAction(Js_StartProductDistBaseForm form)
    : base(form)
        {
        }

        public Js_StartProductDistBaseAction()
            : base()
        {
        }

        protected override Js_StartProductDistBaseForm CreateForm()
        {
            return GamlReader.LoadForm<Js_StartProductDistBaseForm>("Commission/Js_StartProductDistBase.gaml");
        }

 
    }


}
