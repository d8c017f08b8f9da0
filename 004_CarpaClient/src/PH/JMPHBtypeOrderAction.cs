/*
 * Builds a summary of join-branch distribution orders and lets the user open detail pages from it.
 * Initialize makes a new parent-type choice reset the child-type selector, and it fills the Opid1
 * and Opid3 drop-downs from lists held in ServerContext. doStat checks the entry-date range and
 * the delivery-date range. It then shows or hides two groups of quantity columns according to the
 * chosen vchtype and reloads the grid. ShowList passes the current filter to a list page, and
 * ShowPtypeOrder passes the selected row to a product-level page; both open as MDI pages.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Collections;

using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.PH.Proxy;

namespace CarpaClient.PH
{
    /// <summary>
    /// 加盟配货订货单汇总表[PH]
    /// </summary>
    public class JMPHBtypeOrderAction : PageAction<JMPHBtypeOrderForm, JMPHBtypeOrderServiceProxy>
    {
        public JMPHBtypeOrderAction()
        {
        }

        public JMPHBtypeOrderAction(JMPHBtypeOrderForm form) : base(form)
        {
        }

        protected override JMPHBtypeOrderForm CreateForm()
        {
            return GamlReader.LoadForm<JMPHBtypeOrderForm>("PH/JMPHBtypeOrder.gaml");
        }

        public override void Initialize()
        {
            // base.Initialize runs first, so the form controls used below already exist.
            base.Initialize();

              //父类别
            SelectorUtils.SetSelectorReturnEvent(
                this.Form.sOParenttype, 
                delegate(object sender, System.EventArgs e, IHashObject selecteddata)
                {
                    // Choosing a new parent clears the child selector's value and text and the
                    // bound ochildfullname, so a child from the old parent is not kept.
                    this.Form.sOChildtype.Value = null;
                    this.Form.sOChildtype.Text = null;
                    this.Form.DataController.SetValue("ochildfullname", null);
                }
            );

            // VchUtils.GetOpTypeDataSource turns the server-supplied list into a ListItems string.
            // The "0=," prefix adds a first entry with value 0 and empty text ahead of the real
            // items.
            IList listOpType1 = (IList)this.ServerContext["Opid1"];
            string listitem = "";
            string listvalue = "";
            VchUtils.GetOpTypeDataSource(listOpType1, out listitem, out listvalue);
            this.Form.Opid1.ListItems = "0=," + listitem;

            // Same conversion for the second operator list, Opid3.
            IList listOpType3 = (IList)this.ServerContext["Opid3"];
            string listitem3 = "";
            string listvalue3 = "";
            VchUtils.GetOpTypeDataSource(listOpType3, out listitem3, out listvalue3);
            this.Form.Opid3.ListItems = "0=," + listitem3;
        }


        internal void doStat(object sender, EventArgs e)
        {
            // Checks run in order: the entry-date range first, then the delivery-date range. The
            // first failure shows its message and returns, leaving the grid untouched.
            if(this.Form.startdate.Value==null)
            {
                MessageBox.Show("请正确设置录单开始日期！");
                return;
            }
            if (this.Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置录单结束日期！");
                return;
            }
            // Only a start later than the end is rejected, so equal start and end dates pass.
            if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value))
            {
                MessageBox.Show("录单开始日期不能大于录单结束日期！");
                return;
            }

            if (this.Form.jhstartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
                return;
            }
            if (this.Form.jhenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
                return;
            }
            if (Convert.ToDateTime(this.Form.jhstartdate.Value) > Convert.ToDateTime(this.Form.jhenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }

            // The cloned filter is taken after validation and is the one handed to the pager
            // refresh at the end.
            IHashObject pageParams = this.Form.SaveData().Clone();

            //订货数量。
            //收货数量；

            this.Form.GetControl<XWGrid>("grid").Clear();

            // Each group is chosen by a substring test on vchtype. A value containing "221" shows
            // the order group (dhqty, dhtotal, wcqty, wwcqty, complete), and one containing "223"
            // shows the supplementary group (bdhqty through bcomplete). A value containing both
            // shows all ten columns; one containing neither hides them all.
            string vchType = pageParams.GetValue<string>("vchtype");
            // DesignVisible and IsVisible are set to the same value, so the column's design-time
            // visibility and its current visibility both follow the filter.
            this.Form.grid.Columns["dhqty"].DesignVisible = this.Form.grid.Columns["dhqty"].IsVisible = (vchType.IndexOf("221") >= 0);
            this.Form.grid.Columns["dhtotal"].DesignVisible = this.Form.grid.Columns["dhtotal"].IsVisible = (vchType.IndexOf("221") >= 0);
            this.Form.grid.Columns["wcqty"].DesignVisible = this.Form.grid.Columns["wcqty"].IsVisible = (vchType.IndexOf("221") >= 0);
            this.Form.grid.Columns["wwcqty"].DesignVisible = this.Form.grid.Columns["wwcqty"].IsVisible = (vchType.IndexOf("221") >= 0);
            this.Form.grid.Columns["complete"].DesignVisible = this.Form.grid.Columns["complete"].IsVisible = (vchType.IndexOf("221") >= 0);

            //补订货数量；
            //补收货数量；
            this.Form.grid.Columns["bdhqty"].DesignVisible = this.Form.grid.Columns["bdhqty"].IsVisible = (vchType.IndexOf("223") >= 0);
            this.Form.grid.Columns["bdhtotal"].DesignVisible = this.Form.grid.Columns["bdhtotal"].IsVisible = (vchType.IndexOf("223") >= 0);
            this.Form.grid.Columns["bwcqty"].DesignVisible = this.Form.grid.Columns["bwcqty"].IsVisible = (vchType.IndexOf("223") >= 0);
            this.Form.grid.Columns["bwwcqty"].DesignVisible = this.Form.grid.Columns["bwwcqty"].IsVisible = (vchType.IndexOf("223") >= 0);
            this.Form.grid.Columns["bcomplete"].DesignVisible = this.Form.grid.Columns["bcomplete"].IsVisible = (vchType.IndexOf("223") >= 0);

            // The refresh comes after the columns are set, so the new rows load with the matching
            // layout.
            this.Form.grid.Pager.Refresh(pageParams);
        }
        internal void ShowList(object sender, EventArgs e)
        {
            // The list page receives a clone of the current form data, so its filter matches this
            // page, but later edits here do not change it.
            PageAction listAction = new JMPHBtypeOrderListAction();

            IHashObject pageParams = this.Form.SaveData().Clone();
            listAction.PageParams = pageParams;
            listAction.ExecuteMDI();
        }
        internal void ShowPtypeOrder(object sender, EventArgs e)
        {
            // The selected row's data itself becomes the drill-down page's parameters; with no row
            // selected, nothing opens.
            IHashObject pageParams = this.Form.grid.SelectedRowData;
            if (pageParams == null)
                return;
            PageAction listAction = new JMPHPtypeOrderAction();
            listAction.PageParams = pageParams;
            listAction.ExecuteMDI();
        }

        


    }
}
