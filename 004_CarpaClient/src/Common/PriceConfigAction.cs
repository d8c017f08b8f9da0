/*
 * Turns the price option chosen on the price-configuration form into a numeric code and a display
 * name, then closes the form with them. doConfirm tests each price option in a fixed order and
 * stores the result in a new HashObject as priceType and pricename. It makes that object the
 * form's DataSource and then calls DoOk. CreateForm supplies the form from the
 * Common/PriceConfig.gaml layout.
 */
using System;

using Carpa;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;

using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    public class PriceConfigAction : PageAction<PriceConfigForm, PriceConfigServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            string priveCol = "0"; //0不修改查询参数、1-10零售价1~10、11-15会员价1~5、16零售价、17首营价、18末营价、19最高进价
            // When no option is checked, the defaults stand: code "0" and an empty name.
            string priceName = string.Empty;
            // Cost price also yields "0" and leaves priceName empty, so the result cannot be told
            // apart from having no selection.
            if (Form.costPrice.IsChecked)
            { priveCol = "0"; }

            // These are independent ifs, not else-if, so when several options are checked the last
            // one tested wins; for example, prePrice2 and retailprice both checked give "16" with
            // the retailprice text.
            if (Form.prePrice1.IsChecked)
            {
                priveCol = "1";
                // The name passed back is the option control's own Text, not a fixed string.
                priceName = Form.prePrice1.Text;
            }
            if (Form.prePrice2.IsChecked)
            {
                priveCol = "2";
                priceName = Form.prePrice2.Text;
            }
            if (Form.prePrice3.IsChecked)
            {
                priveCol = "3";
                priceName = Form.prePrice3.Text;
            }
            if (Form.prePrice4.IsChecked)
            {
                priveCol = "4";
                priceName = Form.prePrice4.Text;
            }
            if (Form.prePrice5.IsChecked)
            {
                priveCol = "5";
                priceName = Form.prePrice5.Text;
            }
            if (Form.prePrice6.IsChecked)
            {
                priveCol = "6";
                priceName = Form.prePrice6.Text;
            }
            if (Form.prePrice7.IsChecked)
            {
                priveCol = "7";
                priceName = Form.prePrice7.Text;
            }
            if (Form.prePrice8.IsChecked)
            {
                priveCol = "8";
                priceName = Form.prePrice8.Text;
            }
            if (Form.prePrice9.IsChecked)
            {
                priveCol = "9";
                priceName = Form.prePrice9.Text;
            }
            if (Form.prePrice10.IsChecked)
            {
                priveCol = "10";
                priceName = Form.prePrice10.Text;
            }
            if (Form.recPrice1.IsChecked)
            {
                priveCol = "11";
                priceName = Form.recPrice1.Text;
            }
            if (Form.recPrice2.IsChecked)
            {
                priveCol = "12";
                priceName = Form.recPrice2.Text;
            }
            if (Form.recPrice3.IsChecked)
            {
                priveCol = "13";
                priceName = Form.recPrice3.Text;
            }
            if (Form.recPrice4.IsChecked)
            {
                priveCol = "14";
                priceName = Form.recPrice4.Text;
            }
            if (Form.recPrice5.IsChecked)
            {
                priveCol = "15";
                priceName = Form.recPrice5.Text;
            }
            if (Form.retailprice.IsChecked)
            {
                priveCol = "16";
                priceName = Form.retailprice.Text;
            }
            if (Form.topsaleprice.IsChecked)
            {
                priveCol = "17";
                priceName = Form.topsaleprice.Text;
            }
            if (Form.lowsaleprice.IsChecked)
            {
                priveCol = "18";
                priceName = Form.lowsaleprice.Text;
            }
            // topbuyprice is tested last, so when it is checked it overrides every other checked
            // option.
            if (Form.topbuyprice.IsChecked)
            {
                priveCol = "19";
                priceName = Form.topbuyprice.Text;
            }
            // Both values are strings, with priceType holding the code as text, for example "12"
            // for recPrice2.
            IHashObject data = new HashObject();
            data["priceType"] = priveCol;
            data["pricename"] = priceName;
            Form.DataSource = data;
            // DataSource is assigned before DoOk, so the chosen price is already on the form when
            // DoOk runs.
            Form.DoOk();
        }

        //构造函数
        public PriceConfigAction(PriceConfigForm form)
            : base(form)
        {

        }

        public PriceConfigAction()
            : base()
        { }

        protected override PriceConfigForm CreateForm()
        {
            // The form layout is loaded from the Common/PriceConfig.gaml resource rather than
            // built in code.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PriceConfigForm>("Common/PriceConfig.gaml");
        }
    }
}
