/*
 * Sets up the customer search window. Hidden state fields, a branch selector, code and name
 * inputs, a path label, the result grid and edit/delete buttons are fetched by name into internal
 * fields. BtypeSearchAction then receives the search button click, the grid's row-number,
 * selection, double-click and hover events, and the two button clicks. The grid here has no layer
 * change handler.
 */
using System;

using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient;

namespace CarpaClient.Base
{
    /// <summary>
    /// 客户查询界面
    /// </summary>
    public partial class BtypeSearchForm : Form
    {
        #region Form Code
        /// <summary>
        /// Form内生成的控件的成员变量
        /// </summary>
        internal HiddenField enableEdit;
        internal HiddenField parid;
        internal HiddenField jmtype;
        internal XWSelectorEdit Branch;
        internal TextEdit usercode;
        internal TextEdit fullname;
        internal Label path;
        internal XWGrid grid;
        internal Button btnEdit;
        internal Button btnDel;
        /// <summary>
        /// 初始化Form上的控件,以及将其中包含的事件和Action中的方法关联on button click
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.enableEdit = this.GetControl<HiddenField>("enableEdit");
            this.parid = this.GetControl<HiddenField>("parid");
            this.jmtype = this.GetControl<HiddenField>("jmtype");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.usercode = this.GetControl<TextEdit>("usercode");
            this.fullname = this.GetControl<TextEdit>("fullname");
            // The search button is held only in this local, so its doConfirm subscription is the
            // sole reference kept.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.path = this.GetControl<Label>("path");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnEdit = this.GetControl<Button>("btnEdit");
            this.btnDel = this.GetControl<Button>("btnDel");
            BtypeSearchAction acAction = (BtypeSearchAction)this.Action;
            __button1.Click += new EventHandler(acAction.doConfirm);
            // GetRowNo is handled with DataGridGetRowNoEventArgs, so doGetNoRows must take that
            // args type rather than plain EventArgs.
            this.grid.GetRowNo += new EventHandler<DataGridGetRowNoEventArgs>(acAction.doGetNoRows);
            this.grid.SelectionChanged += new EventHandler(acAction.doFzGetPath);
            // Row double-click and btnEdit both call doEdit, so both paths run the same code.
            this.grid.RowDoubleClick += new EventHandler(acAction.doEdit);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(acAction.doRowMouseEnter);
            this.btnEdit.Click += new EventHandler(acAction.doEdit);
            this.btnDel.Click += new EventHandler(acAction.doDelete);
        }
        #endregion
    }
}
