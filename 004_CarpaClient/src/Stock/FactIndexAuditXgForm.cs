/*
 * Binds a form of hidden ids, a date editor, a code text box and two selectors to fields, then
 * attaches one handler: the unnamed button calls the action's doConfirm. The editors have no
 * handlers of their own, so their values reach the action only when it reads the fields.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    
    
    public class FactIndexAuditXgForm : global::Galbenia.Windows.Controls.Form
    {
        
        /// <summary>
        /// billnumberid, hidDepartment and hidETypeId are hidden fields with no editor; they hold
        /// values alongside the visible inputs.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField billnumberid;
        
        internal global::Galbenia.Windows.Controls.HiddenField hidDepartment;
        
        internal global::Galbenia.Windows.Controls.HiddenField hidETypeId;
        
        internal global::Galbenia.Windows.Controls.DateEdit billdate;
        
        internal global::Galbenia.Windows.Controls.TextEdit billcode;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
        
        #region InitializeComponent
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.billnumberid = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("billnumberid");
            this.hidDepartment = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("hidDepartment");
            this.hidETypeId = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("hidETypeId");
            this.billdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("billdate");
            this.billcode = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("billcode");
            this.etypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            this.dtypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            // The button is found by its layout name and kept only as a local, used solely to
            // subscribe doConfirm.
            global::Galbenia.Windows.Controls.Button __button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // The cast requires a FactIndexAuditXgAction; any other action type throws before
            // doConfirm is attached.
            FactIndexAuditXgAction action = ((FactIndexAuditXgAction)(this.Action));
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doConfirm);
        }
        
        #endregion
    }
}
