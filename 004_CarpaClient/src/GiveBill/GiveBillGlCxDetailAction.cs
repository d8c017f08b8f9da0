/*
 * Detail page of the same report, opened with query params from GiveBillGlCxAction. Buttons whose
 * Tag names a bill type switch the grid between the "CX" and "ZH" query types. Each case edits a
 * clone of the current query params and reloads through PagerRefresh. After the reload it swaps a
 * pair of buttons and shows the ntotalmoney column for "ZH" or hides it for "CX". doInput
 * re-queries from the GiveBillGlCxInputAction dialog, while sorting, bill display and row tips are
 * handed to traveler helpers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;


using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer;
using CarpaServer.GiveBill.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.GiveBill
{
    public class GiveBillGlCxDetailAction : ReportBasePager<GiveBillGlCxDetailForm, GiveBillGlCxDetailServiceProxy>
    {
        public override void Initialize()
        {
            // Set ahead of base.Initialize so the index setting is already in place while base
            // setup runs.
            CsShowIndex = true;
            base.Initialize();
            //刷新计算表达式的列            
            Form.grid.RefreshExpressionColumns();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_GIVEME_LINK_VCHBILL_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GIVEME_LINK_VCHBILL_PRINT;
        }
        public void doShowBill(object sender, EventArgs e)
        {
            // Only the grid and the AuditBill mode are passed; the traveler does the rest.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid);
        }

        public void doRefreshParent(object sender, EventArgs e)
        {
            //防止重复点击
            if (Form.grid.Pager.IsLoading) return;

            // The handler must be wired to Galbenia Buttons with a Tag set: the cast and
            // Tag.ToString() below throw otherwise, and an unknown Tag does nothing.
            Galbenia.Windows.Controls.Button btn = (Galbenia.Windows.Controls.Button)sender;
            IHashObject pgrow = Form.grid.SelectedRowData;
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();

            // Each Tag names the bill type being left, and the case loads its partner: "11" goes
            // to billtype "139" and "139" back to "11,12", while "34" goes to "126" and "126" back
            // to "34". "0" and "1" only switch querytype and keep the current billtype. For
            // example, Tag "11" with a selected row whose billnumberid is 42 sends billnumberid
            // 42, querytype "ZH" and billtype "139"; after the load btnxs hides, btnzs shows and
            // ntotalmoney appears.
            switch (btn.Tag.ToString())
            {
                case "0":
                    queryParams["querytype"] = "ZH";
                    PagerRefresh(() =>
                    {
                        Form.btncgxs.IsVisible = false;
                        Form.btnzshz.IsVisible = true;
                        //总数量列
                        Form.grid.Columns["ntotalmoney"].IsVisible = true;
                        Form.grid.Columns["ntotalmoney"].DesignVisible = true;
                    }, queryParams);
                    break;
                case "1":
                    queryParams["querytype"] = "CX";
                    PagerRefresh(() =>
                    {
                        Form.btncgxs.IsVisible = true;
                        Form.btnzshz.IsVisible = false;
                        //总数量列
                        Form.grid.Columns["ntotalmoney"].IsVisible = false;
                        Form.grid.Columns["ntotalmoney"].DesignVisible = false;
                    }, queryParams);
                    break;
                case "11":
                    // Drilling into "ZH" needs a row to take billnumberid from, so with no row
                    // selected nothing is loaded.
                    if (pgrow == null) return;
                    queryParams["billnumberid"] = pgrow["billnumberid"];
                    queryParams["querytype"] = "ZH";
                    queryParams["billtype"] = "139";
                    PagerRefresh(() =>
                    {
                        Form.btnxs.IsVisible = false;
                        Form.btnzs.IsVisible = true;
                        //总数量列
                        Form.grid.Columns["ntotalmoney"].IsVisible = true;
                        Form.grid.Columns["ntotalmoney"].DesignVisible = true;
                    }, queryParams);
                    break;
                case "139":
                    queryParams["querytype"] = "CX";
                    queryParams["billtype"] = "11,12";
                    // Going back to "CX" works without a row: billnumberid falls back to "" when
                    // nothing is selected or the value is missing.
                    if (pgrow != null)
                        queryParams["billnumberid"] = pgrow.GetValue<string>("billnumberid", "");
                    else
                        queryParams["billnumberid"] = "";
                    PagerRefresh(() =>
                    {
                        Form.btnxs.IsVisible = true;
                        Form.btnzs.IsVisible = false;
                        //总数量列
                        Form.grid.Columns["ntotalmoney"].IsVisible = false;
                        Form.grid.Columns["ntotalmoney"].DesignVisible = false;
                    }, queryParams);
                    break;
                case "34":
                    if (pgrow == null) return;
                    queryParams["billnumberid"] = pgrow["billnumberid"];
                    queryParams["querytype"] = "ZH";
                    queryParams["billtype"] = "126";
                    PagerRefresh(() =>
                    {
                        Form.btncg.IsVisible = false;
                        Form.btnhz.IsVisible = true;
                        //总数量列
                        Form.grid.Columns["ntotalmoney"].IsVisible = true;
                        Form.grid.Columns["ntotalmoney"].DesignVisible = true;
                    }, queryParams);
                    break;
                case "126":
                    queryParams["querytype"] = "CX";
                    queryParams["billtype"] = "34";
                    if (pgrow != null)
                        queryParams["billnumberid"] = pgrow.GetValue<string>("billnumberid", "");
                    else
                        queryParams["billnumberid"] = "";
                    PagerRefresh(() =>
                    {
                        Form.btncg.IsVisible = true;
                        Form.btnhz.IsVisible = false;
                        //总数量列
                        Form.grid.Columns["ntotalmoney"].IsVisible = false;
                        Form.grid.Columns["ntotalmoney"].DesignVisible = false;
                    }, queryParams);
                    break;
                default:
                    break;
            }
        }
        private void PagerRefresh(callback callback, IHashObject queryParams)
        {
            // The callback runs inside the delegate given to Pager.Refresh, so button and column
            // changes follow the reload. The expression columns are refreshed only after the
            // callback has set ntotalmoney's visibility.
            Form.grid.Pager.Refresh(queryParams, delegate()
            {
                callback();
                //刷新计算表达式的列
                Form.grid.RefreshExpressionColumns();
            });
        }
        public void doSort(object sender, EventArgs e)
        {
            // The four lists line up by position and must keep the same count, seven here: the
            // fifth label pairs with a.totalmoney, and defidx "0" picks the first, a.billdate.
            string vals = "按单据日期,按单据编号,按经手人,按往来单位,按金额,按数量,按仓库名称";
            string cols = "a.billdate,a.billcode,e.fullname,b.fullname,a.totalmoney,a.totalqty,k.fullname";
            string defs = "0,1,2,3,4,5,6";
            string msg = "选中即按升序排列";
            string defidx = "0";

            new SortNormalTraveler(vals, cols, defs, msg, defidx).Sort(Form.grid);
        }
        public void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GiveBillGlCxInputAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                // Cloned before the refresh, so the check below reads the billtype of the query
                // that was showing, not of the new one.
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();

                // The new query always spans all bill types with no billnumberid, whatever the
                // dialog returned for those keys.
                data["billtype"] = "";
                data["billnumberid"] = "";
                Form.grid.Pager.Refresh(data, delegate()
                {
                    Form.startdate.Text = data["startdate"].ToString();
                    Form.enddate.Text = data["enddate"].ToString();

                    //做展示界面的按钮显示隐藏
                    if (queryParams["billtype"].ToString() != "")
                    {
                        Form.btncgxs.IsVisible = true;
                        Form.btnxs.IsVisible = false;
                        Form.btncg.IsVisible = false;
                        Form.btnzs.IsVisible = false;
                        //汇总按钮
                        Form.btnhz.IsVisible = false;
                    }
                });
            };
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void DoFormLoading(object sender, EventArgs e)
        {

        }
        public GiveBillGlCxDetailAction(GiveBillGlCxDetailForm form)
            : base(form)
        {
        }
        public GiveBillGlCxDetailAction()
        {
        }
        /// <summary>
        /// Parameterless callback type used by PagerRefresh for the per-view UI changes.
        /// </summary>
        private delegate void callback();
        protected override GiveBillGlCxDetailForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<GiveBillGlCxDetailForm>("GiveBill/GiveBillGlCxDetail.gaml");
        }
    }
}
