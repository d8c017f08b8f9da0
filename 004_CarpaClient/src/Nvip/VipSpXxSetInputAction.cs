/*
 * Gathers the values entered on the input form, sets ptypeinfo to "0", passes them as page
 * parameters to a new list action opened as an MDI page, and closes the input form. If the user's
 * saveinput setting is on, it then registers the entries as the default scheme.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;


namespace CarpaClient.Nvip 
{
    public class VipSpXxSetInputAction : ReportBasePager<VipSpXxSetInputForm, CarpaServer.Nvip.Proxy.VipSpXxSetInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject row = Form.SaveData();
            // Set after SaveData, so the list page gets "0" whatever the form held.
            row["ptypeinfo"] = "0";
            var action = ObjectFactory.Create<PageAction>(typeof(VipSpXxSetListAction));
            row.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
        }

        public VipSpXxSetInputAction(VipSpXxSetInputForm form)
            : base(form)
        {
        }

        public VipSpXxSetInputAction() { }

        protected override VipSpXxSetInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipSpXxSetInputForm>("Nvip/VipSpXxSetInput.gaml");
        }
    }
    
}
