/*
 * Runs a statistics query on orders. Initialize links the parent and child type selectors and
 * fills the Opid2 drop-down from the server context. doStat checks the entry-date and
 * delivery-date ranges, clears the grid and reloads it through the pager with the saved form data.
 * ShowPtypeOrder opens an order page in an MDI window for the selected grid row.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.Buy.Proxy;

namespace CarpaClient.Buy
{
    public class BuyBtypeOrderListAction : PageAction<BuyBtypeOrderListForm, BuyBtypeOrderListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Initialize();
            // Choosing a new parent type clears the child type's value and text, and the
            // ochildfullname field in the data controller. This way a child picked under the old
            // parent cannot stay selected.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, delegate(object sender, EventArgs e, IHashObject selecteddata)
            {
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;
                Form.DataController.SetValue("ochildfullname", null);
                
            });

            // VchUtils.GetOpTypeDataSource turns the Opid2 list into item text. Only its first
            // output is used, and the entry "0=" is placed ahead of the generated items.
            System.Collections.IList ddd2 = (System.Collections.IList)((GamlContext)ServerContext)["Opid2"];
            string val1 = "";
            string val2 = "";
            VchUtils.GetOpTypeDataSource(ddd2, out val1, out val2);
            Form.Opid2.ListItems = "0=," + val1;

        }

        /// <summary>
        /// Each check shows its message and returns, so the grid is untouched unless both ranges
        /// are filled and in order. Example: a delivery start later than the delivery end stops the
        /// query, even when the entry dates are valid.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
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
            
            IHashObject cdata = this.Form.SaveData().Clone();
            // Clears rows from the previous statistic before the pager loads the new result.
            Form.GetControl<XWGrid>("grid").Clear();
            Form.grid.Pager.Refresh(cdata);
        }
        /// <summary>
        /// The selected row's data becomes the new page's PageParams. When no row is selected,
        /// nothing happens.
        /// </summary>
        internal void ShowPtypeOrder(object sender, EventArgs e)
        {
            IHashObject cdata = Form.grid.SelectedRowData;
            if (cdata == null) return;

            PageAction act = new Buy.BuyPtypeOrderAction();
            act.PageParams = cdata;
            act.ExecuteMDI();
        }
        #region  构造函数和CreateForm

        public BuyBtypeOrderListAction(BuyBtypeOrderListForm form) : base(form)
        {
        }

        public BuyBtypeOrderListAction()
        {
        }

        protected override BuyBtypeOrderListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BuyBtypeOrderListForm>("Buy/BuyBtypeOrderList.gaml");
        }

        #endregion
    }
}
