/*
 * Backs a condition dialog: on confirm it turns the id0 control's value into "1" or "0" in
 * intvalue and closes the form as accepted. The form's layout comes from the
 * Base/Ac_ItemLineCondition.gaml file when the base class asks for it.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
	public class Ac_ItemLineConditionAction : PageAction<Ac_ItemLineConditionForm, Ac_ItemLineConditionServiceProxy>
	{
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // Convert.ToBoolean turns null into false, so an empty id0 stores "0". A string id0
            // value must read "True" or "False", or the call throws.
            if (Convert.ToBoolean(this.Form.id0.Value))
                this.Form.intvalue.Value = "1";
            else
                this.Form.intvalue.Value = "0";
            this.Form.DoOk();
        }

        public Ac_ItemLineConditionAction(Ac_ItemLineConditionForm form)
            : base(form)
        { }

        public Ac_ItemLineConditionAction()
        { }

        protected override Ac_ItemLineConditionForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_ItemLineConditionForm>("Base/Ac_ItemLineCondition.gaml");
        }
	}
}
