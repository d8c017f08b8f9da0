using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PromoForBill.Proxy;

namespace CarpaClient.PromoForBill
{
    /// <summary>
    /// 买满固定优惠总价: shows the bill's matching "buy over, fixed money off" rule (code, name,
    /// style, whether it accumulates, the qualifying total and the money off, as the server page
    /// gives them) and, on confirm, hands the rule back through SelectedRowData, which
    /// BuyOverMinusTotalPager applies to the bill rows; the twin of EnoughMinusTotalShowAction.
    /// </summary>
    public class BuyOverMinusTotalShowAction : PageAction<BuyOverMinusTotalShowForm, BuyOverMinusTotalShowServiceProxy>, IPromoReturn<IHashObject>
    {
        IHashObject _selectedRowData = new HashObject();

        public BuyOverMinusTotalShowAction(BuyOverMinusTotalShowForm form) : base(form) { }

        public BuyOverMinusTotalShowAction() { }

        protected override BuyOverMinusTotalShowForm CreateForm()
        {
            return GamlReader.LoadForm<BuyOverMinusTotalShowForm>("PromoForBill/BuyOverMinusTotalShow.gaml");
        }

        public void doConfirm(object sender, EventArgs e)
        {
            _selectedRowData = Form.SaveData();
            _selectedRowData["ptypeinfo"] = PageParams.GetValue<IHashObject>("ptypeinfo");
            _selectedRowData["promotionmsg"] = string.Format("参与促销活动{0}，减免金额{1}", Form.FullName.Text, Form.ReduceMoney.Text);
            Form.DoOk();
        }

        public IHashObject SelectedRowData
        {
            get { return _selectedRowData; }
            set { _selectedRowData = value; }
        }

        /// <summary>
        /// Enter on a rule row confirms it, as the OK button does.
        /// </summary>
        public void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Form.BtnOk.IsEnabled) doConfirm(sender, e);
        }
    }
}
