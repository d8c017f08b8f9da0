/*
 * Looks up a form's named controls from its XML layout, stores them in typed fields and routes
 * their events to a BTypeUnitAction. InitializeAction first finds seven hidden fields and one grid
 * by name, then fetches six buttons as locals. It then casts the form's Action and subscribes the
 * handlers. Double-clicks and mouse-enter on grid rows go to row handlers. The six buttons map
 * one-to-one to the confirm, add, modify, delete, batch delete and data-input handlers.
 */
namespace CarpaClient.Base {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    
    /// <summary>
    /// BTypeUnitForm
    /// </summary>
    public class BTypeUnitForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Hidden fields carry values without displaying them; being internal, they can be read or
        /// set by other code in the same assembly.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField parid;
        
        internal Galbenia.Windows.Controls.HiddenField inicanmodify;
        
        internal Galbenia.Windows.Controls.HiddenField operaterid;
        
        internal Galbenia.Windows.Controls.HiddenField ptypeid;
        
        internal Galbenia.Windows.Controls.HiddenField btypeid;
        
        internal Galbenia.Windows.Controls.HiddenField billid;
        
        internal Galbenia.Windows.Controls.HiddenField unitid;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// The attribute marks the method as non-user code, so a debugger steps over it by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        // 从 XML 中初始化布局。
        protected override void InitializeAction() {
            this.parid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            this.inicanmodify = this.GetControl<Galbenia.Windows.Controls.HiddenField>("inicanmodify");
            this.operaterid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("operaterid");
            this.ptypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ptypeid");
            this.btypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("btypeid");
            this.billid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billid");
            this.unitid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("unitid");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The buttons are kept only in locals, so once this method returns their Click
            // subscriptions are their only link to the action.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button button5 = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            Galbenia.Windows.Controls.Button button6 = this.GetControl<Galbenia.Windows.Controls.Button>("__button6");
            // The cast requires the form's Action to be a BTypeUnitAction; an Action of any other
            // type throws InvalidCastException before any handler is attached.
            BTypeUnitAction action = ((BTypeUnitAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            button1.Click += new System.EventHandler(action.doConfirm);
            button2.Click += new System.EventHandler(action.doAdd);
            button3.Click += new System.EventHandler(action.doModify);
            button4.Click += new System.EventHandler(action.doDelete);
            button5.Click += new System.EventHandler(action.doBatchDelete);
            button6.Click += new System.EventHandler(action.doDataInput);
        }
    }
}
