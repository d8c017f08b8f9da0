/*
 * Edits one opening-stock line of quantity, price, total and, for some types, cost price and cost
 * total. It takes starting values from the page parameters and writes confirmed values back into
 * them. Initialize sets number formats, arrow-key focus movement and cost field visibility, then
 * derives unit prices from the passed totals. The change handlers keep quantity, price and total
 * consistent as the user types, and the first three skip their work when the field text still
 * matches the snapshot taken on focus. DoConfirmClick runs the guards, asks the service about the
 * product's type, copies the values back and then calls Form.DoOk.
 */
using CarpaServer.Init.Proxy;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaClient.Tc;
using CarpaClient;
using System.Windows.Browser;

namespace CarpaClient.Init
{
    public class ModifyCommIniAction : PageAction<ModifyCommIniForm, ModifyCommIniServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            InitForm();
        }

        private void InitForm()
        {
            // Scale comes from the shared decimal-place settings, so quantity, price and total
            // show the configured number of digits; cost price and cost total reuse the price and
            // total scales.
            Form.Qty.DecimalScale = DitDefInfo.DitQty;
            Form.Price.DecimalScale = DitDefInfo.DitPrice;
            Form.Total.DecimalScale = DitDefInfo.DitTotal;

            Form.CostPrice.DecimalScale = DitDefInfo.DitPrice;
            Form.CostTotal.DecimalScale = DitDefInfo.DitTotal;

            // Precision is fixed at 18 digits for every numeric field, whatever scale is
            // configured.
            Form.Qty.DecimalPrecision = 18;
            Form.Price.DecimalPrecision = 18;
            Form.Total.DecimalPrecision = 18;

            Form.CostPrice.DecimalPrecision = 18;
            Form.CostTotal.DecimalPrecision = 18;

            // Arrow keys walk a fixed chain Qty, Price, Total, CostPrice, CostTotal, Confirm;
            // steps into the cost fields happen only while they are visible, so with them hidden
            // Down on Total leaves focus where it is.
            Form.Qty.KeyDown += Qty_KeyDown;
            Form.Price.KeyDown += Price_KeyDown;
            Form.Total.KeyDown += Total_KeyDown;
            Form.CostPrice.KeyDown += CostPrice_KeyDown;
            Form.CostTotal.KeyDown += CostTotal_KeyDown;
            Form.Confirm.KeyDown += new EventHandler<KeyEventArgs>(Confirm_KeyDown);
            Form.Cancel.KeyDown += new EventHandler<KeyEventArgs>(Cancel_KeyDown);
          

            // Type 5 or 9 passes true to CostInputVisible, which hides the cost fields; any other
            // type leaves their visibility as the form defines it.
            string szType = PageParams.GetValue<string>("type");
            if (szType == "5")
            {
                CostInputVisible(true);
            }
            if (szType == "9")
            {
                CostInputVisible(true);
            }

            // A zero quantity gives zero unit prices instead of dividing by zero.
            if (PageParams.GetValue<decimal>("dQty") == 0)
            {
                Form.Price.Value = 0;
                Form.CostPrice.Value = 0;
            }
            else
            {
                // Unit price is the tax-inclusive total over quantity, e.g. Taxtotal 250 and dQty
                // 10 give 25 before FormatPrice rounds it; cost price is derived the same way from
                // dCostTotal.
                Form.Price.Value = FormatData.FormatPrice(PageParams.GetValue<decimal>("Taxtotal") / PageParams.GetValue<decimal>("dQty"));

                Form.CostPrice.Value =
                FormatData.FormatPrice(PageParams.GetValue<decimal>("dCostTotal") / PageParams.GetValue<decimal>("dQty"));
            }
        }


        /// <summary>
        /// Any arrow key on Cancel moves focus to Confirm, and Confirm_KeyDown does the reverse, so
        /// arrows toggle between the two buttons.
        /// </summary>
        void Cancel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Left || e.Key == Key.Right)
                Form.Confirm.Focus();
        }

        void Confirm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Left || e.Key == Key.Right)
                Form.Cancel.Focus();
        }
        void CostTotal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down)
            {
                Form.Confirm.Focus();
            }
            else if (e.Key == Key.Up)
            {
                if(Form.CostPrice.IsVisible)
                    Form.CostPrice.Focus(true);
            }
        }

        void CostPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down)
            {
                if ( Form.CostTotal.IsVisible )
                    Form.CostTotal.Focus(true);
            }
            else if (e.Key == Key.Up)
            {
                if(Form.Total.IsVisible)
                    Form.Total.Focus(true);
            }
        }

        void Total_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down)
            {
                if (Form.CostPrice.IsVisible)
                    Form.CostPrice.Focus(true);
            }
            else if (e.Key == Key.Up)
            {
                Form.Price.Focus(true);
            }
        }

        void Price_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down)
            {
                Form.Total.Focus(true);
            }
            else if (e.Key == Key.Up)
            {
                Form.Qty.Focus(true);
            }
        }

        void Qty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down)
            {
                Form.Price.Focus(true);
            }
        }

        private void InitData()
        {
   
        }

        /// <summary>
        /// bHide true hides both cost fields and returns with their values kept; false shows them
        /// and resets both to zero.
        /// </summary>
        private void CostInputVisible(bool bHide)
        {
            Form.CostPrice.IsVisible = !bHide;
            Form.CostTotal.IsVisible = !bHide;

            if (bHide == true)
                return;
            Form.CostPrice.Value = 0;
            Form.CostTotal.Value = 0;
        }


        internal void DoConfirmClick(object sender, EventArgs e)
        {
            // The form's current values are read once here and used for every check below.
            IHashObject data = Form.SaveData();

            // Editing is refused when the system flag iniover is "1".
            UIUtils.CheckError((SysData.GetSysData("iniover").ToString() == "1"), "已开账不能修改！");

            // Missing keys read as 0.
            double dQty = data.GetValue<double>("qty", 0);
            double dPrice = data.GetValue<double>("price", 0);
            double dCostPrice = data.GetValue<double>("costprice", 0);

            // The amount limit is checked on the product of the entered values, not on the entered
            // total. For example, qty 1000 at price 1000000 gives 1e9, which exceeds 999999999;
            // the cost check uses cost price the same way.
            UIUtils.CheckError((dQty * dPrice) > 999999999d, "金额不能为负数或大于999999999");
            UIUtils.CheckError((dQty * dCostPrice) > 999999999d, "金额不能为负数或大于999999999");
            UIUtils.CheckError(dQty < 0, "数量不能为负");

            // The label only feeds the non-stock error text; types other than 1, 5 and 9 leave it
            // empty.
            string iny_ptype = string.Empty;
            string szType = PageParams.GetValue<string>("Type");
            if (szType == "1") // 期初委托库存信息
            {
                iny_ptype = "期初委托库存信息";
            }
            else if (szType == "5") // 期初受托库存信息
            {
                iny_ptype = "期初受托库存信息";
            }
            else if (szType == "9") // 期初委外库存信息
            {
                iny_ptype = "期初委外库存信息";
            }

            // With no product id the method returns before copying values or calling Form.DoOk, so
            // nothing is written back.
            string ptypeid = PageParams.GetValue<string>("szptypeid");
            if (string.IsNullOrEmpty(ptypeid))
                return;

            // A positive result from the service's product-type lookup marks the item as non-stock
            // and blocks the edit.
            bool isNonStorage = Service.GetPtypetype(ptypeid) > 0;
            UIUtils.CheckError(isNonStorage, "该商品为非库存商品，不能修改" + iny_ptype);

            CopyData(data);//数据校验通过后显示存储数据
            Form.DoOk();
        }


        /// <summary>
        /// Passes only when the fields are all zero or all non-zero, and cost price and cost total
        /// join the set while the cost fields are visible. For example, qty 5, price 2 and total 0
        /// fails and puts the matching message into errorMsg.
        /// </summary>
        private bool CheckDataValidity(IHashObject data, out string errorMsg)
        {
            errorMsg = string.Empty;

            double dQty = data.GetValue<double>("qty", 0);
            double dPrice = data.GetValue<double>("price", 0);
            double dTtoal = data.GetValue<double>("total", 0);
            double dCostPrice = data.GetValue<double>("costprice", 0);
            double dCostTotal = data.GetValue<double>("costtotal", 0);

            if (Form.CostPrice.IsVisible)
            {
                bool ret = (dQty != 0 && dPrice != 0 && dTtoal != 0 && dCostPrice != 0 && dCostTotal != 0) ||
                           (dQty == 0 && dPrice == 0 && dTtoal == 0 && dCostPrice == 0 && dCostTotal == 0);
                if (ret)
                    return true;

                errorMsg = "库存数量、单价、金额、成本单价、成本金额必须全为零或全不为零。";
            }
            else
            {
                bool ret = (dQty != 0 && dPrice != 0 && dTtoal != 0) || (dQty == 0 && dPrice == 0 && dTtoal == 0);
                if (ret)
                    return true;

                errorMsg = "库存数量、单价、金额必须全为零或全不为零。";
            }
            return false;
        }


        /// <summary>
        /// Writes the confirmed values back under the keys InitForm reads, so reopening with these
        /// parameters derives price and cost price again from Taxtotal and dCostTotal over dQty;
        /// cost price itself is not stored.
        /// </summary>
        private void CopyData( IHashObject data )
        {
            PageParams["dQty"] = data.GetValue<double>("qty" );
            PageParams["Tax"] = data.GetValue<double>("price");
            PageParams["Taxtotal"] = data.GetValue<double>("total" );
            PageParams["dCostTotal"] = data.GetValue<double>("costtotal" );
        }

        /// <summary>
        /// Holds the text of the number field that last got focus, set by DoGotFocus. The quantity,
        /// price and total handlers return early while their field still shows this text, so
        /// leaving a field unedited triggers no recalculation.
        /// </summary>
        string szBak = string.Empty;

        internal void DoQtyChanged(object sender, EventArgs e)
        {
            if (szBak == Form.Qty.Text)
            {
                return;
            }

            // A negative quantity is clamped to 0 and written back to the field.
            double dQty = Convert.ToDouble(Form.Qty.Value);
            if (dQty < 0)
            {
                dQty = 0;
            }
            Form.Qty.Value = dQty;

            // Total follows quantity times price, e.g. qty 4 at price 2.5 gives total 10; cost
            // total is updated only while it is visible.
            if (dQty != 0)
            {
                Form.Total.Value = dQty * Convert.ToDouble(Form.Price.Value);
                if (Form.CostTotal.IsVisible)
                    Form.CostTotal.Value = dQty * Convert.ToDouble(Form.CostPrice.Value);
            }
            else
            {
                Form.Total.Value = 0;
                if (Form.CostTotal.IsVisible)
                    Form.CostTotal.Value = 0;
            }
        }

        internal void DoPriceChanged(object sender, EventArgs e)
        {
            if (szBak == Form.Price.Text)
            {
                return;
            }

            // A negative price is clamped to 0 before total is recomputed as qty times price.
            double dPrice = Convert.ToDouble(Form.Price.Value);
            if (dPrice < 0)
            {
                dPrice = 0;
            }
            Form.Price.Value = dPrice;


            if (Convert.ToDouble(Form.Price.Value) < 0)
            {
                Form.Price.Value = 0;
            }

            if (Convert.ToDouble(Form.Qty.Value) != 0)
                Form.Total.Value = Convert.ToDouble(Form.Qty.Value) * Convert.ToDouble(Form.Price.Value);
            else
                Form.Total.Value = 0;
        }

        internal void DoTotalChanged(object sender, EventArgs e)
        {
            if (szBak == Form.Total.Text)
            {
                return;
            }

            // Total is handled as decimal so FormatTotal and FormatPrice can round it, and a
            // negative total becomes 0.
            decimal dNewVal = Convert.ToDecimal(Form.Total.Value);
            if (dNewVal < 0)
            {
                dNewVal = 0;
            }
            Form.Total.Value = FormatData.FormatTotal(dNewVal);


            // Price is derived back from total, e.g. total 100 over qty 8 gives 12.5 before
            // FormatPrice; a zero qty sets price to 0.
            if (Convert.ToDecimal(Form.Qty.Value) != 0)
                Form.Price.Value =
                    FormatData.FormatPrice(
                        Convert.ToDecimal(Form.Total.Value) / Convert.ToDecimal(Form.Qty.Value));
            else
                Form.Price.Value = 0;
        }

        internal void DoTotalFoucseChanged(object sender, EventArgs e)
        {
            // Totals below -999999999 are floored to that bound before the regular total handling
            // runs.
            if (Convert.ToDouble(Form.Total.Value) < -999999999d)
            {
                Form.Total.Value = -999999999;
            }
            DoTotalChanged(sender, e);
        }

        /// <summary>
        /// Unlike the quantity, price and total handlers, the cost handlers have no focus-snapshot
        /// check and recompute on every call.
        /// </summary>
        internal void DoCostPriceChanged(object sender, EventArgs e)
        {
            double dPrice = Convert.ToDouble(Form.CostPrice.Value);
            if (dPrice < 0)
            {
                dPrice = 0;
            }
            Form.CostPrice.Value = dPrice;

            if (Convert.ToDouble(Form.Qty.Value) != 0)
                Form.CostTotal.Value = Convert.ToDouble(Form.Qty.Value) * Convert.ToDouble(Form.CostPrice.Value);
            else
                Form.CostTotal.Value = 0;
        }

        internal void DoCostTotalChanged(object sender, EventArgs e)
        {
            double dNewVal = Convert.ToDouble(Form.CostTotal.Value);
            if (dNewVal < 0)
            {
                dNewVal = 0;
            }
            Form.CostTotal.Value = dNewVal;

            // CostPrice is set from cost total over quantity without FormatPrice rounding.
            if (Convert.ToDouble(Form.Qty.Value) != 0)
                Form.CostPrice.Value = Convert.ToDouble(Form.CostTotal.Value) / Convert.ToDouble(Form.Qty.Value);
            else
                Form.CostPrice.Value = 0;
        }

        internal void DoCostTotalFoucseChanged(object sender, EventArgs e)
        {
        }

        public ModifyCommIniAction(ModifyCommIniForm form) : base(form) { }
        public ModifyCommIniAction() { }
        protected override ModifyCommIniForm CreateForm()
        {
            return GamlReader.LoadForm<ModifyCommIniForm>("Init/ModifyCommIni.gaml");
        }

        internal void DoGotFocus(object sender, EventArgs e)
        {
            // Stores the focused field's text as the baseline the change handlers compare against.
            szBak = (sender as NumberEdit).Text;
        }
    }
}
