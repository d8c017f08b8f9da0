/*
 * Dialog action for editing a customer's cost price, sale price, buy discount and sale discount.
 * Initialize sets up the four numeric boxes from the global precision settings, binds them to the
 * incoming page parameters, and attaches focus-loss handlers that adjust what the user typed.
 * DoConfirm reads the form back into PageParams, caps the values and finishes with DoOk, while
 * DoAltC closes without saving.
 */
using System;
using System.Windows.Controls;
using Proxy = CarpaServer.Report.Proxy.CustomerPriceModifyServiceProxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

namespace CarpaClient.Report
{
    public class CustomerPriceModifyAction : PageAction<CustomerPriceModifyForm, Proxy>
    {
        public CustomerPriceModifyAction(CustomerPriceModifyForm form) : base(form)
        {
        }

        public CustomerPriceModifyAction()
        {
        }

        protected override CustomerPriceModifyForm CreateForm()
        {
            return GamlReader.LoadForm<CustomerPriceModifyForm>("Report/CustomerPriceModify.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            FormLoad();
            // DoLoaded is attached after FormLoad, so tab cycling is set once the form has loaded.
            Form.Loaded += new EventHandler(DoLoaded);
        }
        private void FormLoad()
        {
            // When DitLimit is 2, all four boxes use the Number type; any other value makes them
            // Float.
            Form.Costprice.NumberType = CarpaClient.DitDefInfo.DitLimit == 2 ? NumberType.Number : NumberType.Float;
            Form.Saleprice.NumberType = CarpaClient.DitDefInfo.DitLimit == 2 ? NumberType.Number : NumberType.Float;
            Form.Buydiscount.NumberType = CarpaClient.DitDefInfo.DitLimit == 2 ? NumberType.Number : NumberType.Float;
            Form.Salediscount.NumberType = CarpaClient.DitDefInfo.DitLimit == 2 ? NumberType.Number : NumberType.Float;
            // All four boxes have a fixed precision of 22, while their decimal places come from
            // the price and discount settings.
            Form.Costprice.DecimalPrecision = 22;
            Form.Saleprice.DecimalPrecision = 22;
            Form.Buydiscount.DecimalPrecision = 22;
            Form.Salediscount.DecimalPrecision = 22;
            Form.Costprice.DecimalScale = CarpaClient.DitDefInfo.DitPrice;
            Form.Saleprice.DecimalScale = CarpaClient.DitDefInfo.DitPrice;
            Form.Buydiscount.DecimalScale = CarpaClient.DitDefInfo.DitDiscount;
            Form.Salediscount.DecimalScale = CarpaClient.DitDefInfo.DitDiscount;
            // The boxes are filled from the same PageParams that DoConfirm later replaces with the
            // saved form data.
            Form.DataSource = PageParams;
            //参数中含有只保存零售单价特殊处理
            if (PageParams.GetValue<Int32>("costlimit") == 1)
            {
                // With costlimit 1, only the sale price can be edited: the cost box is hidden and
                // focus moves to the sale price.
                Form.Costprice.IsVisible = false;
                Form.Saleprice.Focus(true);
            }
            //销售单价与销售折扣保留位数改变，长度不改变 2013-02-20
            Form.Costprice.LostFocus += ((serder1, e) =>
            {
                // An empty box is parsed as 0. A formatted price above 1000000000 is replaced by
                // 999999999, so typing 1500000000 leaves 999999999; smaller values are replaced by
                // their FormatPrice result.
                var kkk = Form.Costprice.Text == string.Empty ? "0" : Form.Costprice.Text;
                if (CarpaClient.FormatData.FormatPrice(decimal.Parse(kkk)) > 1000000000)//最大为10亿
                {
                    Form.Costprice.Text = "999999999";
                }
                else
                {
                    Form.Costprice.Text = CarpaClient.FormatData.FormatPrice(decimal.Parse(kkk)).ToString();
                }
            });

            Form.Saleprice.LostFocus += ((serder1, e) =>
            {
                // The same rule as the cost price box, applied to the sale price.
                var kkk = Form.Saleprice.Text == string.Empty ? "0" : Form.Saleprice.Text;
                if (CarpaClient.FormatData.FormatPrice(decimal.Parse(kkk)) > 1000000000)//最大为10亿
                {
                    Form.Saleprice.Text = "999999999";
                }
                else
                {
                    Form.Saleprice.Text = CarpaClient.FormatData.FormatPrice(decimal.Parse(kkk)).ToString();
                }
            });

            Form.Buydiscount.LostFocus += ((serder1, e) =>
            {
                // A discount left at 0 or blank is reset to 1 when the box loses focus.
                if (Form.Buydiscount.Value.ToString() == "0" || Form.Buydiscount.Value.ToString() == "")
                {
                    Form.Buydiscount.Value = 1;
                }
            });

            Form.Salediscount.LostFocus += ((serder1, e) =>
            {
                if (Form.Salediscount.Value.ToString() == "0" || Form.Salediscount.Value.ToString() == "")
                {
                    Form.Salediscount.Value = 1;
                }
            }); 
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            Form.TabNavigation = System.Windows.Input.KeyboardNavigationMode.Cycle;
        }

        internal void DoAltC(object sender, EventArgs e)
        {
            Form.Close();
        }

        internal void DoConfirm(object sender, EventArgs e)
        {
            // The form's saved values replace PageParams entirely, so the caps below act on what
            // the user entered.
            PageParams = Form.SaveData();
            //金额不能超过10亿
            if (PageParams.GetValue<double>("costprice", 0) > 1000000000)
                PageParams["costprice"] = 1000000000;
            if (PageParams.GetValue<double>("saleprice", 0) > 1000000000)
                PageParams["saleprice"] = 1000000000;
            //折扣不能超过10
            if (PageParams.GetValue<double>("buydiscount", 0) > 10)
                PageParams["buydiscount"] = 10;
            if (PageParams.GetValue<double>("salediscount", 0) > 10)
                PageParams["salediscount"] = 10;
            Form.DoOk();
        }
    }
}
