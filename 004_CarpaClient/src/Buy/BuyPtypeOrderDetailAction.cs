/*
 * Runs an order detail statistics page grouped by product. It sets up the grid's display mode, an
 * operator list and a parent/child pair of type selectors. It checks two date ranges before it
 * queries, and it opens a related order page for a chosen row. Picking a parent clears the child,
 * so an old child is not kept under a new parent, and the child picker opens only once a parent is
 * set.
 */
using System;
using System.Collections;
using CarpaClient.Base;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.Buy.Proxy;
using Carpa.Net;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Buy
{
    public class BuyPtypeOrderDetailAction : PageAction<BuyPtypeOrderDetailForm, BuyPtypeOrderDetailServiceProxy>
    {
        public BuyPtypeOrderDetailAction(BuyPtypeOrderDetailForm form) : base(form)
        {
        }

        public BuyPtypeOrderDetailAction()
        {
        }

        protected override BuyPtypeOrderDetailForm CreateForm()
        {
            return GamlReader.LoadForm<BuyPtypeOrderDetailForm>("Buy/BuyPtypeOrderDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The radio list and the grid both start in Standard mode, and DoChangeDisplayMode
            // keeps them in step afterwards.
            Form.rblDisplayMode.Value = DressDisplayMode.Standard;
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;

            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, ClearChildType);
            IList opids = (IList)(this.ServerContext["Opid2"]);

            string opids_com = "";
            string opids_filter = "";

            // Builds the operator choices from the Opid2 list in server context. Only the combo
            // text is used here; the filter output is not.
            VchUtils.GetOpTypeDataSource(opids, out opids_com, out opids_filter);
            // The leading 0= entry puts an empty choice with key 0 ahead of the operators.
            Form.Opid2.ListItems = "0=," + opids_com;
        }

        /// <summary>
        /// Clears the child's value, its text and the bound ochildfullname together, so no part of
        /// the old child selection remains.
        /// </summary>
        void ClearChildType(object sender, EventArgs e, IHashObject selecteddata)
        {
            Form.sOChildtype.Value = null;
            Form.sOChildtype.Text = null;
            Form.DataController.SetValue("ochildfullname", null);
        }

        /// <summary>
        /// Checks the entry dates first, then the delivery dates, each for presence and then order,
        /// and stops at the first failure. Equal start and end dates pass.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置录单开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置录单结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("录单开始日期不能大于录单结束日期！");
            }
            else if (Form.jhstartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
            }
            else if (Form.jhenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
            }
            else if (Convert.ToDateTime(Form.jhstartdate.Value) > Convert.ToDateTime(Form.jhenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
            }
            else
            {
                IHashObject param = Form.SaveData();
                // The extra _stat flag travels with the saved form values into the pager's query.
                param["_stat"] = true;
                Form.grid.Pager.Refresh(param);
            }
        }

        internal void doBeforeDataBind(object sender, EventArgs e)
        {

        }


        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
        }

        internal void DoDressGridShowTotal(object sender, EventArgs e)
        {
            Form.grid.ShowTotal = Form.DressGridShowTotal.IsChecked;
        }

        /// <summary>
        /// Does nothing until a parent type is chosen, and that parent id goes to the selector
        /// call. On return it ignores an empty result. Otherwise it writes into the child field the
        /// value, from the first returned row, of the field named by returndisplayfield.
        /// </summary>
        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            string szParentid = Convert.ToString(Form.sOParenttype.Value);
            if (string.IsNullOrEmpty(szParentid)) return;
            SelectorUtils.NoControlCallSelector((sender1, e1, selecteddata) =>
            {
                if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0) return;
                IList _returndata = selecteddata.GetValue<IList>("returndata");
                Form.sOChildtype.Value = (_returndata[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
            }, "O", "5", "", false,false, szParentid);
        }

        internal void ShowBtypeOrder(object sender, EventArgs e)
        {
            IHashObject drowvalue = Form.grid.SelectedRowData;
            // Total rows of the grid are skipped. For any other row, the whole row becomes the new
            // page's parameters, and that page opens as an MDI window.
            if (drowvalue == null || DressGrid.IsTotalRow(drowvalue)) return;
            BuyBtypeOrderAction ptypeorderdetail = new BuyBtypeOrderAction();
            ptypeorderdetail.PageParams = drowvalue;
            ptypeorderdetail.ExecuteMDI();
        }
      
    }

     
}
