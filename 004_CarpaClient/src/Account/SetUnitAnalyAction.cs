/*
 * Drives the SetUnitAnaly form page. The form is loaded from its GAML layout through CreateForm,
 * initialization is left to the base page action, and the OK handler passes confirmation straight
 * to the form.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using System.Windows;
using CarpaServer.Selector;

namespace CarpaClient.Account
{
    public class SetUnitAnalyAction : PageAction<SetUnitAnalyForm, SetUnitAnalyServiceProxy>
    {
        public SetUnitAnalyAction(SetUnitAnalyForm form)
            : base(form)
        {
        }

        public SetUnitAnalyAction() : base() { }

        protected override SetUnitAnalyForm CreateForm()
        {
            return GamlReader.LoadForm<SetUnitAnalyForm>("Account/SetUnitAnaly.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoOk(object sender, EventArgs e)
        {
            Form.DoOk();
        }
    }
}
