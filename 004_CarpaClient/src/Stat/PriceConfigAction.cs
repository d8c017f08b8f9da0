/*
 * Provides a dialog for choosing a single price type. doConfirm checks the form's price options in
 * a fixed order and maps the last checked one to an integer code from 0 to 19. It stores that code
 * under priceType in a new data source for the form, then completes the dialog with DoOk.
 */
using System;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Stat
{
    /// <summary>
    /// 设置输入参数的窗体对象
    /// </summary>
    public class PriceConfigAction : PageAction<PriceConfigForm,PriceConfigServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            // If no option is checked, the result stays 0, the same code costPrice gives.
            int priceType = 0;
            // Later checks overwrite earlier ones, so when several options are checked, the last
            // one in this sequence wins. For example, prePrice2 and retailprice both checked give
            // 18.
            if (Form.costPrice.IsChecked)
            {
                priceType = 0;
            }
            if (Form.prePrice1.IsChecked)
            {
                priceType = 1;
            }
            if (Form.prePrice2.IsChecked)
            {
                priceType = 2;
            }
            if (Form.prePrice3.IsChecked)
            {
                priceType = 3;
            }
            if (Form.prePrice4.IsChecked)
            {
                priceType = 4;
            }
            if (Form.prePrice5.IsChecked)
            {
                priceType = 5;
            }
            if (Form.prePrice6.IsChecked)
            {
                priceType = 6;
            }
            if (Form.prePrice7.IsChecked)
            {
                priceType = 7;
            }
            if (Form.prePrice8.IsChecked)
            {
                priceType = 8;
            }
            if (Form.prePrice9.IsChecked)
            {
                priceType = 9;
            }
            if (Form.prePrice10.IsChecked)
            {
                priceType = 10;
            }
            // The codes run as follows: prePrice1 to prePrice10 map to 1–10, prebuyprice1 to
            // prebuyprice5 map to 11–15, then topsaleprice 16, lowsaleprice 17, retailprice 18 and
            // topbuyprice 19.
            if (Form.prebuyprice1.IsChecked)
            {
                priceType = 11;
            }
            if (Form.prebuyprice2.IsChecked)
            {
                priceType = 12;
            }
            if (Form.prebuyprice3.IsChecked)
            {
                priceType = 13;
            }
            if (Form.prebuyprice4.IsChecked)
            {
                priceType = 14;
            }
            if (Form.prebuyprice5.IsChecked)
            {
                priceType = 15;
            }
            if (Form.topsaleprice.IsChecked)
            {
                priceType = 16;
            }
            if (Form.lowsaleprice.IsChecked)
            {
                priceType = 17;
            }
            if (Form.retailprice.IsChecked)
            {
                priceType = 18;
            }
            if (Form.topbuyprice.IsChecked)
            {
                priceType = 19;
            }
            // Before DoOk, the form's data source is replaced by a new HashObject that holds only
            // priceType.
            IHashObject hl = new HashObject();
            hl["priceType"] = priceType;
            Form.DataSource = hl;
            Form.DoOk();
        }
        #region 构造函数
        public PriceConfigAction(PriceConfigForm form)
            : base(form)
        {
        }

        public PriceConfigAction()
        {
        }
        #endregion

        /// <summary>
        /// 创建表单
        /// </summary>
        /// <returns></returns>
        protected override PriceConfigForm CreateForm()
        {
            return GamlReader.LoadForm<PriceConfigForm>("Stat/PriceConfig.gaml");
        }
    }
}
