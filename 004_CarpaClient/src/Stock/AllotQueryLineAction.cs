/*
 * Shows a paged stock allotment summary report and opens detail pages for the selected row.
 * Initialize copies the date range from the page parameters and masks the money columns when the
 * user lacks cost price permission. setUnitsProperty tells the pager base which grid, quantity
 * columns, type field and unit dropdown to use for unit conversion. doShowDetail asks for a date
 * range in a modal dialog, merges it with the grid's current query and opens the detail report,
 * while doonchange re-queries the grid with the chosen unit.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using System.Collections.Generic;
using Galbenia.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Stock
{
    public class AllotQueryLineAction : ReportBasePager<AllotQueryLineForm, CarpaServer.Stock.Proxy.AllotQueryLineServiceProxy>
    {
        public AllotQueryLineAction(AllotQueryLineForm form)
            : base(form)
        {
        }

        public AllotQueryLineAction()
        {
        }

        protected override AllotQueryLineForm CreateForm()
        {
            return GamlReader.LoadForm<AllotQueryLineForm>("Stock/AllotQueryLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // PageParams is expected to hold startdate and enddate, and a null value there would
            // throw on ToString.
            Form.startTime.Text = PageParams["startdate"].ToString();
            Form.endTime.Text = PageParams["enddate"].ToString();
            // An empty ReplaceText shows the real values, and "****" hides all three money columns
            // from users without the cost price right.
            Form.grid.FindColumn("outmoney").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE == true ? "" : "****";
            Form.grid.FindColumn("inmoney").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE == true ? "" : "****";
            Form.grid.FindColumn("cjmoney").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE == true ? "" : "****";
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_ALLOT_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_ALLOT_QUERY_PRINT;
        }
        public override void setUnitsProperty()
        {
            base.DropDownEditName = "UnitsName";
            base.defaultUnits = UnitsType.stockunitrate;
            xwGridName = "grid";
            StrChuColumsNames = "qty,thqty";
            StrTypeName = "typeid";
        }

        /// <summary>
        /// 进入查询明细页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row ==null) return;
            // The query is cloned so that the date and type overrides below do not change the
            // pager's own query parameters.
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            // When gl is "1", a plain date range dialog is used and gl is forced to "0" for the
            // detail page; otherwise the dialog's selValue becomes the new gl.
            if (queryParams["gl"].ToString() == "1")
            {
                PageAction action1 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(Common.GetDateRangeAction));
                action1.ExecuteModal();
                action1.Form.Ok += (sender1, e1) =>
                {
                    IHashObject data = action1.Form.SaveData();
                    // The dialog dates are written into queryParams first, because queryParams is
                    // then copied into data. ptypeid and gl are set after that copy, so they take
                    // the final say.
                    queryParams["startdate"] = DateUtils.DateToStr(data["startdate"]);
                    queryParams["enddate"] = DateUtils.DateToStr(data["enddate"]);
                    queryParams.CopyTo(data);
                    data["ptypeid"] = row["typeid"];
                    data["gl"] = "0";
                    PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(AllotQueryDetailAction));
                    data.CopyTo(action.PageParams);
                    action.ExecuteMDI();
                };
            }
            else
            {
                PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(AllotQueryDetailDateRangeAction));
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject data = action.Form.SaveData();
                    queryParams["startdate"] = DateUtils.DateToStr(data["startdate"]);
                    queryParams["enddate"] = DateUtils.DateToStr(data["enddate"]);
                    queryParams.CopyTo(data);
                    data["ptypeid"] = row["typeid"];
                    data["gl"] = data["selValue"];
                    PageAction action2 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(AllotQueryDetailAction));
                    data.CopyTo(action2.PageParams);
                    action2.ExecuteMDI();
                };
            }
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }
        public void doonchange(object sender, EventArgs e)
        {
            IHashObject p = Form.SaveData();
            // The unit dropdown's value is added as unitconvert, so the refreshed page reports
            // quantities in that unit.
            p["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(p);
        }
    }
}
