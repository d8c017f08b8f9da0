/*
 * Drives a paged report of buy-request states. Initialize fills the header labels from the page
 * parameters and applies the permission and branch-visibility settings, and doQuery reopens the
 * condition page so new conditions can be chosen and the grid refreshed through GridPagerRefresh.
 * The overrides feed the base pager its unit, export and print settings.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Buy.Proxy;

namespace CarpaClient.Buy
{
    public class BuyRequestStateQueryAction : ReportBasePager<BuyRequestStateQueryForm, BuyRequestStateQueryServiceProxy>
    {
        public override void Initialize()
        {
            // Both flags are set before base.Initialize runs, so they are already in place when
            // the base setup executes.
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty sfullname falls back to the fixed default label; doQuery repeats the same
            // rule.
            Form.stype.Text = string.IsNullOrEmpty(PageParams["sfullname"].ToString()) ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            // Users without the cost-price permission see "****" in place of cost values; with it,
            // the replacement text is empty.
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE? "" : "****";
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            Form.btnshow.IsVisible = Limit.LIMIT_BUYREQUEST_BILL_QUERY;
        }

        #region 单位转换相关 - 设置属性


        /// <summary>
        /// The price column and the three quantity columns of the "grid" grid are given in separate
        /// comma-separated lists for the buy-unit conversion.
        /// </summary>
        public override void setUnitsProperty()
        {
            DropDownEditName = "UnitsName";
            defaultUnits = UnitsType.buyunitrate;
            xwGridName = "grid";
			StrChengColumsNames = "costprice";
    		StrChuColumsNames = "qty,orderqty,reachqty";
        }
        #endregion

        public override bool ExportLimit()
        {
            return Limit.LIMIT_BUYREQUESTBILL_STATE_QUERY_REPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BUYREQUESTBILL_STATE_QUERY_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            int row = 0;
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, row);
        }



        public void doQuery(object sender, EventArgs e)
        {
            // notre is set to "1" on the condition page before it is shown modally; the Ok handler
            // copies the confirmed start date, end date and branch name back to the header, with
            // the same empty-name fallback as Initialize, then refreshes the grid with the whole
            // condition set.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BuyRequestStateInputAction));
            action.PageParams["notre"] = "1";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject conditions = action.Form.SaveData();
                this.Form.startdate.Text = conditions["startdate"].ToString();
                this.Form.enddate.Text = conditions.GetValue<string>("enddate");
                this.Form.stype.Text = string.IsNullOrEmpty(conditions.GetValue<string>("sfullname")) ? "所辖分支机构" : conditions.GetValue<string>("sfullname");
                GridPagerRefresh.doGridPagerRefresh(conditions, null, null, Form.grid);
            };
        }


        #region  构造函数
        public BuyRequestStateQueryAction(BuyRequestStateQueryForm form)
            : base(form)
        {
        }
        public BuyRequestStateQueryAction()
        {
        }

        protected override BuyRequestStateQueryForm CreateForm()
        {
            return GamlReader.LoadForm<BuyRequestStateQueryForm>("Buy/BuyRequestStateQuery.gaml");
        }

        #endregion
    }
}
