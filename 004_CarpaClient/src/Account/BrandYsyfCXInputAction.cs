/*
 * Backs an input page that collects query conditions, with the dates defaulting to the month's
 * first day and the current date. The stype panel is shown only when SysData.IfSType is set. On
 * confirm it saves the form and, if the user config asks, stores the input as the default scheme.
 * It then either signals Ok and returns, or opens the line report with the saved data and closes
 * itself.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    public class BrandYsyfCXInputAction : ReportBasePager<BrandYsyfCXInputForm, CarpaServer.Account.Proxy.BrandYsyfCXInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            base.Form.startdate.Text = SysData.MothFirstDay;
            base.Form.enddate.Text = SysData.CruDate;
            base.Form.stypePanel.IsVisible = SysData.IfSType;
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = base.Form.SaveData(false, true);

            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            // When notre is 1 the page only signals Ok and leaves the saved values to its caller,
            // so no report is opened here.
            if (base.PageParams.GetValue<int>("notre") == 1)
            {
                base.Form.DoOk();
                return;
            }


            ActionFormEvent formEvent = new ActionFormEvent();
            formEvent.doExecuteMdiClose(
                ObjectFactory.Create<PageAction>(typeof(BrandYsyfCXLineAction)),
                data, base.Form);
        }

        public BrandYsyfCXInputAction(BrandYsyfCXInputForm form) : base(form)
        {
        }

        public BrandYsyfCXInputAction()
        {
        }

        protected override BrandYsyfCXInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BrandYsyfCXInputForm>("Account/BrandYsyfCXInput.gaml");
        }
    }	

}
