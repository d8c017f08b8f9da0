/*
 * Lets the user pick a buy or a sale order type. The two radio handlers uncheck each other so only
 * one stays selected. Confirm turns the choice into a bill type code, stores it as "billType" on
 * the form's data source and closes the form with OK.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Vch.Extensions;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    public class OrderTypeAction : PageAction<OrderTypeForm, OrderTypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doBuyChange(object sender, EventArgs e)
        {
            this.Form.saleRadio.IsChecked = false;
        }
        public void doSaleChange(object sender, EventArgs e)
        {
            this.Form.buyRadio.IsChecked = false;
        }
        public void doConfirm(object sender, EventArgs e)
        {
            string flag = "";
            if (this.Form.buyRadio.IsEnabled && this.Form.buyRadio.IsChecked)
            {
                flag = "301";
            }
            else if (this.Form.saleRadio.IsEnabled && this.Form.saleRadio.IsChecked)
            {
                flag = "300";
            }
            // A radio that is checked but disabled does not count, so when neither choice is both
            // enabled and checked the flag stays empty and this error is raised before the result
            // object is built.
            if (flag == "") UIUtils.CheckError(true, "请选择一种订单类型！");
            HashObject o = new HashObject();
            o["billType"] = flag;
            this.Form.DataSource = o;
            this.Form.DoOk();
        }
        public OrderTypeAction( OrderTypeForm form) : base(form) { }
        public OrderTypeAction() {; }
        protected override OrderTypeForm CreateForm() { return GamlReader.LoadForm<OrderTypeForm>("Vch/OrderType.gaml"); }
    }
}
