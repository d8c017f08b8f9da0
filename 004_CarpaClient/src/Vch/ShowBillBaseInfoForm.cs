/*
 * Builds a tabbed view: a PageControl and eight TabPage/Run pairs, for Ptype, BCtype2, BCtype,
 * Etype, Ktype2, Ktype, Btype and Vip, each stored in its own field. No child control gets an
 * event handler. The only hookup is on the form's own Loaded event, so any work
 * ShowBillBaseInfoAction does with these tabs starts in OnLoaded.
 */
#pragma warning disable 1591

namespace CarpaClient.vch
{
    
    
    /// <summary>
    /// ShowBillBaseInfoForm
    /// </summary>
    public class ShowBillBaseInfoForm : global::Galbenia.Windows.Controls.Form
    {
        
        /// <summary>
        /// pc is the page control; the eight TabPage fields below are looked up alongside it.
        /// </summary>
        internal global::Galbenia.Windows.Controls.PageControl pc;
        
        /// <summary>
        /// Each TabPage field is followed by a Run field with the same suffix, for example tpPtype
        /// with runPtype.
        /// </summary>
        internal global::Galbenia.Windows.Controls.TabPage tpPtype;
        
        internal global::Galbenia.Windows.Controls.Run runPtype;
        
        internal global::Galbenia.Windows.Controls.TabPage tpBCtype2;
        
        internal global::Galbenia.Windows.Controls.Run runBCtype2;
        
        internal global::Galbenia.Windows.Controls.TabPage tpBCtype;
        
        internal global::Galbenia.Windows.Controls.Run runBCtype;
        
        internal global::Galbenia.Windows.Controls.TabPage tpEtype;
        
        internal global::Galbenia.Windows.Controls.Run runEtype;
        
        internal global::Galbenia.Windows.Controls.TabPage tpKtype2;
        
        internal global::Galbenia.Windows.Controls.Run runKtype2;
        
        internal global::Galbenia.Windows.Controls.TabPage tpKtype;
        
        internal global::Galbenia.Windows.Controls.Run runKtype;
        
        internal global::Galbenia.Windows.Controls.TabPage tpBtype;
        
        internal global::Galbenia.Windows.Controls.Run runBtype;
        
        internal global::Galbenia.Windows.Controls.TabPage tpVip;
        
        internal global::Galbenia.Windows.Controls.Run runVip;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // 构造控件
            this.pc = this.GetControl<global::Galbenia.Windows.Controls.PageControl>("pc");
            // The string literal, not the field name, decides which control is fetched. Renaming a
            // field leaves the lookup intact, but renaming a string changes which control is
            // fetched.
            this.tpPtype = this.GetControl<global::Galbenia.Windows.Controls.TabPage>("tpPtype");
            this.runPtype = this.GetControl<global::Galbenia.Windows.Controls.Run>("runPtype");
            this.tpBCtype2 = this.GetControl<global::Galbenia.Windows.Controls.TabPage>("tpBCtype2");
            this.runBCtype2 = this.GetControl<global::Galbenia.Windows.Controls.Run>("runBCtype2");
            this.tpBCtype = this.GetControl<global::Galbenia.Windows.Controls.TabPage>("tpBCtype");
            this.runBCtype = this.GetControl<global::Galbenia.Windows.Controls.Run>("runBCtype");
            this.tpEtype = this.GetControl<global::Galbenia.Windows.Controls.TabPage>("tpEtype");
            this.runEtype = this.GetControl<global::Galbenia.Windows.Controls.Run>("runEtype");
            this.tpKtype2 = this.GetControl<global::Galbenia.Windows.Controls.TabPage>("tpKtype2");
            this.runKtype2 = this.GetControl<global::Galbenia.Windows.Controls.Run>("runKtype2");
            this.tpKtype = this.GetControl<global::Galbenia.Windows.Controls.TabPage>("tpKtype");
            this.runKtype = this.GetControl<global::Galbenia.Windows.Controls.Run>("runKtype");
            this.tpBtype = this.GetControl<global::Galbenia.Windows.Controls.TabPage>("tpBtype");
            this.runBtype = this.GetControl<global::Galbenia.Windows.Controls.Run>("runBtype");
            this.tpVip = this.GetControl<global::Galbenia.Windows.Controls.TabPage>("tpVip");
            this.runVip = this.GetControl<global::Galbenia.Windows.Controls.Run>("runVip");
            
            // 从表单级动作获取事件连接信息
            ShowBillBaseInfoAction __action = ((ShowBillBaseInfoAction)(this.Action));
            // This hooks the form's own Loaded event rather than a child control. It is attached
            // only after all sixteen tab and Run fields are assigned.
            this.Loaded += __action.OnLoaded;
        }
    }
}

#pragma warning restore 1591
