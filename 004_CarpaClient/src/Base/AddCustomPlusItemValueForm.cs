/*
 * Looks up three layout panels and an OK button for a form that adds a custom extra item value.
 * The only behavior it wires is the button's click, which goes to the action's doOk.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows.Controls;

namespace CarpaClient.Base {
    /// <summary>
    ///  - 表单控键显示视图
    /// </summary>
    public class AddCustomPlusItemValueForm : Form
        {
            #region -- 表单控键字段 --

            internal Galbenia.Windows.Controls.HPanel test;
            
            internal Galbenia.Windows.Controls.VPanel mainpanel;
            
            internal Galbenia.Windows.Controls.HPanel buttonpanel;
            
            internal Galbenia.Windows.Controls.Button btnOk;
            #endregion


            #region -- 表单控键初始化 --
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] // 方法特性声明
            protected override void InitializeAction() {
                this.test = base.GetControl<Galbenia.Windows.Controls.HPanel>("test");
                this.mainpanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("mainpanel");
                this.buttonpanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("buttonpanel");
                this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

                // The cast to AddCustomPlusItemValueAction runs during initialization. If a
                // different action type is attached, this line fails when the form is set up, not
                // when the button is clicked.
                this.btnOk.Click += new System.EventHandler(((AddCustomPlusItemValueAction)this.Action).doOk);
            }
            #endregion
        }
}
