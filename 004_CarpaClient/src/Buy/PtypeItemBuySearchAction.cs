/*
 * Shows a paged purchase-amount report by product item, set up from page parameters: date range,
 * branch name, bill type and dtypeid. Price and total columns are masked with asterisks unless the
 * cost-price permission is set. Other handlers refresh the grid's pager with a name filter or a
 * unit choice, or open a detail page for the selected row. One handler reopens the query dialog,
 * then merges the new conditions into PageParams and reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Buy.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Buy {
    /// <summary>
    /// 采购金额查询
    /// </summary>
    public class PtypeItemBuySearchAction : ReportBasePager<PtypeItemBuySearchForm, PtypeItemBuySearchServiceProxy> {


        public override void Initialize() {

            base.Initialize();
            //init from date&&todate
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty sfullname falls back to a fixed default label instead of showing a blank.
            Form.stype.Text = (PageParams["sfullname"].ToString() == "") ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            // An empty ReplaceText leaves values visible, while "****" replaces every value in the
            // column when the user lacks the cost-price permission.
            Form.grid.Columns["price"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["taxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.billtypeid.Value = PageParams["billType"].ToString();
            Form.dtypeid.Value = PageParams["dtypeid"].ToString();


        }

        public override bool ExportLimit() {
            return Limit.LIMIT_FREEITEM_BUY_SEARCH_EXPORT;
        }
        public override bool PrintLimit() {
            return Limit.LIMIT_FREEITEM_BUY_SEARCH_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            SetTipLineTraveler st = new SetTipLineTraveler();
            st.Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e) {
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row) return;
            IHashObject paging = new HashObject();
            // The detail page first receives qx=1, the item id and the combined flag. After the
            // date range is chosen, it also gets the grid's current query parameters, with parid
            // set to the row's ptypeid and the chosen dates. It then opens as an MDI page.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeItemBuyDetailAction));
            paging["qx"] = 1;
            paging["item_id"] = row["item_id"].ToString();
            paging["iscombined"] = row["iscombined"].ToString();
            action.PageParams = paging;
            CommonHelper.GetDateRange(delegate(object startdate, object enddate) {
                // Cloning keeps the report grid's own query parameters unchanged when parid and
                // the dates are set for the detail page.
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams["parid"] = row["ptypeid"];
                queryParams["startdate"] = DateToStr.doDateToStr(startdate, "");
                queryParams["enddate"] = DateToStr.doDateToStr(enddate, "");
                queryParams.CopyTo(action.PageParams);
                action.ExecuteMDI();
            }
             );
        }

        public void doQueryCond(object sender, EventArgs e) {
            CommonHelper.GetBasePtypeItemFilterRange("ptype", delegate(string usercode, string fullname, string itemname) {
                IHashObject queryParams = new HashObject();
                // The "%" is placed on both sides, so each term matches names containing it; an
                // empty term becomes "%", which matches everything.
                if (usercode != "")
                    queryParams["usercode"] = "%" + usercode + "%";
                else
                    queryParams["usercode"] = "%";
                if (fullname != "")
                    queryParams["fullname"] = "%" + fullname + "%";
                else
                    queryParams["fullname"] = "%";
                if (itemname != "")
                    queryParams["itemname"] = "%" + itemname + "%";
                else
                    queryParams["itemname"] = "%";
                Form.grid.Pager.Refresh(queryParams);
            }
            );
        }

        public void onChangeSelected(object sender, EventArgs e) {
            IHashObject paging = Form.SaveData();
            // The unit selection is added to the form's saved values, so the reload uses both the
            // form fields and the chosen unit.
            paging["unitvalue"] = Form.unit.Value;
            Form.grid.Pager.Refresh(paging);

        }

        public void doGridPagerRefresh(object sender, EventArgs e) {
            IHashObject paging = new HashObject();
            this.PageParams.CopyTo(paging);
            // The input dialog gets a copy of this page's parameters plus notre=1, so PageParams
            // itself is not changed until the dialog is confirmed.
            paging["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeItemBuySearchInputAction));
            action.PageParams = paging;
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(
                delegate(object sender1, System.ComponentModel.CancelEventArgs e1) {
                    // On OK, the dialog's values update the header labels and are merged into
                    // PageParams. PageParams, now holding both old and new keys, is copied back so
                    // the refresh receives the full parameter set.
                    IHashObject paging1 = action.Form.SaveData();
                    Form.startdate.Text = paging1.GetValue<string>("startdate");
                    Form.enddate.Text = paging1.GetValue<string>("enddate");
                    Form.stype.Text = (paging1.GetValue<string>("sfullname") == "") ? "所辖分支机构" : paging1.GetValue<string>("sfullname");
                    Form.stype.IsVisible = SysData.IfSType;
                    paging1.CopyTo(PageParams);
                    PageParams.CopyTo(paging1);
                    GridPagerRefresh.doGridPagerRefresh(paging1, null, null, Form.grid);

                }
            );
        }

        #region 构造函数
        public PtypeItemBuySearchAction(PtypeItemBuySearchForm form)
            : base(form) {
        }
        public PtypeItemBuySearchAction()
            : base() {
        }
        #endregion
        protected override PtypeItemBuySearchForm CreateForm() {
            return GamlReader.LoadForm<PtypeItemBuySearchForm>("Buy/PtypeItemBuySearch.gaml");
        }

    }
}
