/*
 * Drives the sale query input form: it loads the form layout, records the sale flag from the page
 * parameters, and on confirm turns the form's values into page parameters for the SaleCxZxCxAction
 * result page. Depending on the notre parameter, the values are either handed back through this
 * form's own Ok or the result page is opened in the MDI area and this form closed.
 */
using System;
using CarpaClient.Base;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Sale
{
    public class SaleCxZxInputAction : ReportBasePager<SaleCxZxInputForm, CarpaServer.Sale.Proxy.SaleCxZxInputServiceProxy>
    {
        public override void Initialize()
        {
            // Defaults to "1" when saleflag is absent; it is assigned before base.Initialize is
            // called, so it is already in place during base initialization.
            this.inputtype = base.PageParams.GetValue<string>("saleflag", "1");
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, System.EventArgs e)
        {
                var hash = Form.SaveData();
                var action = Plug.ObjectFactory.Create<PageAction>(typeof(SaleCxZxCxAction));
                hash.CopyTo(action.PageParams);
                if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
                // With notre equal to 1 the caller keeps control: the collected values become the
                // form's DataSource and Ok is raised, and the result action created above is not
                // opened.
                if (PageParams.GetValue<int>("notre") == 1)
                {
                    Form.DataSource = hash;
                    Form.DoOk();
                }
                else
                {
                    action.ExecuteMDI();
                    Form.Close();
                }
        }



        public SaleCxZxInputAction(SaleCxZxInputForm form)
            : base(form)
        {
        }

        public SaleCxZxInputAction()
        {
        }

        protected override SaleCxZxInputForm CreateForm()
        {
            return GamlReader.LoadForm<SaleCxZxInputForm>("Sale/SaleCxZxInput.gaml");
        }
    }
}
