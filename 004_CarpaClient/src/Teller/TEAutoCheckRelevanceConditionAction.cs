using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Teller.Proxy;

namespace CarpaClient.Teller
{
    /// <summary>
    /// 自动对账条件: which fields (date, settlement type, settlement number) automatic
    /// reconciliation matches on; OK saves them through the service, then closes.
    /// </summary>
    public class TEAutoCheckRelevanceConditionAction : PageAction<TEAutoCheckRelevanceConditionForm, TEAutoCheckRelevanceConditionServiceProxy>
    {
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            this.Service.doSave(data, delegate(int result)
            {
                this.Form.DoOk();
            });
        }

        public TEAutoCheckRelevanceConditionAction(TEAutoCheckRelevanceConditionForm form) : base(form) { }

        public TEAutoCheckRelevanceConditionAction() { }

        protected override TEAutoCheckRelevanceConditionForm CreateForm()
        {
            return GamlReader.LoadForm<TEAutoCheckRelevanceConditionForm>("Teller/TEAutoCheckRelevanceCondition.gaml");
        }
    }
}
