/*
 * Looks up two hidden fields, a selector and an OK button by layout name, then routes the OK click
 * to the action's doConfirm handler.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Base
{
    public class Ac_InventoryTypeConditionForm : Form
    {
        internal HiddenField TID;
        internal HiddenField FullName;
        internal XWSelectorEdit stypeid;
        internal Button btnOk;

        #region ctor & load event 窗体工作逻辑的入口。

        protected override void InitializeAction()
        {
            this.TID = this.GetControl<HiddenField>("TID");
            this.FullName = this.GetControl<HiddenField>("FullName");
            this.stypeid = this.GetControl<XWSelectorEdit>("stypeid");
            this.btnOk = this.GetControl<Button>("btnOk");

            // The cast requires the form's Action to be an Ac_InventoryTypeConditionAction; any
            // other action type throws InvalidCastException at this point.
            this.btnOk.Click += new EventHandler(((Ac_InventoryTypeConditionAction)this.Action)
                .doConfirm);
        }
        #endregion


    }
}
