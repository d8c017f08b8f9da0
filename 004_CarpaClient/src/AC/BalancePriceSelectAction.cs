/*
 * Converts an opening balance between the original and standard currency for a row passed in by
 * the parent page. On load, it reads the amount, direction and basistype from the "rowdata" page
 * parameter and the rate from "exchangerate". Editing either amount recomputes the other through
 * CurrencyRateUse, using the row's basistype.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.AC.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

namespace CarpaClient.AC
{
    /// <summary>
    /// “期初余额换算”页面的Action
    /// </summary>
    public class BalancePriceSelectAction : PageAction<BalancePriceSelectForm, BalancePriceSelectServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.DataSource = dataBindDataSource();
        }

        /// <summary>
        /// 获取父页面的行数据
        /// </summary>
        /// <returns></returns>
        private IHashObject GetRowData()
        {
            // A missing or non-hash rowdata gives an empty hash, so every lookup below falls back
            // to its default.
            if (!this.PageParams.ContainsKey("rowdata"))
                return new HashObject();
            IHashObject hash = this.PageParams["rowdata"] as IHashObject;
            if (hash == null)
            {
                hash = new HashObject();
            }         
            return hash;
        }

        private IHashObject dataBindDataSource()
        {
            IHashObject hashjM = new HashObject();
            // The defaults are amount 0, exchange rate 1, basistype 0 and fdc 1.
            hashjM["original"] = this.GetRowData().GetValue<decimal>("balanceprice", (decimal)0);
            hashjM["exchangerate"] = this.PageParams.GetValue<decimal>("exchangerate", (decimal)1);
            CurrencyRateUse use = new CurrencyRateUse(new decimal?(hashjM.GetValue<decimal>("original", (decimal)0)), new decimal?(hashjM.GetValue<decimal>("exchangerate", (decimal)1)), this.GetRowData().GetValue<int>("basistype", 0));
            hashjM["standard"] =use.GetStandardMoney();
            // fdc 1 is shown as 借 (debit), and any other value as 贷 (credit).
            hashjM["fdc"] = (this.GetRowData().GetValue<int>("fdc", 1) == 1 ? "借" : "贷");
            return hashjM;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // Confirming only closes the dialog with DoOk; no value is checked here.
            this.Form.DoOk();
        }

        public void doOriginalChange(object sender, EventArgs e)
        {
            decimal outp = 0;
            // Text that does not parse counts as 0, and this also applies to the rate, unlike the
            // default of 1 used on load.
            if (!decimal.TryParse(this.Form.original.Text, out outp))
                outp = 0;
            decimal out1 = 0;
            if (!decimal.TryParse(this.Form.exchangerate.Text, out out1))
                out1 = 0;
            CurrencyRateUse use = new CurrencyRateUse(new decimal?(outp), new decimal?(out1), this.GetRowData().GetValue<int>("basistype", 0));
            this.Form.standard.Text = use.GetStandardMoney().ToString();
        }

        public void doStandardChange(object sender, EventArgs e)
        {
            int calserve1 = this.GetRowData().GetValue<int>("basistype", 0);
            decimal outp = 0;
            if (!decimal.TryParse(this.Form.standard.Text, out outp))
                outp = 0;
            decimal out1 = 0;
            if (!decimal.TryParse(this.Form.exchangerate.Text, out out1))
                out1 = 0;
            CurrencyRateUse use = new CurrencyRateUse(new decimal?(outp), new decimal?(out1), calserve1);
            // Works in the reverse direction, deriving the original amount from the edited
            // standard amount.
            this.Form.original.Text = use.GetOriginalMoney().ToString();
        }


        /// <summary>
        /// 构造函数，注册表单及事件
        /// </summary>
        /// <param name="form"></param>
        public BalancePriceSelectAction(BalancePriceSelectForm form)
            : base(form)
        {
           
        }

        /// <summary>
        /// 构造函数，自动创建表单对象，注册事件
        /// </summary>
        public BalancePriceSelectAction()
        {
           
        }

        protected override BalancePriceSelectForm CreateForm()
        {
            return GamlReader.LoadForm<BalancePriceSelectForm>("AC/BalancePriceSelect.gaml");
        }


    }
}
