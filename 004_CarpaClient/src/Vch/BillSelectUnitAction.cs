/*
 * Shows a unit picker and, on confirm, hands the chosen unit back to the caller through
 * returnValue before closing the form with Ok.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaServer.Common;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
	[CommonAttribute.ExtendMap]
    public class BillSelectUnitAction : PageAction<BillSelectUnitForm, BillSelectUnitServiceProxy>
    {

        /// <summary>
        /// Stays null until doConfirm runs; then holds selectedkey (the list's Value) and
        /// selectedname (its displayed Text).
        /// </summary>
        public HashObject returnValue;
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            HashObject hash = new HashObject();
            hash.Add("selectedkey", (base.Form.UnitList as EditControl).Value);
            hash.Add("selectedname", (base.Form.UnitList as EditBase).Text);
            returnValue = hash;
            // returnValue is filled before DoOk so that whatever handles Ok can already read it.
            base.Form.DoOk();
        }

        public BillSelectUnitAction(BillSelectUnitForm form)
            : base(form)
        {
        }

        public BillSelectUnitAction()
        {
        }

        protected override BillSelectUnitForm CreateForm()
        {
            return GamlReader.LoadForm<BillSelectUnitForm>("Vch/BillSelectUnit.gaml");
        }
    }
}
