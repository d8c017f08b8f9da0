/*
 * Runs a paged query report whose permissions, grid configuration and title depend on the ntype
 * page parameter, with "148" picking one of two sets. Initialize fills the branch label and shows
 * or hides the branch label and column. doFilter opens an input dialog; on Ok it merges the result
 * into PageParams, refreshes the header labels and reloads the grid. doShowDetail asks for a date
 * range, then opens a detail page seeded with the grid's query parameters, the dates and the
 * selected row.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using System.Windows.Controls;
using Galbenia.Common;
using CarpaClient.Common;

namespace CarpaClient.Advantage
{
    public class FlHlCxAction : ReportBasePager<FlHlCxForm, CarpaServer.Advantage.Proxy.FlHlCxServiceProxy>
    {
        public override void Initialize()
        {
            
            base.Initialize();
            // An empty sfullname falls back to a fixed caption, so the label is never left blank.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            // The label and the stypeid column are shown or hidden together by the same flag.
            Form.stype.IsVisible = SysData.IfSType;
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }
        public override bool ExportLimit()
        {
            // ntype is compared as text, so any value other than "148" gets the second export
            // permission.
            if (PageParams["ntype"].ToString() == "148")
                return Limit.LIMIT_ADVANTAGE_SEARCH_EXPORT;
            else return Limit.LIMIT_ADVANTAGE_GET_SEARCH_EXPORT;

        }
        public override bool PrintLimit()
        {
            if (PageParams["ntype"].ToString() == "148")
                return Limit.LIMIT_ADVANTAGE_SEARCH_PRINT;
          
               return Limit.LIMIT_ADVANTAGE_GET_SEARCH_PRINT;
        }

        public void doFilter(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Advantage.FlHlCxInputAction));
            // The input dialog gets only ntype and input, not the rest of the current page
            // parameters.
            var param123 = new HashObject();
            param123["ntype"] = PageParams["ntype"];
            param123["input"] = PageParams["input"];
            action.PageParams = param123;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject param = action.Form.SaveData();
                // The dialog output is merged into PageParams, so later calls on this page see the
                // new filter values.
                param.CopyTo(this.PageParams);
                Form.startdate.Text = param.GetValue<string>("startdate");
                Form.enddate.Text = param.GetValue<string>("enddate");
                Form.stype.Text = param["sfullname"].ToString()==""?"所辖分支机构":param["sfullname"].ToString();
                // The title is recomputed from ntype, with "148" again choosing between the two
                // captions.
                Form.titletext.Text = PageParams["ntype"].ToString() == "148" ? "返利查询" : "获利查询";
                // The grid reloads from the dialog output alone, not from the merged PageParams.
                GridPagerRefresh.doGridPagerRefresh(param, "", "", Form.grid);
            };
        }
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // With no selected row nothing opens, not even the date dialog.
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetDateRangeAction));
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject param = action.Form.SaveData();
                // The dates are converted to strings before they reach the detail page.
                param["startdate"] = DateUtils.DateToStr(param["startdate"]);
                param["enddate"] = DateUtils.DateToStr(param["enddate"]);
                param["stypeid"] = row["stypeid"];

                PageAction action2 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Advantage.FlHlCxMxAction));   
                // The detail page receives the grid's current query parameters, then the chosen
                // dates with the row's stypeid, then every field of the selected row, in that
                // order.
                Form.grid.Pager.QueryParams.CopyTo(action2.PageParams);
                param.CopyTo(action2.PageParams);
                row.CopyTo(action2.PageParams);
                action2.ExecuteMDI();

            };
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipCustomerTraveler("双击查看本行商品和往来单位涉及到的单据明细").SetTipCustomer(sender, e);
        }
        public void doLoading(object sender, EventArgs e)
        {
            // The grid layout configuration is keyed by ntype, and 148 is used when ntype is
            // absent.
            Form.grid.ConfigID = PageParams.GetValue<int>("ntype", 148);
        }
        public FlHlCxAction(FlHlCxForm form) : base(form) { }
        public FlHlCxAction() { }
        protected override FlHlCxForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FlHlCxForm>("Advantage/FlHlCx.gaml");
        }
    }
}
