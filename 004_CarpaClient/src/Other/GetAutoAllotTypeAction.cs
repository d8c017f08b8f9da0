/*
 * A dialog action whose confirm handler only closes the form with OK; the layout comes from a GAML
 * file, and no service call is made here.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml.Attributes;
using CarpaClient;
using CarpaServer.Other.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Other
{
    [PageActionName("Other", "GetAutoAllotType", "获取自动分单类型", "获取快递类型", "./Images/Sale/trust.ico", 0, FormLevel.無, true, true)]
    public class GetAutoAllotTypeAction : PageAction<GetAutoAllotTypeForm, GetAutoAllotTypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void Confirm(object sender, System.EventArgs e)
        {
            // Confirming only calls DoOk; no values are checked or copied first.
            base.Form.DoOk();
        }

        public GetAutoAllotTypeAction(GetAutoAllotTypeForm form) : base(form)
        {

        }

        public GetAutoAllotTypeAction()
        {

        }

        protected override GetAutoAllotTypeForm CreateForm()
        {
            // Loads the layout from the GAML file under Other.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<GetAutoAllotTypeForm>("Other/GetAutoAllotType.gaml");
        }
    }
}
