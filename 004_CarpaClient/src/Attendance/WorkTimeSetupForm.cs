/*
 * Binds the controls of a work-time setup form to fields and sends their events to a
 * WorkTimeSetupAction. InitializeAction looks up each control by name through GetControl and casts
 * the form's Action to that action type. It then subscribes the action's handlers to the Stype
 * selector, to seven check boxes that share one handler, and to the confirm button. Warning 1591,
 * about missing XML documentation, is switched off for the file and restored after it.
 */
#pragma warning disable 1591

namespace CarpaClient.Attendance {
    
    
    /// <summary>
    /// 工作时间设置
    /// </summary>
    public class WorkTimeSetupForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Stype。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
        
        /// <summary>
        /// starttime。
        /// </summary>
        internal Galbenia.Windows.Controls.TimeEdit starttime;
        
        /// <summary>
        /// endtime。
        /// </summary>
        internal Galbenia.Windows.Controls.TimeEdit endtime;
        
        /// <summary>
        /// btnOk。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnOk;
        
        /// <summary>
        /// Overrides the base hook that attaches behaviour, and the attribute makes debuggers step
        /// over it by default. Each string passed to GetControl is the key that finds the control,
        /// so renaming a control means changing its string here as well. Every lookup finishes
        /// before the first subscription because each += dereferences a control fetched above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            starttime = base.GetControl<Galbenia.Windows.Controls.TimeEdit>("starttime");
            endtime = base.GetControl<Galbenia.Windows.Controls.TimeEdit>("endtime");
            // The seven check boxes are kept as local variables, not fields, so after this method
            // the code reaches them through the sender that their shared handler receives or
            // through another lookup.
            Galbenia.Windows.Controls.CheckBox checkBox1 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("__checkBox1");
            Galbenia.Windows.Controls.CheckBox checkBox2 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("__checkBox2");
            Galbenia.Windows.Controls.CheckBox checkBox3 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("__checkBox3");
            Galbenia.Windows.Controls.CheckBox checkBox4 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("__checkBox4");
            Galbenia.Windows.Controls.CheckBox checkBox5 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("__checkBox5");
            Galbenia.Windows.Controls.CheckBox checkBox6 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("__checkBox6");
            Galbenia.Windows.Controls.CheckBox checkBox7 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("__checkBox7");
            btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast requires the form's Action to be a WorkTimeSetupAction. Any other type
            // throws InvalidCastException before any handler is attached.
            CarpaClient.Attendance.WorkTimeSetupAction eAction = ((CarpaClient.Attendance.WorkTimeSetupAction)(this.Action));
            this.Stype.Change += new System.EventHandler(eAction.DoStypeidchange);
            // All seven boxes use doCheckValueChange, so the handler can tell them apart only
            // through its sender argument.
            checkBox1.Change += new System.EventHandler(eAction.doCheckValueChange);
            checkBox2.Change += new System.EventHandler(eAction.doCheckValueChange);
            checkBox3.Change += new System.EventHandler(eAction.doCheckValueChange);
            checkBox4.Change += new System.EventHandler(eAction.doCheckValueChange);
            checkBox5.Change += new System.EventHandler(eAction.doCheckValueChange);
            checkBox6.Change += new System.EventHandler(eAction.doCheckValueChange);
            checkBox7.Change += new System.EventHandler(eAction.doCheckValueChange);
            this.btnOk.Click += new System.EventHandler(eAction.doConfirm);
        }
    }
}
#pragma warning restore 1591
