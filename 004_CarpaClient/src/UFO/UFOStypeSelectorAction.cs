/*
 * Asks for an auxiliary type and then opens the UFO page with it. Confirm merges this page's
 * parameters and the form's saved values into a new UFOPageAction, runs it modally, and closes
 * this selector with OK.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using CarpaServer;
using CarpaServer.UFO;
using CarpaServer.UFO.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using System.Windows.Controls;
namespace CarpaClient.UFO
{
    public class UFOStypeSelectorAction : PageAction<UFOStypeSelectorForm, UFOStypeSelectorServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Only typeid 1 points the selector's lookup at the AuxiliaryAccountInput page; other
            // values keep the layout's default.
            if (PageParams.GetValue<int>("typeid") == 1)
                Form.StypeID.Params = "durl = AuxiliaryAccountInput.gaml";
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject p = Form.SaveData(false, true);
            PageAction act = ObjectFactory.Create<PageAction>(typeof(UFOPageAction));
            PageParams.CopyTo(act.PageParams);
            // Form values are copied after the page parameters, so on a shared key the form value
            // is the one copied last.
            p.CopyTo(act.PageParams);
            act.ExecuteModal();
            // The selector closes with OK right after the UFO page has been run.
            Form.DoOk();

        }


        public UFOStypeSelectorAction(UFOStypeSelectorForm form) : base(form) { }
        public UFOStypeSelectorAction() { }

        protected override UFOStypeSelectorForm CreateForm()
        {
            return (UFOStypeSelectorForm)GamlReader.LoadForm<UFOStypeSelectorForm>("UFO/UFOStypeSelector.gaml");
        }
    }
}
