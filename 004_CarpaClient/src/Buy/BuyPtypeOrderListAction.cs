/*
 * Drives a purchase order query page. It loads the form from its layout, fills the operator
 * drop-down from server context, and clears the child-type picker whenever a new parent type is
 * chosen. The query handler checks that both the entry-date range and the delivery-date range are
 * set and in order. It then hands a clone of the form's values to the grid's pager. The child-type
 * picker opens a selector filtered by the chosen parent type, and a chosen grid row opens a
 * separate order page with that row as its parameters.
 */
using System.Collections;
using System;
using System.IO.IsolatedStorage;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Resources;

using CarpaServer.Buy.Proxy;
using CarpaClient.Selector;
using CarpaClient.Controls;
using CarpaClient.vch;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Buy
{
    public class BuyPtypeOrderListAction : PageAction<BuyPtypeOrderListForm, BuyPtypeOrderListServiceProxy>
    {
        public BuyPtypeOrderListAction(BuyPtypeOrderListForm form)
            : base(form)
        {
        }

        public BuyPtypeOrderListAction()
        {
        }

        protected override BuyPtypeOrderListForm CreateForm()
        {
            return GamlReader.LoadForm<BuyPtypeOrderListForm>("Buy/BuyPtypeOrderList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // Choosing a new parent type clears the child type's value, its text and the bound
            // ochildfullname field, so a child picked under the previous parent does not stay with
            // the new one.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, delegate(object sender, EventArgs e, IHashObject selecteddata)
            {
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;
                Form.DataController.SetValue("ochildfullname", null);
            });

            IList opidlist = (IList)ServerContext["Opid2"];
            string listitems;
            string errvalue;
            VchUtils.GetOpTypeDataSource(opidlist, out listitems, out errvalue);
            // The Opid2 list from server context is turned into list-item text, and an entry with
            // key 0 and empty text is put ahead of the real choices.
            Form.Opid2.ListItems = "0=," + listitems ;
        }

        //显示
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

            // Both dates are known to be set by this point, so the order check only runs on filled
            // fields; the delivery-date checks below follow the same pattern.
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

            // Grid rows are cleared first, then the pager reloads using a clone of the saved form
            // values as the query parameters.
            IHashObject queryParams = Form.SaveData().Clone();
            this.Form.GetControl<XWGrid>("grid").Clear();
            Form.grid.Pager.Refresh(queryParams);         

        }

        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            // A null or empty parent type value stops here before the
            // selector opens.
            string ostype =Convert.ToString(Form.sOParenttype.Value);
            if (string.IsNullOrEmpty(ostype))
                return;

            SelectorUtils.NoControlCallSelector(delegate(object sender1, EventArgs e1, IHashObject selecteddata)
            {
                // A null result or a count of zero means nothing was picked, and the child type
                // stays as it was. Otherwise only the first returned row is used, read by the
                // field name the selector reports in returndisplayfield.
                if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0)
                    return;
                IList returndata = selecteddata.GetValue<IList>("returndata");
                this.Form.sOChildtype.Value = (returndata[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));

            }, "O", "5", "", false, false, ostype);
        }

        internal void ShowBtypeOrder(object sender, EventArgs e)
        {
            var rowData = Form.grid.SelectedRowData;
            // With no selected row nothing opens; otherwise the row's data become the page
            // parameters of the new order page, which opens in its own window.
            if (rowData == null)
                return;
            new BuyBtypeOrderAction() { PageParams = rowData }.ExecuteMDI();
        }
    }
}
