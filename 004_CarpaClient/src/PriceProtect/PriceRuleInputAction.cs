/*
 * Input page that collects query conditions before price-rule lines are shown. Initialize sets the
 * check range from SysData.MothFirstDay to SysData.CruDate and shows the stype panel only when
 * SysData.IfSType is set.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.PriceProtect.Proxy;

namespace CarpaClient.PriceProtect
{
    public class PriceRuleInputAction : ReportBasePager<PriceRuleInputForm,PriceRuleInputServiceProxy>
    {
        public PriceRuleInputAction(PriceRuleInputForm form): base(form)
        {
        }
        public PriceRuleInputAction() { }
        
        protected override PriceRuleInputForm CreateForm()
        {
            return GamlReader.LoadForm<PriceRuleInputForm>("PriceProtect/PriceRuleInput.gaml");
        }
        
        public override void Initialize()
        {
            base.Initialize();
            base.Form.CheckStart.Text = SysData.MothFirstDay;
            base.Form.CheckEnd.Text = SysData.CruDate;
            
            base.Form.stypePanel.IsVisible = SysData.IfSType;
        }
        
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject queryParmas=Form.SaveData(false, true);
            // When the user setting saveinput is on, the current input is also registered as the
            // default scheme.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // With page parameter notre equal to 1 the form only finishes with DoOk. Otherwise the
            // saved parameters and the form go to ActionFormEvent.doExecuteMdiClose along with a
            // new PriceRuleLineAction.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                ActionFormEvent formEvent = new ActionFormEvent();
                formEvent.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PriceRuleLineAction)), queryParmas, Form);
            }
        }
    }
}
