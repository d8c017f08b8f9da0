/*
 * Condition dialog for inventory types that makes no service call and handles no data. Its confirm
 * accepts the form, and its layout is loaded from Base/Ac_InventoryTypeCondition.gaml.
 */
using System;
using System.Data.Common;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class Ac_InventoryTypeConditionAction : PageAction<Ac_InventoryTypeConditionForm, Ac_InventoryTypeConditionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Accepts the form as it stands, without validating or saving any data.
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();

        }

        public Ac_InventoryTypeConditionAction(Ac_InventoryTypeConditionForm form)
            : base(form)
        {
        }

        public Ac_InventoryTypeConditionAction()
        {
        }

        protected override Ac_InventoryTypeConditionForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_InventoryTypeConditionForm>("Base/Ac_InventoryTypeCondition.gaml");
        }
    }
}
