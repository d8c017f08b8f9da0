/*
 * Shows a paged summary grid of loss and overflow stock records. Initialize sizes the grid to the
 * host, sets the title and warehouse captions from page parameters, and masks the three total
 * columns without the cost-price right. A re-query opens LoseOverFlowSearchInputAction modally and
 * refreshes the pager with its values. A row drill-down asks for a date range and opens
 * LoseOverFlowSearchDetailAction as an MDI page, using the current query plus the row's typeid.
 * Export and print rights come from separate Limit flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;
using CarpaClient.Utils;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.ComponentModel;
using CarpaClient.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using SelneFen.Stock;

namespace CarpaClient.Stock
{
    public class LoseOverFlowSearchAction : ReportBasePager<LoseOverFlowSearchForm, LoseOverFlowSearchServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();           
            // The grid gets the host height minus 260; e.g. a host 900 high gives a grid 640 high.
            Form.grid.Height = UIUtils.ApplicationHostSize.Height - 260;
            // showkcinfo is compared with the string "True", so only that exact text selects the
            // repair-warehouse title; an empty kfullname shows the all-warehouses caption.
            Form.Title.Text = PageParams.GetValue<string>("showkcinfo", "") == "True" ? "维修库报损报溢汇总查询" : "报损报溢汇总查询";
            Form.Stock.Text = PageParams.GetValue<string>("kfullname", "") == "" ? "全部仓库" : PageParams.GetValue<string>("kfullname", "");
            //简单的直接修改column信息
            Form.grid.Columns["LoseTotal"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            // Each of the three total columns gets an empty ReplaceText when LIMIT_CHECKCOSTPRICE
            // is set and "****" otherwise.
            Form.grid.Columns["overflowTotal"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["StockTotal"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_LOSTOVERFLOW_GATHER_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_LOSTOVERFLOW_GATHER_SEARCH_PRINT;
        }

        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            // notre = 1 is the flag the input pages in this document check to finish with DoOk
            // instead of opening a report of their own.
            var action = ObjectFactory.Create<PageAction>(typeof(LoseOverFlowSearchInputAction));

            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal is called. It clones the input form's
            // saved values, rewrites the warehouse and title captions by the same rules as
            // Initialize, and refreshes the pager with them.
            action.Form.Ok += delegate(object sender2, CancelEventArgs e2)
            {
                IHashObject o = action.Form.SaveData(false, true).Clone(true);
                ((LoseOverFlowSearchForm)this.Form).Stock.Text = o.GetValue<string>("kfullname", "") == "" ? "全部仓库" : o.GetValue<string>("kfullname", "");
                ((LoseOverFlowSearchForm)this.Form).Title.Text = o.GetValue<string>("showkcinfo", "") == "True" ? "维修库报损报溢汇总查询" : "报损报溢汇总查询";
                Form.grid.Pager.Refresh(o);
            };
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            // Without a selected row, nothing happens.
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null)
                return;

            // The detail query starts from a clone of the pager's QueryParams, so the summary
            // grid's own parameters stay untouched. It then overrides typeid and both dates,
            // formatted as strings, before opening the detail page.
            CommonHelper.GetDateRange((startdate, enddate) =>{
                IHashObject o = Form.grid.Pager.QueryParams.Clone();
                o["typeid"]=row["typeid"];
                o["startdate"]=DateToStr.doDateToStr(startdate,"");
                o["enddate"]=DateToStr.doDateToStr(enddate,"");
                var action = ObjectFactory.Create<PageAction>(typeof(LoseOverFlowSearchDetailAction));
                action.PageParams = o;
                action.ExecuteMDI();
            });

        }
        public void doRdclick(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null)
                return;

            // Performs the same drill-down as doShowDetail, bound to a different event.
            CommonHelper.GetDateRange((startdate, enddate) => {
                IHashObject o = Form.grid.Pager.QueryParams.Clone();
                o["typeid"] = row["typeid"];
                o["startdate"] = DateToStr.doDateToStr(startdate, "");
                o["enddate"] = DateToStr.doDateToStr(enddate, "");
                var action = ObjectFactory.Create<PageAction>(typeof(LoseOverFlowSearchDetailAction));
                action.PageParams = o;
                action.ExecuteMDI();
            });

        }

        public void doonchange(object sender, EventArgs e)
        {
            // Re-runs the query with the current form values, adding the selected unit conversion
            // as a string.
            IHashObject o = Form.SaveData();           
            o["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(o);
        }

        public LoseOverFlowSearchAction(LoseOverFlowSearchForm form) : base(form)
        {
        }

        public LoseOverFlowSearchAction()
        {
        }

        protected override LoseOverFlowSearchForm CreateForm()
        {
            return GamlReader.LoadForm<LoseOverFlowSearchForm>("Stock/LoseOverFlowSearch.gaml");
        }
    }

}
