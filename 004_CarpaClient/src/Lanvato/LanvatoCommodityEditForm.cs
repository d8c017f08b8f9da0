using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Lanvato
{
    // <summary>
    // 品牌商增改
    // </summary>
    public class LanvatoCommodityEditForm : Form
    {
        #region AUTO GENERATED CODE. DO NOT EDIT OR REMOVE THIS COMMENT!
    
        // field declaration
        internal Galbenia.Windows.Controls.HiddenField ntype;
        internal Galbenia.Windows.Controls.HiddenField OldName;
        internal Galbenia.Windows.Controls.HiddenField typeid;
        internal Galbenia.Windows.Controls.TabPage infoName;
        internal Galbenia.Windows.Controls.TextEdit UserCode;
        internal Galbenia.Windows.Controls.TextEdit FullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit selectptypelanvato;
        internal Galbenia.Windows.Controls.MemoEdit Comment;
        internal Galbenia.Windows.Controls.Button btnOk;

        // initialize UI
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
        
            this.ntype = GetControl<Galbenia.Windows.Controls.HiddenField>("ntype");
            this.OldName = GetControl<Galbenia.Windows.Controls.HiddenField>("OldName");
            this.typeid = GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            this.infoName = GetControl<Galbenia.Windows.Controls.TabPage>("infoName");
            this.UserCode = GetControl<Galbenia.Windows.Controls.TextEdit>("UserCode");
            this.FullName = GetControl<Galbenia.Windows.Controls.TextEdit>("FullName");
            this.selectptypelanvato = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("selectptypelanvato");
            this.Comment = GetControl<Galbenia.Windows.Controls.MemoEdit>("Comment");
            this.btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
    
            // cast action
            LanvatoCommodityEditAction realAction = (LanvatoCommodityEditAction) this.Action;
            
            // attach events
            this.selectptypelanvato.Change += new System.EventHandler(realAction.doChange);
            this.btnOk.Click += new System.EventHandler(realAction.doSave);
        }
        #endregion
    }

}
