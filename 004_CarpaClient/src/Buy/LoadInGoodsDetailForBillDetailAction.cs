/*
 * Runs a goods-detail report page. It loads the layout, ties a checkbox to the grid's ShowTotal
 * setting, and narrows the voucher-type selector with an extra SQL condition. The stat handler
 * validates the date range, adds a _stat flag to the saved form values and refreshes the grid's
 * pager. Picking a grid row other than the total row opens that row's bill by its voucher type and
 * code.
 */
using System;
using System.IO.IsolatedStorage;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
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
    public class LoadInGoodsDetailForBillDetailAction : PageAction<LoadInGoodsDetailForBillDetailForm, LoadInGoodsDetailForBillDetailServiceProxy>
    {
        public LoadInGoodsDetailForBillDetailAction(LoadInGoodsDetailForBillDetailForm form)
            : base(form)
        {
        }

        public LoadInGoodsDetailForBillDetailAction()
        {
        }

        protected override LoadInGoodsDetailForBillDetailForm CreateForm()
        {
            return GamlReader.LoadForm<LoadInGoodsDetailForBillDetailForm>("Buy/LoadInGoodsDetailForBillDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();           
            // The checkbox starts from the grid's current ShowTotal value, so the two agree before
            // DoDressGridShowTotal first copies the box back into the grid.
            this.Form.DressGridShowTotal.IsChecked =this.Form.grid.ShowTotal;       
            
            // This text is appended to the selector's where clause, which is why it begins with
            // and; it limits picks to vchtype 6 or 34.
            SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, " and  vchtype in (6,34) ");
            
        }

        //统计
        internal void doStat(object sender, EventArgs e)
        {

            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }

            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }

            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            IHashObject queryParams = Form.SaveData();
            // The _stat flag travels with the refresh as a query parameter, beside the form's own
            // fields.
            queryParams["_stat"] = true;
            Form.grid.Pager.Refresh(queryParams);
            
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject SelectdRowData = Form.grid.SelectedRowData;
            if (SelectdRowData == null) return;
            // The total row sums many rows and holds no single bill, so it is skipped. vchcode is
            // cast straight to int, so the row must carry an int value there.
            if (DressGrid.IsTotalRow(SelectdRowData)) return;

            string typeno = SelectdRowData["vchtype"].ToString();
            int billno = (int)(SelectdRowData["vchcode"]);
            VchUtils_OperateBill.ShowBill(typeno, billno);
        }

        internal void DoDressGridShowTotal(object sender, EventArgs e)
        {
            this.Form.grid.ShowTotal = this.Form.DressGridShowTotal.IsChecked;
        }
    }
}
