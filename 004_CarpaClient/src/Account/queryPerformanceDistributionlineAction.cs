/*
 * A paged performance distribution report. Initialize fills the date and branch labels from the
 * page parameters, where missing startdate, enddate or sfullname entries would fail on ToString.
 * It also masks the two margin columns when the user lacks cost-price permission. doFilter asks
 * CommonHelper for an employee range, and its callback, ApplyEmployeeFilter, stores the code and
 * name on the form and refreshes the grid with them. doShowDetail opens a detail page for the
 * selected row, matched on etypeid.
 */
using System;

using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

using CarpaClient;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class queryPerformanceDistributionlineAction : ReportBasePager<queryPerformanceDistributionlineForm, queryPerformanceDistributionlineServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();
            // An empty sfullname shows the fixed label "所辖分支机构" instead of a branch name.
            this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
            this.Form.stype.IsVisible = SysData.IfSType;
            SetControlValueOrText();
            
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_INCENTIVE_PERFORMANCEALLOTMENTQUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_INCENTIVE_PERFORMANCEALLOTMENTQUERY_PRINT;
        }

        private void SetControlValueOrText()
        {
            // ReplaceText is "" when Limit.LIMIT_CHECKCOSTPRICE allows cost prices, and "****"
            // otherwise.
            this.Form.grid.FindColumn("beforemaoli").ReplaceText = this.ShowCostPrice();
            this.Form.grid.FindColumn("aftermaoli").ReplaceText = this.ShowCostPrice();
        }

        private string ShowCostPrice()
        {
            if (Limit.LIMIT_CHECKCOSTPRICE)
                return "";
            else
                return "****";
        }
     

        public void doFilter(object sender, EventArgs e)
        {
            // The range chosen by the user is delivered later to ApplyEmployeeFilter through the
            // callback delegate.
            CommonHelper.GetBasePtypeFilterRange("employee", new CommonHelper.BasePtypeFilterRangeResult(ApplyEmployeeFilter));                               
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject selectedRow = this.Form.grid.SelectedRowData;
            // Without a selected row the handler does nothing.
            if (selectedRow == null) return;
            // The detail page is matched on etypeid, which is used as both the source and target
            // key.
            DetailTwoTraveler th = new DetailTwoTraveler("etypeid", "etypeid");
            th.ShowDetail(this.Form.grid, 
                ObjectFactory.Create<PageAction>(typeof(queryPerformanceDistributiondetailAction)));
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new SetTipListTraveler is built for each mouse-enter event and handles the row
            // tip.
            SetTipListTraveler sl = new SetTipListTraveler();
            sl.Set(sender, e);
        }

        #region ctor
        public queryPerformanceDistributionlineAction(queryPerformanceDistributionlineForm form)
            : base(form)
        {

        }

        public queryPerformanceDistributionlineAction()
        {

        }

        protected override queryPerformanceDistributionlineForm CreateForm()
        {
            return (queryPerformanceDistributionlineForm)Galbenia.Windows.Gaml.GamlReader.LoadForm<queryPerformanceDistributionlineForm>("Account/queryPerformanceDistributionline.gaml");
        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// Both branches of each check store the same value, so an empty code or name simply clears
        /// that field. The grid is refreshed with only userCode and fullName. For example, ("E01",
        /// "") refreshes with userCode "E01" and fullName "".
        /// </summary>
        private void ApplyEmployeeFilter(string usercode, string fullname)
        {
            IHashObject _params = new HashObject();
            if (usercode != "")
            {
                _params["userCode"] = usercode;
                this.Form.userCode.Value = _params["userCode"];
            }
            else
            {
                _params["userCode"] = "";
                this.Form.userCode.Value = "";
            }
            if (fullname != "")
            {
                _params["fullName"] = fullname;
                this.Form.fullName.Value = _params["fullName"];
            }
            else
            {
                _params["fullName"] = "";
                this.Form.fullName.Value = "";
            }
            this.Form.grid.Pager.Refresh(_params);
        }


        #endregion
    }
}
