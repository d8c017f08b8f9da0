/*
 * Drives a btype order statistics page whose grid shows different quantity columns depending on
 * the voucher types chosen. Initialize sets column visibility from FilterVCH, clears the child
 * selector whenever a parent is picked, and fills the Opid1 and Opid3 lists from ServerContext.
 * doStat checks two date ranges, applies the same column rule to the saved filter data and reloads
 * the grid pager with that data. ShowPtypeOrder opens a detail page for the selected row.
 */
using System;
using System.Collections.Generic;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System.Collections;
using CarpaClient.vch;
using CarpaClient.Selector;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

namespace CarpaClient.PH
{
    public class JMPHBtypeOrderListAction : PageAction<JMPHBtypeOrderListForm, CarpaServer.PH.Proxy.JMPHBtypeOrderListServiceProxy>
    {
        #region Events
        public override void Initialize()
        {
            base.Initialize();

            // IsVisible and DesignVisible are set together from a substring test. A value
            // containing "221" shows dhqty, dhtotal, wcqty, wwcqty and complete, and one
            // containing "223" shows the five b-prefixed columns. With "221,223" both sets show,
            // and with neither all ten are hidden. Because IndexOf matches anywhere, any longer
            // code containing those digits also counts.
            string vchtype = Form.FilterVCH.Value.ToString();

            Column column = Form.grid.Columns["dhqty"];
            Form.grid.Columns["dhqty"].IsVisible = Form.grid.Columns["dhqty"].DesignVisible=(vchtype.IndexOf("221") >= 0);
            column = Form.grid.Columns["dhtotal"];
            Form.grid.Columns["dhtotal"].IsVisible = Form.grid.Columns["dhtotal"].DesignVisible = (vchtype.IndexOf("221") >= 0);
            column = Form.grid.Columns["wcqty"];
            Form.grid.Columns["wcqty"].IsVisible = Form.grid.Columns["wcqty"].DesignVisible = (vchtype.IndexOf("221") >= 0);
            column = Form.grid.Columns["wwcqty"];
            Form.grid.Columns["wwcqty"].IsVisible = Form.grid.Columns["wwcqty"].DesignVisible = (vchtype.IndexOf("221") >= 0);
            column = Form.grid.Columns["complete"];
            Form.grid.Columns["complete"].IsVisible = Form.grid.Columns["complete"].DesignVisible= (vchtype.IndexOf("221") >= 0);

            column = Form.grid.Columns["bdhqty"];
            Form.grid.Columns["bdhqty"].IsVisible = Form.grid.Columns["bdhqty"].DesignVisible=(vchtype.IndexOf("223") >= 0);
            column = Form.grid.Columns["bdhtotal"];
            Form.grid.Columns["bdhtotal"].IsVisible = Form.grid.Columns["bdhtotal"].DesignVisible= (vchtype.IndexOf("223") >= 0);
            column = Form.grid.Columns["bwcqty"];
            Form.grid.Columns["bwcqty"].IsVisible = Form.grid.Columns["bwcqty"].DesignVisible = (vchtype.IndexOf("223") >= 0);
            column = Form.grid.Columns["bwwcqty"];
            Form.grid.Columns["bwwcqty"].IsVisible = Form.grid.Columns["bwwcqty"].DesignVisible= (vchtype.IndexOf("223") >= 0);
            column = Form.grid.Columns["bcomplete"];
            Form.grid.Columns["bcomplete"].IsVisible = Form.grid.Columns["bcomplete"].DesignVisible= (vchtype.IndexOf("223") >= 0);

            //选择上级往来单位
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, delegate(object sender, EventArgs e, IHashObject selecteddata)
            {
                // Picking a new parent clears the child selector's value and text and the
                // ochildfullname entry in the data controller. This keeps a child chosen under the
                // previous parent from staying selected.
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;
                Form.DataController.SetValue("ochildfullname", null);
            });



            // GetOpTypeDataSource turns the server-supplied list into a filter string for
            // ListItems, and its name output is not used here. The "0=," prefix puts an item with
            // key 0 and empty text ahead of the fetched entries.
            IList list = (IList)this.ServerContext["Opid1"];
            string filter = "";
            string name = "";
            VchUtils.GetOpTypeDataSource(list, out filter, out name);
            Form.Opid1.ListItems="0=,"+filter;



            // Opid3 is filled the same way from its own ServerContext entry.
            list = (IList)this.ServerContext["Opid3"];
            string filter1 = "";
            string name1 = "";
            VchUtils.GetOpTypeDataSource(list, out filter1, out name1);
            Form.Opid3.ListItems = "0=," + filter1;
        }
        #endregion

        internal void doStat(object sender, EventArgs e)
        {
            // The entry dates are checked first, then the delivery dates. Each range must have
            // both ends set, and its start must not be later than its end. The first failure shows
            // a message and returns before the grid is touched.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置录单开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置录单结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("录单开始日期不能大于录单结束日期！");
                return;
            }
            if (Form.jhstartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
                return;
            }
            if (Form.jhenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.jhstartdate.Value) > Convert.ToDateTime(Form.jhenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }
            // The grid is cleared and the column rule is applied again. This time it uses the
            // vchtype in the saved data rather than FilterVCH, so the columns match the filter
            // that Refresh(data) then loads.
            IHashObject data = Form.SaveData().Clone();
            Form.GetControl<XWGrid>("grid").Clear();

            string vchtype = data.GetValue<string>("vchtype");
            Column column = Form.grid.Columns["dhqty"];
            Form.grid.Columns["dhqty"].IsVisible = Form.grid.Columns["dhqty"].DesignVisible=(vchtype.IndexOf("221") >= 0);
            column = Form.grid.Columns["dhtotal"];
            Form.grid.Columns["dhtotal"].IsVisible = Form.grid.Columns["dhtotal"].DesignVisible = (vchtype.IndexOf("221") >= 0);
            column = Form.grid.Columns["wcqty"];
            Form.grid.Columns["wcqty"].IsVisible = Form.grid.Columns["wcqty"].DesignVisible = (vchtype.IndexOf("221") >= 0);
            column = Form.grid.Columns["wwcqty"];
            Form.grid.Columns["wwcqty"].IsVisible = Form.grid.Columns["wwcqty"].DesignVisible= (vchtype.IndexOf("221") >= 0);
            column = Form.grid.Columns["complete"];
            Form.grid.Columns["complete"].IsVisible = Form.grid.Columns["complete"].DesignVisible= (vchtype.IndexOf("221") >= 0);

            column = Form.grid.Columns["bdhqty"];
            Form.grid.Columns["bdhqty"].IsVisible = Form.grid.Columns["bdhqty"].DesignVisible= (vchtype.IndexOf("223") >= 0);
            column = Form.grid.Columns["bdhtotal"];
            Form.grid.Columns["bdhtotal"].IsVisible = Form.grid.Columns["bdhtotal"].DesignVisible= (vchtype.IndexOf("223") >= 0);
            column = Form.grid.Columns["bwcqty"];
            Form.grid.Columns["bwcqty"].IsVisible = Form.grid.Columns["bwcqty"].DesignVisible= (vchtype.IndexOf("223") >= 0);
            column = Form.grid.Columns["bwwcqty"];
            Form.grid.Columns["bwwcqty"].IsVisible = Form.grid.Columns["bwwcqty"].DesignVisible= (vchtype.IndexOf("223") >= 0);
            column = Form.grid.Columns["bcomplete"];
            Form.grid.Columns["bcomplete"].IsVisible = Form.grid.Columns["bcomplete"].DesignVisible= (vchtype.IndexOf("223") >= 0);
            Form.grid.Pager.Refresh(data);
        }
        internal void ShowPtypeOrder(object sender, EventArgs e)
        {
            // The selected row's data becomes the whole PageParams of the detail page, so that
            // page receives every field of the row. With no selection, nothing opens.
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            new JMPHPtypeOrderAction() { PageParams = data }.ExecuteMDI();
        }
        public JMPHBtypeOrderListAction(JMPHBtypeOrderListForm form) : base(form) { }
        public JMPHBtypeOrderListAction() : base() { }
        /// <summary>
        /// Loads the layout from PH/JMPHBtypeOrderList.gaml.
        /// </summary>
        protected override JMPHBtypeOrderListForm CreateForm()
        {
            return GamlReader.LoadForm<JMPHBtypeOrderListForm>("PH/JMPHBtypeOrderList.gaml");
        }
    }
}
