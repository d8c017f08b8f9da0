/*
 * Binds this form's OK button to its action: InitializeAction looks up three named controls into
 * fields, casts the form's Action to DepYsCxInputAction and routes btnOk clicks to doConfirm.
 */
namespace CarpaClient.Account
{
    using System;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;

    public class DepYsCxInputForm : Form
    {
        internal HPanel stypePanel;
        internal CheckBox bhys;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            stypePanel = base.GetControl<HPanel>("stypePanel");
            bhys = base.GetControl<CheckBox>("bhys");
            btnOk = base.GetControl<Button>("btnOk");
            DepYsCxInputAction _this = (DepYsCxInputAction)base.Action;
            btnOk.Click += _this.doConfirm;
        }
    }
}
