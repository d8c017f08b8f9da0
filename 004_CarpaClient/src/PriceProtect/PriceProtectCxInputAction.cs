/*
 * Collects a bill-type choice and a selected record on an input form, opens the report page with
 * those values and then closes the input form. Initialize hides the stypeFullName control unless
 * SysData.IfSType is set. doConfirm is the confirm handler that builds the query parameters and
 * hands them on.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.PriceProtect.Proxy;
namespace CarpaClient.PriceProtect
{
    public class PriceProtectCxInputAction : ReportBasePager<PriceProtectCxInputForm,PriceProtectCxInputServiceProxy>
    {
        public PriceProtectCxInputAction() { }
        public PriceProtectCxInputAction(PriceProtectCxInputForm form) : base(form) { }
        protected override PriceProtectCxInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PriceProtectCxInputForm>("PriceProtect/PriceProtectCxInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.stypeFullName.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject queryParams = new HashObject();
            // The r1 radio picks which billtype code is sent; any other state sends the other
            // code.
            queryParams["billtype"] = this.Form.r1.IsChecked ? "149" : "151";
            queryParams["stypeid"] = this.Form.SaveData()["stypeid"];
            queryParams["sfullname"] = this.Form.SaveData()["sfullname"];
            var action = ObjectFactory.Create<PageAction>(typeof(PriceProtectCxAction));
            queryParams.CopyTo(action.PageParams);
            // When saveinput is on, the current inputs are registered as the default scheme before
            // the page opens.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            action.ExecuteMDI();
            // The form closes only after ExecuteMDI, so the new page already has its copied
            // parameters.
            this.Form.Close();
        }
    }
}
