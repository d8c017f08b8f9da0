/*
 * Reports stock changes with a bill-level detail grid. Initialize and doStat both ask the
 * service's FzGetBefQty for a starting quantity and show its @dQty in CurrQty. doStat first checks
 * the date range. It then adds the returned quantity and total to the page parameters and reloads
 * the grid. For franchise operators, Initialize fixes the branch to the operator's own branch.
 * doShowBill opens the voucher of the selected row.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Controls;
using CarpaClient.vch;


namespace CarpaClient.Stock
{
    public class AllPowerChangeStatForBillDetailAction : PageAction<AllPowerChangeStatForBillDetailForm, CarpaServer.Stock.Proxy.AllPowerChangeStatForBillDetailServiceProxy>
    {
        public AllPowerChangeStatForBillDetailAction(AllPowerChangeStatForBillDetailForm form)
            : base(form)
        {
        }

        public AllPowerChangeStatForBillDetailAction()
        {
        }

        protected override AllPowerChangeStatForBillDetailForm CreateForm()
        {
            return GamlReader.LoadForm<AllPowerChangeStatForBillDetailForm>("Stock/AllPowerChangeStatForBillDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            var PageParams = Form.SaveData();
            // FzGetBefQty returns its result directly, so the form waits for the reply before
            // continuing.
            var facts=Service.FzGetBefQty(PageParams);
            // A missing @dQty defaults to 0, so CurrQty then shows 0 formatted by
            // DecimalExt.toString.
            Form.CurrQty.Text = DecimalExt.toString(Convert.ToDecimal(facts.GetValue<double>("@dQty", 0)));


            if (AppUtils.IsJmOperator)
            {
                string bid = AppUtils.branchid;
                string bname = AppUtils.branchname;
                Form.Branch.Value = bid;
                Form.Branch.Text = bname;
                // The branch id and name are also written into the form's data under the control's
                // data and display fields, besides the control's own Value and Text.
                Form.DataController.SetValue(Form.Branch.DataField, bid);
                Form.DataController.SetValue(Form.Branch.DisplayField, bname);
                // With the selector disabled, a franchise operator cannot switch to another
                // branch.
                Form.Branch.IsEnabled = false;
            }
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
			if (rowdata == null) return;
            // The second null test repeats the first and has no further effect.
            if (rowdata == null) return;
            string voucherName = rowdata["vchtype"].ToString();
            // The (int) cast unboxes, so vchcode must be stored as a boxed int. Any other numeric
            // type throws InvalidCastException.
            int voucherNo = (int)rowdata["vchcode"];
            VchUtils_OperateBill.ShowBill(voucherName, voucherNo);
        }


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
            // Equal start and end dates pass, and only a start date after the end date is
            // rejected.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            var PageParams = Form.SaveData();
            // The starting quantity is fetched again with the current dates and branch, so CurrQty
            // matches the new query.
            var facts=Service.FzGetBefQty(PageParams);
            Form.CurrQty.Text = DecimalExt.toString(Convert.ToDecimal(facts.GetValue<double>("@dQty", 0)));
            // The raw @dQty and @dTotal values go into the page parameters as strings for the
            // grid's query.
            PageParams["CurrQty"] = facts["@dQty"].ToString();
            PageParams["CurrTotal"] = facts["@dTotal"].ToString();
            Form.grid.Pager.Refresh(PageParams);
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }


    }
}
