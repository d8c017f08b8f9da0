/*
 * Binds a hidden field, two text editors, four number editors and an OK button, and routes btnOk's
 * Click to UVipIntegralModifyAction.doConfirm. The editors are internal fields, so other code in
 * the assembly can reach them through the form. No change events are wired, so nothing here runs
 * when an editor's value changes.
 */
namespace CarpaClient.Vip
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class UVipIntegralModifyForm : Form
    {

        internal HiddenField hideteVipinfo;

        internal TextEdit edtCardNo;

        internal TextEdit edtHolderName;

        internal NumberEdit edtConsume;

        internal NumberEdit edtIntegralConsume;

        internal NumberEdit edtIntegral;

        internal NumberEdit edtNewIntegral;

        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.hideteVipinfo = this.GetControl<HiddenField>("hideteVipinfo");
            this.edtCardNo = this.GetControl<TextEdit>("edtCardNo");
            this.edtHolderName = this.GetControl<TextEdit>("edtHolderName");
            this.edtConsume = this.GetControl<NumberEdit>("edtConsume");
            this.edtIntegralConsume = this.GetControl<NumberEdit>("edtIntegralConsume");
            this.edtIntegral = this.GetControl<NumberEdit>("edtIntegral");
            this.edtNewIntegral = this.GetControl<NumberEdit>("edtNewIntegral");
            this.btnOk = this.GetControl<Button>("btnOk");
            UVipIntegralModifyAction action = ((UVipIntegralModifyAction)(this.Action));
            // doConfirm is the only handler, and it runs on btnOk's Click with this form's action
            // instance.
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
