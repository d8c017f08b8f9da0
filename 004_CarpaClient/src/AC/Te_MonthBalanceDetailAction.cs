/*
 * Fills the header of the month-end balance detail page from the parameters it was opened with,
 * and loads its layout from AC/Te_MonthBalanceDetail.gaml. Initialize runs the base setup first
 * and then InitializeHeader, which decides which header fields show. A nonzero AccountId shows the
 * bank fields and fetches the account number from the service. Zero hides the bank fields and
 * keeps the money field.
 */
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.AC.Proxy;

namespace CarpaClient.AC
{
    /// <summary>
    /// 月结明细
    /// </summary>
    public class Te_MonthBalanceDetailAction : PageAction<Te_MonthBalanceDetailForm, Te_MonthBalanceDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            InitializeHeader();
        }
        private void InitializeHeader()
        {
            // sfullname shows only when the product name is "A8". It then falls back to 所辖分支机构
            // when the parameter is absent.
            if (AppUtilsClient.produceName =="A8")
            {
                Form.sfullname.Text = PageParams.GetValue<string>("sfullname", "所辖分支机构");
            }
            else
            {
                Form.sfullname.IsVisible = false;
            }
            Form.fyear_fperiod.Text = PageParams.GetValue<string>("fyear_fperiod", "");
            Form.bankaccountname.Text = PageParams.GetValue<string>("bankaccountname", "");
            int AccountId = PageParams.GetValue<int>("AccountId", 0);
            if (AccountId != 0)
            {
                Form.atypefullname.Text = PageParams.GetValue<string>("atypefullname", "");
                // The number arrives through a callback, so bankaccountnumber stays empty until
                // the service replies.
                Service.GetBankInfo(AccountId, result =>
                    {
                        Form.bankaccountnumber.Text = result;
                    });
                Form.moneyfullname.IsVisible = false;
            }
            else
            {
                Form.bankaccountname.IsVisible = false;
                Form.bankaccountnumber.IsVisible = false;
                Form.atypefullname.IsVisible = false;
            }
        }

        public Te_MonthBalanceDetailAction(Te_MonthBalanceDetailForm form)
            : base(form)
        {
        }

        public Te_MonthBalanceDetailAction()
        {
        }

        protected override Te_MonthBalanceDetailForm CreateForm()
        {
            return GamlReader.LoadForm<Te_MonthBalanceDetailForm>("AC/Te_MonthBalanceDetail.gaml");
        }

    }
}
