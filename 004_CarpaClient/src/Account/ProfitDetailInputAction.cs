/*
 * Serves as the input page for a profit detail report. Initialize presets the dates from the month
 * processing date to the current date and shows the stype panel only when SysData.IfSType is set.
 * doConfirm saves the form and, if the user config asks for it, registers the input as the default
 * scheme. It then either calls DoOk when the notre parameter is 1 or hands a new
 * ProfitDetailAction, the input and this form to ActionFormEvent.
 */
using System;
using CarpaClient;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaClient.Account;
using CarpaClient.SelectScheme;
using CarpaServer.Proxy;  
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class ProfitDetailInputAction : ReportBasePager<ProfitDetailInputForm, ProfitDetailInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }


        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject inputData = Form.SaveData(false, true);
            if (UserConfig.saveinput)
            {
                // Registration runs before the notre branch, so it happens whichever way
                // confirmation proceeds.
                schemeEvent.DefaultSchemeRegClick(true);
            }
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjFty.New < ProfitDetailAction>(), inputData, Form);
            }
        }

        public ProfitDetailInputAction(ProfitDetailInputForm form) : base(form)
        {
        }
        public ProfitDetailInputAction() { }

        protected override ProfitDetailInputForm CreateForm()
        {
            return GamlReader.LoadForm<ProfitDetailInputForm>("Account/ProfitDetailInput.gaml");
        }

    }
}
