/*
 * Backs a small condition dialog for change reasons. The form is loaded from its GAML layout,
 * Initialize adds nothing to the base setup, and doConfirm only closes the dialog with OK, without
 * saving or sending any data itself.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Web;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;

namespace CarpaClient.Base
{
    public class ReasonsForChangeConditionAction
        : PageAction<ReasonsForChangeConditionForm, ReasonsForChangeConditionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        public ReasonsForChangeConditionAction(ReasonsForChangeConditionForm form)
            : base(form)
        {
        }

        public ReasonsForChangeConditionAction()
        {
        }

        protected override ReasonsForChangeConditionForm CreateForm()
        {
            return GamlReader.LoadForm<ReasonsForChangeConditionForm>("Base/ReasonsForChangeCondition.gaml");
        }
    }
}
