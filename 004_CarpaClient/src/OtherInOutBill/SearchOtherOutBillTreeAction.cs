/*
 * Shows a tree report of other-outbound bills. It fills the date range and branch label from the
 * page parameters, masks the price and total columns when the cost-price permission is off, and
 * ties export and print to their permissions. doSerch opens a modal condition dialog and, on Ok,
 * merges the chosen values into PageParams before refreshing the grid. doShowDetail and doShowLine
 * open drill-down pages for the grid, passing the current filters from PageParams.
 */
using SelneFen.OtherInOutBill;
namespace CarpaClient.OtherInOutBill {
	using CarpaServer.OtherInOutBill.Proxy;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaClient.Plug;
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Collections.Generic;

    public class SearchOtherOutBillTreeAction : ReportBasePager<SearchOtherOutBillTreeForm, SearchOtherOutBillTreeServiceProxy> {
        public override void Initialize() {
            base.Initialize();
           
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();
            // An empty sfullname shows a fixed label for all branches instead of a blank box.
            this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
            this.Form.stype.IsVisible = SysData.IfSType;
            //价格和金额控制
            this.Form.grid.Columns["price"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
          
        }

        public override bool ExportLimit() {
            return Limit.LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_EXPORT;
        }

        public override bool PrintLimit() {
            return Limit.LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_PRINT;
        }
        public void doSerch(object sender, EventArgs e) {
            var action = ObjectFactory.Create <PageAction>(typeof(CarpaClient.OtherInOutBill.OtherOutBillConditionAction));
            // The condition page gets "notre" = 1 before it is shown modally.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => {
                // The dialog's saved values drive the labels and the refresh, so the header
                // matches the query that is run.
                var ht = action.Form.SaveData();
                this.Form.startdate.Text = ht["startdate"].ToString();
                this.Form.enddate.Text = ht["enddate"].ToString();
                this.Form.stype.Text = ht["sfullname"].ToString() == "" ? "所辖分支机构" : ht["sfullname"].ToString();
                // The dialog values go into PageParams first, so later drill-downs use the new
                // filter. PageParams is then copied back, so the query also carries page keys the
                // dialog did not return.
                ht.CopyTo(this.PageParams);
                this.PageParams.CopyTo(ht);
                // Each refresh from this dialog sends PTypeId as "00000", whatever the dialog
                // held.
                ht["PTypeId"] = "00000";
                GridPagerRefresh.doGridPagerRefresh(ht, null, null, this.Form.grid);
                };
        }

        public void doShowDetail(object sender, EventArgs e) {
            var action = ObjectFactory.Create<PageAction>(typeof(OtherOutBillDetailAction));
            // kfullname is passed only when a ktypeid is set. With ktypeid "" the detail page gets
            // "", even if a name is left over in kfullname.
            action.PageParams["kfullname"] = this.PageParams["ktypeid"].ToString().Equals("") ? "" : this.PageParams["kfullname"].ToString();
            action.PageParams["etypeid"] = this.PageParams["etypeid"].ToString().Equals("")? "" : this.PageParams["etypeid"].ToString();
            // The traveler gets the grid, the prepared action and the two column names, ptypeid
            // and typeid.
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, action);
        }
        public void doShowLine(object sender, EventArgs e) {
            var action = ObjectFactory.Create<PageAction>(typeof(OtherInOrOutlineAction));
            action.PageParams["title"] = "其他出库线性表";
            action.PageParams["billtype"] = "OUTTYPE";
            action.PageParams["etypeid"] = this.PageParams["etypeid"].ToString().Equals("") ? "": this.PageParams["etypeid"].ToString();
            // Same pattern as the detail view, with the extra column "ptype" and an empty last
            // argument.
            new LineTwoTraveler("ptype", "ptypeid", "typeid", "").ShowLine(this.Form.grid, action);
        }
        public SearchOtherOutBillTreeAction(SearchOtherOutBillTreeForm form)
            : base(form) {
        }
        public SearchOtherOutBillTreeAction() { }
        protected override SearchOtherOutBillTreeForm CreateForm() { return GamlReader.LoadForm<SearchOtherOutBillTreeForm>(@"OtherInOutBill/SearchOtherOutBillTree.gaml"); }
    }
}
