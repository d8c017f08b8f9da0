/*
 * Collects filter input for the income and expense list. On confirm, it passes the filters to a
 * new IncExpListBaseAction and opens that page in MDI, then closes this form. When notre is 1, it
 * only confirms this form with DoOk and does not open the list page.
 */
using System;
using CarpaServer.Account.Proxy;
using CarpaClient.SelectScheme;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    public class IncExpInputAction : ReportBasePager<IncExpInputForm, IncExpInputServiceProxy>
    {
        public override void Initialize()
        {
            // inputflag is stored in inputtype before the base setup runs; it is an empty string
            // when absent.
            this.inputtype = base.PageParams.GetValue<string>("inputflag", "");
            base.Initialize();
        }

        #region url:IncExpInputAction/doConfirm 确认
        public void doConfirm(object sender, EventArgs e)
        {
            var inputdata = Form.SaveData();
            // atypeid is always passed on as an empty string, whatever the form held.
            inputdata["atypeid"] = "";
            PageAction action = ObjectFactory.Create<PageAction>(typeof(IncExpListBaseAction));
            action.PageParams = inputdata;
            
            // When UserConfig.saveinput is on, the current input is registered as the default
            // scheme before either branch runs.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // When notre is 1, the list action created above is never executed; the form just
            // confirms and returns.
            if (base.PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
                return;
            }
            action.ExecuteMDI();
            Form.Close();
        }
        #endregion
        #region 构造

        public IncExpInputAction(IncExpInputForm form)
            : base(form)
        {
        }

        public IncExpInputAction()
        {
        }

        #endregion
        #region 窗体

        protected override IncExpInputForm CreateForm()
        {
            return GamlReader.LoadForm<IncExpInputForm>("Account/IncExpInput.gaml");
        }

        #endregion
    }
}
