/*
 * Collects a date range and a check mode for the stock check report, with both dates defaulting to
 * the current system date. On confirm it turns the radio choice into ifwx and ifserialcheck flags.
 * It then either closes with OK for a notre = 1 caller or copies the values into a new
 * StockCheckAction, opens it as an MDI page and closes itself.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Stock
{
    public class StockCheckInputAction : ReportBasePager<StockCheckInputForm, StockCheckInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startTime.Text = this.Form.endTime.Text = SysData.CruDate;
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject o = Form.SaveData();
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);

            // The mode radios count only while zc is visible; when it is hidden, both flags are
            // forced to 0. sc sets ifserialcheck to 1, wx sets ifwx to 1 and zc leaves both at 0.
            // If zc is visible but no radio is checked, neither key is written.
            if (Form.zc.IsVisible)
            {
                if (Form.sc.IsChecked)
                {
                    o["ifwx"] = 0;
                    o["ifserialcheck"] = 1;
                }
                else if (Form.zc.IsChecked)
                {
                    o["ifwx"] = 0;
                    o["ifserialcheck"] = 0;
                }
                else if (Form.wx.IsChecked)
                {
                    o["ifwx"] = 1;
                    o["ifserialcheck"] = 0;
                }
            }
            else
            {
                o["ifwx"] = 0;
                o["ifserialcheck"] = 0;
            }

            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(StockCheckAction));
                // The values are copied into the new action's PageParams before ExecuteMDI so the
                // report has them when it opens; this form closes afterwards.
                o.CopyTo(action.PageParams);
                action.ExecuteMDI();
                Form.Close();
            }
        }

        public StockCheckInputAction(StockCheckInputForm form) : base(form)
        {
        }

        public StockCheckInputAction()
        {
        }

        protected override StockCheckInputForm CreateForm()
        {
            return GamlReader.LoadForm<StockCheckInputForm>("Stock/StockCheckInput.gaml");
        }
    }
}
