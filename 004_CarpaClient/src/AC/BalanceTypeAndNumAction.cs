/*
 * A dialog for editing a balance type with its number and time, plus optional quantity, price and
 * total fields. Initialize fills the controls from the page parameters. PLoaded and BalanceChange
 * clear and lock the number and time fields while no balance type is chosen. Caltotal and Calqty
 * re-read the form, recompute the total or the price, and write all three amount fields back.
 * DoConfirm places the saved form data in ReturnValue before closing with OK.
 */
using System;
using CarpaServer.AC.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.AC
{
    /// <summary>
    /// 期初余额录入-平衡类型
    /// </summary>
    public class BalanceTypeAndNumAction: PageAction<BalanceTypeAndNumForm, BalanceTypeAndNumServiceProxy>
    {
        /// <summary>
        /// Holds an empty HashObject until DoConfirm replaces it with the saved form data, which
        /// may be null.
        /// </summary>
        public IHashObject ReturnValue = new HashObject();
        public override void Initialize()
        {
            base.Initialize();
            // Requires PageParams to hold a hash under "rowdadta"; balancetype becomes the
            // dropdown value and balancetypename its shown text.
            IHashObject rowData = PageParams["rowdadta"] as IHashObject;
            Form.Balancetype.Value = rowData.GetValue<string>("balancetype");
            Form.Balancetype.Text = rowData.GetValue<string>("balancetypename");
            Form.Balancenum.Text = rowData.GetValue<string>("balancenum");
            Form.Balancetime.Text = rowData.GetValue<string>("balancetime");
            // The value under "ifqty" is never read, only its presence; the amount fields are
            // filled only when "qty" is also non-empty.
            if (PageParams.ContainsKey("ifqty")&&!string.IsNullOrEmpty(PageParams.GetValue<string>("qty")))
            {
                Form.countname.Value = PageParams.GetValue<string>("qty","");
                Form.totalname.Value = PageParams.GetValue<string>("total", "");
                // A quantity of "0" leaves the price empty instead of dividing by zero.
                if (PageParams.GetValue<string>("qty","") == null || PageParams.GetValue<string>("qty", "") == "0")
                    Form.pricname.Value = string.Empty;
                else
                {
                    // The price is derived from the strings passed in, e.g. total "10" and qty "4"
                    // give 10 / 4 = 2.5.
                    Form.pricname.Value = Convert.ToDecimal(PageParams.GetValue<string>("total", "0")) / Convert.ToDecimal(PageParams.GetValue<string>("qty", "0"));
                }
            }
        }
        #region 事件方法
        /// <summary>
        /// 按钮-确定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConfirm(object sender, EventArgs e)
        {
            // The chosen type's display text is added to the result so the caller gets the name as
            // well as the id.
            ReturnValue = Form.SaveData();
            if (ReturnValue != null)
                ReturnValue["balancetypename"] = Form.Balancetype.Text;
            // The dialog closes with OK even when SaveData returned null.
            Form.DoOk();
        }
        /// <summary>
        /// 平衡类型改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void BalanceChange(object sender, EventArgs e)
        {
            DropDownEdit dde = sender as DropDownEdit;
            // An empty type blanks the number and time and makes them read-only, so no number or
            // time is saved without a type.
            if (string.IsNullOrEmpty(dde.Text))
            {
                Form.Balancenum.Text = "";
                Form.Balancenum.IsReadOnly = true;
                Form.Balancetime.Text = "";
                Form.Balancetime.IsReadOnly = true;
            }
            else
            {
                Form.Balancenum.IsReadOnly = false;
                Form.Balancetime.IsReadOnly = false;
            }
        }

        /// <summary>
        /// 页面加载完毕事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void PLoaded(object sender, EventArgs e)
        {
            // Applies the same lock rule as BalanceChange to the type loaded in Initialize.
            if (string.IsNullOrEmpty(Form.Balancetype.Text))
            {
                Form.Balancenum.Text = "";
                Form.Balancenum.IsReadOnly = true;
                Form.Balancetime.Text = "";
                Form.Balancetime.IsReadOnly = true;
            }
            else
            {
                Form.Balancenum.IsReadOnly = false;
                Form.Balancetime.IsReadOnly = false;
            }
        }
     
        /// <summary>
        /// 更改数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Caltotal(object sender, EventArgs e)
        {
            // Missing or empty amounts read as 0.
            var v = Form.SaveData();
            decimal qty = v.GetValue<decimal>("qty", 0m);
            decimal pric = v.GetValue<decimal>("pric", 0m);
            decimal total = v.GetValue<decimal>("total", 0m);
          
            // A negative price raises an alert and is then treated as 0.
            if (pric < 0)
            {
                UIUtils.CheckAlert(true, "单价必须大于0");
                pric = 0;
            }
            // After the reset above the price is never negative, so the total is always
            // recomputed, e.g. qty 3 × pric 2.5 = 7.5; a price of -1 becomes 0 and gives a total
            // of 0.
            if (pric >= 0)
            {
                total = qty * pric;
            }
            // All three fields are written back so that a price reset to 0 shows on the form.
            Form.countname.Value = qty;
            Form.pricname.Value = pric;
            Form.totalname.Value = total;

           

        }
  
        /// <summary>
        /// 更改单价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Calqty(object sender, EventArgs e)
        {
            var v = Form.SaveData();
            decimal qty = v.GetValue<decimal>("qty", 0m);
            decimal pric = v.GetValue<decimal>("pric", 0m);
            decimal total = v.GetValue<decimal>("total", 0m);
            // A negative total makes the quantity negative before the price is worked
            // out.
            if (total < 0)
                qty = -System.Math.Abs(qty); 
            if (pric < 0)
            {
                UIUtils.CheckAlert(true, "单价必须大于0");
                pric = 0;
            }
            // With a zero quantity the price keeps its read value. Otherwise, e.g. total -12 and
            // qty 4, the quantity becomes -4 and the price -12 / -4 = 3.
            if (qty != 0)
            {
                pric = total / qty;

            }
            Form.countname.Value = qty;
            Form.pricname.Value = pric;
            Form.totalname.Value = total;
           
        }
        #endregion
        public BalanceTypeAndNumAction() : base() { }

        public BalanceTypeAndNumAction(BalanceTypeAndNumForm form)
            : base(form)
        {
        }

        protected override BalanceTypeAndNumForm CreateForm()
        {
            // The form layout is loaded from the named gaml resource.
            BalanceTypeAndNumForm form = GamlReader.LoadForm<BalanceTypeAndNumForm>("AC/BalanceTypeAndNum.gaml");
            return form;
        }
    }
}
