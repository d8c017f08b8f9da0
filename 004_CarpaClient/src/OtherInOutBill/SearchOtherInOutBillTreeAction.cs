/*
 * Backs a tree report of other in/out bills. Initialize fills the header from the date range and
 * branch name in PageParams, then masks the cost columns when the user lacks cost-price rights.
 * doInput reopens the condition dialog, and its Ok handler writes the new conditions back into the
 * header and PageParams before refreshing the grid. doShowDetail and doShowLine each build a
 * drill-down action from the current PageParams and hand it, with the grid, to a traveler helper.
 */
#region

using System;
using System.ComponentModel;
using Carpa.Collections;
using CarpaClient.OtherInOutBill;
using CarpaClient.Plug;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.OtherInOutBill.Proxy;

#endregion

namespace CarpaClient.OtherInOutBill
{
    public class SearchOtherInOutBillTreeAction : ReportBasePager<SearchOtherInOutBillTreeForm, SearchOtherInOutBillTreeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();
            // When no branch name was passed, the header shows the fixed fallback label instead of
            // an empty box.
            this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
            this.Form.stype.IsVisible = SysData.IfSType;
            // Each of the five cost columns shows its real value ("" replacement) only with the
            // cost-price permission; otherwise every cell shows "****".
            this.Form.grid.Columns["outprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["outtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["inprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["intotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["differentialtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_PRINT;
        }

        /// <summary>
        /// Each row hover is passed to SetTipListTraveler, which receives the grid and the hovered
        /// row.
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }
        /// <summary>
        /// 单品明细
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            var newaction = ObjectFactory.Create<PageAction>(typeof(OtherInBillDetailAction));
            newaction.PageParams["title"] = "其他出入库明细表";
            newaction.PageParams["billtype"] = "INOUTTYPE";
            // The detail report gets the same etypeid and businessid filters as this report, so it
            // stays in the same scope.
            newaction.PageParams["etypeid"] = (PageParams["etypeid"].ToString().Equals("") ? "" : PageParams["etypeid"].ToString());
            // A warehouse name is passed on only when a warehouse id is also set. If ktypeid is
            // empty, a leftover kfullname is dropped.
            newaction.PageParams["kfullname"] = (PageParams["ktypeid"].ToString().Equals("") ? "" : PageParams["kfullname"].ToString());
            newaction.PageParams["businessid"] = PageParams.GetValue<string>("businessid");
            // DetailTwoTraveler gets the key names "ptypeid" and "typeid", the grid and the
            // prepared action, and opens the detail from the selected row.
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, newaction);

        }
        /// <summary>
        /// 单品折线图
        /// </summary>
        public void doShowLine(object sender, EventArgs e)
        {
            var newaction = ObjectFactory.Create<PageAction>(typeof(OtherInOutlineAction));
            newaction.PageParams["etypeid"] = (PageParams["etypeid"].ToString().Equals("") ? "" : PageParams["etypeid"].ToString());
            newaction.PageParams["businessid"] = PageParams.GetValue<string>("businessid");
            // This works like the detail drill-down, but LineTwoTraveler also gets "ptype" and an
            // empty fourth argument.
            new LineTwoTraveler("ptype", "ptypeid", "typeid", "").ShowLine(this.Form.grid, newaction);
        }

        public void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(OtherInOutBillConditionAction));
            // notre = 1 marks the dialog as a re-query. The input actions here then close with
            // DoOk instead of opening a new report window.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                var hoParams = action.Form.SaveData();
                Form.startdate.Text = hoParams["startdate"].ToString();
                Form.enddate.Text = hoParams["enddate"].ToString();
                Form.stype.Text = hoParams["sfullname"].ToString() == "" ? "所辖分支机构" : hoParams["sfullname"].ToString();
                // First the dialog values are copied into the page state, then the page state is
                // copied back. The refresh then uses the same combined set of keys that later
                // drill-downs read from PageParams.
                hoParams.CopyTo(this.PageParams);
                this.PageParams.CopyTo(hoParams);
                // The refresh always starts from the fixed PTypeId "00000", whatever product level
                // was shown before.
                hoParams["PTypeId"] = "00000";
                GridPagerRefresh.doGridPagerRefresh(hoParams, null, null, Form.grid);
                
            });
        }

        public SearchOtherInOutBillTreeAction(SearchOtherInOutBillTreeForm form)
            : base(form)
        { }

        public SearchOtherInOutBillTreeAction() { }

        #region Base Members

        protected override SearchOtherInOutBillTreeForm CreateForm()
        {
            return GamlReader.LoadForm<SearchOtherInOutBillTreeForm>("OtherInOutBill/SearchOtherInOutBillTree.gaml");
        }

        #endregion
    }
}
