/*
 * Lets the user pick one of three price types with the radio buttons rad1 to rad3. It opens
 * UWarePriceAction in an MDI window with the chosen button's number as its mode, then closes this
 * selector.
 */
using System;
using CarpaClient.SysUtils;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.PriceSet
{
    //价格类型选择
    public class PriceTypeSelAction : PageAction<PriceTypeSelForm, CarpaServer.PriceSet.Proxy.PriceTypeSelServiceProxy>
    {
        public PriceTypeSelAction(PriceTypeSelForm form)
            : base(form)
        {
        }

        public PriceTypeSelAction()
        {
        }

        protected override PriceTypeSelForm CreateForm()
        {
            return GamlReader.LoadForm<PriceTypeSelForm>("PriceSet/PriceTypeSel.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            RadioButton radTemp = null;
            bool boolHave = false;
            int intchecked = 0;
            // Checks rad1, rad2 and rad3 in that order and keeps the first checked one. For
            // example, with rad2 checked, intchecked becomes 2 and the loop stops.
            for (int i = 1; i <= 3; i++)
            {
                radTemp = Form.GetControl<RadioButton>("rad" + i.ToString());
                if (radTemp.IsChecked)
                {
                    boolHave = true;
                    intchecked = i;
                    break;
                }
            }

            // When nothing is checked, boolHave stays false, so CheckError receives a true
            // condition and the message that at least one price type must be chosen.
            UIUtils.CheckError(!boolHave, "至少选择一种价格类型！");

            PageAction actTemp;
            // Each case passes the button number as PageParams["mode"], so rad3 gives mode 3. An
            // intchecked of 0 falls to default and opens nothing.
            switch (intchecked)
            {
                case 1:
                    actTemp = new UWarePriceAction();
                    actTemp.PageParams["mode"] = 1;
                    actTemp.ExecuteMDI();
                    this.Form.Close();
                    break;
                case 2:
                    actTemp = new UWarePriceAction();
                    actTemp.PageParams["mode"] = 2;
                    actTemp.ExecuteMDI();
                    this.Form.Close();
                    break;
                case 3:
                    actTemp = new UWarePriceAction();
                    actTemp.PageParams["mode"] = 3;
                    actTemp.ExecuteMDI();
                    this.Form.Close();
                    break;
                default:
                    break;
            }
        }
    }
}
