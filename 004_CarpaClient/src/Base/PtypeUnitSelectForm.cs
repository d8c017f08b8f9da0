/*
 * Sets up a unit selection form with a grid and four buttons: add, modify, delete and confirm.
 * Each event goes to the matching method on PtypeUnitSelectAction. Confirming can happen from the
 * grid or from the Confirm button.
 */
using System;
using Galbenia.Windows.Controls;
using System.ComponentModel;
using System.Windows.Controls;

namespace CarpaClient.Base {
    /// <summary>
    ///  - 表单控键显示视图
    /// </summary>
    public class PtypeUnitSelectForm : Form {
        #region -- 表单控键字段 --

        internal Galbenia.Windows.Controls.XWGrid grid;
            
        internal Galbenia.Windows.Controls.Button Add;
        
        internal Galbenia.Windows.Controls.Button Mod;
        
        internal Galbenia.Windows.Controls.Button Del;
        
        internal Galbenia.Windows.Controls.Button Confirm;
        #endregion


        #region -- 表单控键初始化 --
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] // 方法特性声明
        protected override void InitializeAction() {
        	this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
        	this.Add = base.GetControl<Galbenia.Windows.Controls.Button>("Add");
        	this.Mod = base.GetControl<Galbenia.Windows.Controls.Button>("Mod");
        	this.Del = base.GetControl<Galbenia.Windows.Controls.Button>("Del");
        	this.Confirm = base.GetControl<Galbenia.Windows.Controls.Button>("Confirm");
            
        	// doConfirm is bound three ways: Enter on a row, a row double-click and the Confirm
        	// button. The method it names must fit both a CancelEventArgs handler and a plain
        	// EventHandler. Any change to it affects all three paths.
        	this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(((PtypeUnitSelectAction)this.Action).doConfirm);
        	this.grid.RowDoubleClick += new System.EventHandler(((PtypeUnitSelectAction)this.Action).doConfirm);
        	this.Add.Click += new System.EventHandler(((PtypeUnitSelectAction)this.Action).doAdd);
        	this.Mod.Click += new System.EventHandler(((PtypeUnitSelectAction)this.Action).doMod);
        	this.Del.Click += new System.EventHandler(((PtypeUnitSelectAction)this.Action).doDel);
        	this.Confirm.Click += new System.EventHandler(((PtypeUnitSelectAction)this.Action).doConfirm);
        }
        #endregion
    }
}
