/*
 * Confirms a branch choice for price-rule priority. If PageParams contains "fromreport", the form
 * just closes as OK. Otherwise it opens the priority-setting page as an MDI window, passing the
 * chosen branch's value as stypeid and its display text as sfullname, and then closes itself.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using CommonAttribute;
using Carpa.Collections;

namespace CarpaClient
{
    [ExtendMap]
    public class PriceRulePriorityStypeInputAction : PageAction<PriceRulePriorityStypeInputForm, PriceRulePriorityStypeInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            // Only the key's presence matters here, not its value.
            if (PageParams.ContainsKey("fromreport"))
            {
                Form.DoOk();
            }
            else
            {
                var newAction = Plug.ObjectFactory.Create<PageAction>(typeof(PriceRulePrioritySetAction));
                newAction.PageParams["stypeid"] = Form.Subsite.Value;
                newAction.PageParams["sfullname"] = Form.Subsite.Text;
                newAction.ExecuteMDI();
                // This page closes after the MDI page is opened, so the user continues in the new
                // window.
                Form.DoOk();
            }
        }
        public PriceRulePriorityStypeInputAction(PriceRulePriorityStypeInputForm form) : base(form)
        {
        }
        public PriceRulePriorityStypeInputAction()
        { 
        }
        protected override PriceRulePriorityStypeInputForm CreateForm()
        {
            return GamlReader.LoadForm<PriceRulePriorityStypeInputForm>("PriceRulePriorityStypeInput.gaml");  
        }
    }
}
