/*
 * Updates the period display on a given form: it asks the main service for the current period and,
 * when the reply arrives, puts the branch period into the Stype label's hint and the period into
 * the fperiod label. The form is expected to contain both labels.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using System.Windows;
using System.Windows.Browser;
using Galbenia.Common;
using System.Windows.Threading;
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public class RefreshPeriodClass
    {
        private Form _Form;
        public static MainServiceProxy Service
        {
            // A new proxy is created on each access.
            get { return new MainServiceProxy(); }
        }
        public RefreshPeriodClass(Form form)
        {
            _Form = form;
        }
        public void RefreshPeriod()
        {
            Service.getManStypefperiod(result =>
            {
                _Form.FindControl<TextLabel>("Stype").Hint = result["Stypefperiod"].ToString();
                _Form.FindControl<TextLabel>("fperiod").Text = result["fperiod"].ToString();

            });
        }
    }
}
