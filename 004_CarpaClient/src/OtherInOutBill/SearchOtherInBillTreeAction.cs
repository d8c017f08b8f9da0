/*
 * Shows a paged tree report of other inbound bills, driven by conditions arriving in PageParams.
 * Initialize copies those conditions into header fields and masks cost columns by permission. Row
 * actions build detail or line pages from the selected grid row through the traveler helpers,
 * passing the current conditions along. doInput reopens the condition dialog and refreshes the
 * grid with the new conditions, merging them into PageParams so later drill-downs use them.
 */
using System;
using CarpaClient.CreateMenu;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaClient.Utils;
using Carpa.Collections;
using Galbenia.Windows.Framework;
using Galbenia.Windows.Common;
using CarpaServer.OtherInOutBill.Proxy;
using System.Collections.Generic;
using SelneFen.OtherInOutBill;
using ObjectFactory = CarpaClient.Plug.ObjectFactory;

namespace CarpaClient.OtherInOutBill
{
    public class SearchOtherInBillTreeAction : ReportBasePager<SearchOtherInBillTreeForm, SearchOtherInBillTreeServiceProxy>
    {
        public SearchOtherInBillTreeAction(SearchOtherInBillTreeForm form)
            : base(form)
        {
        }

        public SearchOtherInBillTreeAction()
        {
        }

        protected override SearchOtherInBillTreeForm CreateForm()
        {
            return GamlReader.LoadForm<SearchOtherInBillTreeForm>("OtherInOutBill/SearchOtherInBillTree.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // The caller must supply startdate, enddate and sfullname; ToString is called on each
            // directly, so a null value throws a NullReferenceException.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty branch name falls back to the fixed label, so the header is never blank.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            // Without the cost-price permission, the price and total columns show "****" in place
            // of their values; with it, the replacement text is empty.
            Form.grid.Columns["price"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ?  "":"****";
            Form.grid.Columns["total"].ReplaceText =  Limit.LIMIT_CHECKCOSTPRICE ?  "" :"****";    
        }

        /// <summary>
        /// Export and print are allowed only by their own query permissions, checked separately
        /// from the cost-price one.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_OTHERINBILLL_VCHTYPE_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_OTHERINBILLL_VCHTYPE_QUERY_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            // The detail page gets its filters from this page's PageParams, while
            // DetailTwoTraveler supplies the selected row's ptypeid under the typeid key.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(OtherInBillDetailAction));
            action.PageParams["title"] = "其他入库明细表";
            action.PageParams["billtype"] = "INTYPE";
            action.PageParams["stypeid"] = PageParams["stypeid"].ToString();
            action.PageParams["dealbtypeid"] = PageParams["dealbtypeid"].ToString();
            action.PageParams["dtypeid"] = PageParams["dtypeid"].ToString();
            // kfullname is passed only when ktypeid is non-empty, so a leftover name with no
            // warehouse id is dropped.
            action.PageParams["kfullname"] = PageParams["ktypeid"].ToString().Equals("") ? "" : PageParams["kfullname"].ToString();
            action.PageParams["etypeid"] = PageParams["etypeid"].ToString().Equals("") ? "" : PageParams["etypeid"].ToString();
            // GetValue is used here because businessid may be absent, where the other keys are
            // read with ToString.
            action.PageParams["businessid"] = PageParams.GetValue<string>("businessid");
            DetailTwoTraveler tf = new DetailTwoTraveler("ptypeid", "typeid");
            tf.ShowDetail(Form.grid, action);
        }

        public void doShowLine(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(OtherInOrOutlineAction));
            action.PageParams["title"] = "其他入库线性表";
            action.PageParams["billtype"] = "INTYPE";
            action.PageParams["etypeid"] = PageParams["etypeid"].ToString().Equals("") ? "" : PageParams["etypeid"].ToString();
            action.PageParams["businessid"] = PageParams.GetValue<string>("businessid");
            // LineTwoTraveler reads the selected row's ptype and ptypeid and passes it to the line
            // page under typeid, alongside the billtype and filters set above.
            LineTwoTraveler line = new LineTwoTraveler("ptype", "ptypeid", "typeid", "");
            line.ShowLine(Form.grid, action);   
        }

        public void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(OtherInBillConditionAction));
            // notre 1 is the flag this page passes to the condition dialog when reopening it for
            // requery.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // Runs only when the user confirms the dialog; a cancel leaves the current
                // conditions and grid untouched.
                IHashObject obj = action.Form.SaveData();
                Form.startdate.Text = obj["startdate"].ToString();
                Form.enddate.Text = obj["enddate"].ToString();
                Form.stype.Text = obj["sfullname"].ToString() == "" ? "所辖分支机构" : obj["sfullname"].ToString();
                // The copies run both ways, so the new conditions reach this page's PageParams for
                // later drill-downs and obj also carries every existing key into the refresh.
                obj.CopyTo(PageParams);
                PageParams.CopyTo(obj);
                // PTypeId is forced to "00000" on every requery, whatever the dialog returned.
                obj["PTypeId"] = "00000";

                GridPagerRefresh.doGridPagerRefresh(obj, null, null, Form.grid);

            };
        }
    }
}
