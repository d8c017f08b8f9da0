/*
 * Drives a list page of employee receivable and payable balances. The form is loaded from its GAML
 * file, and grid events go to traveler helpers that open a detail page or a line page, or filter
 * into another page. doFormLoading picks the grid configuration from the ntype page parameter.
 * doHistory reruns the grid's current query at a single chosen date.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;

namespace CarpaClient.Account
{
    /// <summary>
    /// 职员往来余额表(应收/应付)列表
    /// </summary>
    public class DepEmployeeArApListAction : PageAction<DepEmployeeArApListForm, CarpaServer.Account.Proxy.DepEmployeeArApListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            // DetailTwoTraveler gets the grid, the etypeid and typeid column names, and a new
            // DepEmployeeArApDetailAction page; it decides which values of the selected row are
            // passed on.
            new DetailTwoTraveler("etypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(DepEmployeeArApDetailAction)));
        }

        public void doShowLine(object sender, EventArgs e)
        {
            new LineTwoTraveler("employee", "etypeid", "typeid", "00001").ShowLine(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(DepEmployeeArApLineAction)));
        }

        public void doFilter(object sender, EventArgs e)
        {
            // The filter targets a DepEmployeeArApLineAction page, with the etypeid column and an
            // empty string as the replacement arguments.
            new FilterTravelerToAnother("employee").FilterReplace(Form.grid, "etypeid", "", ObjectFactory.Create<PageAction>(typeof(DepEmployeeArApLineAction)));
        }

        /// <summary>
        /// 历史余额
        /// </summary>
        public void doHistory(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.GetSingleDateAction));
            action.ExecuteModal();
            // The Ok handler reads the chosen startdate, writes it into the hint next to the
            // strHint value, and refreshes the pager with that date as timepoint.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject pageParams = action.Form.SaveData();

                this.Form.hint.Text = "（所查部门：" + this.Form.strHint.Value.ToString() + "（" + DateUtils.DateToStr(pageParams["startdate"]) + "日））";

                // The copy keeps every existing filter but leaves the pager's own QueryParams
                // unchanged; only the refreshed query carries the added timepoint.
                IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
                queryParams["timepoint"] = DateUtils.DateToStr(pageParams["startdate"]);

                this.Form.grid.Pager.Refresh(queryParams);
            };
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            // An ntype of "1" selects grid configuration 1; any other value, for example "2",
            // selects configuration 2.
            Form.grid.ConfigID = PageParams["ntype"].ToString() == "1" ? 1 : 2;
        }

        public DepEmployeeArApListAction(DepEmployeeArApListForm form)
            : base(form)
        {
        }

        public DepEmployeeArApListAction()
        {
        }

        protected override DepEmployeeArApListForm CreateForm()
        {
            return GamlReader.LoadForm<DepEmployeeArApListForm>("Account/DepEmployeeArApList.gaml");
        }
    }
}
