namespace CarpaClient.Service {
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Ink;
    using System.Windows.Interop;
    using System.Windows.Media.Animation;
    using System.Runtime.CompilerServices;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    public class PtypeGroupForm : Form {
        
        internal HiddenField groupidt;
        
        internal HiddenField groupname;
        
        internal ListBox groupid;
        
        internal XWGrid grid;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.groupidt = base.GetControl<HiddenField>("groupidt");
            this.groupname = base.GetControl<HiddenField>("groupname");
            this.groupid = base.GetControl<ListBox>("groupid");
            this.grid = base.GetControl<XWGrid>("grid");
            Button @__button1;
            @__button1 = base.GetControl<Button>("__button1");
            Button @__button2;
            @__button2 = base.GetControl<Button>("__button2");
            Button @__button3;
            @__button3 = base.GetControl<Button>("__button3");
            Button @__button4;
            @__button4 = base.GetControl<Button>("__button4");
            PtypeGroupAction action = ((PtypeGroupAction)(base.Action));
            this.groupid.Change += new System.EventHandler(action.doChange);
            @__button1.Click += new System.EventHandler(action.doAdd);
            @__button2.Click += new System.EventHandler(action.doEdit);
            @__button3.Click += new System.EventHandler(action.doDel);
            @__button4.Click += new System.EventHandler(action.doOk);
        }
    }
}
