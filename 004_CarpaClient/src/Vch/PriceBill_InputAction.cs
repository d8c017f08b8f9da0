/*
 * Runs the input form that collects price bill query conditions. Initialize reads the "type" page
 * parameter and uses it to show shzt only for quote and ask price bills. The stype panel follows
 * SysData.IfSType. doConfirm takes the saved entity, copies between it and PageParams, and may
 * register the default scheme. It then either closes with OK or opens the query page with the
 * entity and closes.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using CarpaClient.Vch.Helper;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    public class PriceBill_InputAction:ReportBasePager<PriceBill_InputForm, PriceBill_InputServiceProxy>
    {
        public override void Initialize()
        {
            inputtype = PageParams.GetValue<string>("type", string.Empty);
            base.Initialize();
            // Only the two exact strings "quotepricebill" and "askpricebill" show shzt; any other
            // type, including the empty default, hides it.
            Form.shzt.IsVisible = inputtype == "quotepricebill" || inputtype == "askpricebill";
            Form.stypePanel.IsVisible = SysData.IfSType;
        }
        public void doConfirm(object sender, EventArgs e)
        {
            var entity = Form.SaveData();
            // A null from SaveData ends the confirm with nothing copied, registered or opened.
            if (entity == null) return;
            PageParams.CopyTo(entity);
            entity.CopyTo(PageParams);
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // A notre value of 1 makes this form just return OK to its caller instead of opening a
            // new query page.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                base.Form.DoOk();
            }
            else
            {
                // The new PriceBillQueryAction receives the entity as its page parameters and is
                // shown in the MDI area before this form closes.
                PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceBillQueryAction), new object[]{});
                action.PageParams = entity;
                action.ExecuteMDI();
                base.Form.Close();
            }
        }
        internal void PCChange(object sender, EventArgs e)
        {
        }
        
        public PriceBill_InputAction(PriceBill_InputForm form) : base(form) { } 
        public PriceBill_InputAction(){}
        protected override PriceBill_InputForm CreateForm()
        {
            return GamlReader.LoadForm<PriceBill_InputForm>("Vch/PriceBill_Input.gaml");
        }
    }
}
