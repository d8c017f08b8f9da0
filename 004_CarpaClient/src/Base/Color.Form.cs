/*
 * Wires the color dictionary window to ColorAction. InitializeAction fetches a parent-id hidden
 * field, a path label, the grid, a report action object and six buttons. It routes grid selection,
 * double-click and hover, plus the add, edit, delete, order, up and down clicks, to action
 * methods. acReport is looked up through GetControl like the visual controls but gets no handler
 * here.
 */
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    /// <summary>
    /// 颜色字典窗口类
    /// </summary>
    public partial class ColorForm : Form
    {
        #region Form Code
        /// <summary>
        /// Form内生成的控件的成员变量
        /// </summary>
        internal HiddenField parid;
        internal Label path;
        internal XWGrid grid;
        internal ReportAction acReport;
        internal Button btnAdd;
        internal Button btnEdit;
        internal Button btnDel;
        internal Button btnOrder;
        internal Button btnUp;
        internal Button btnDown;
        /// <summary>
        /// 初始化Form上的控件,以及将其中包含的事件和Action中的方法关联on button click
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.parid = this.GetControl<HiddenField>("parid");
            this.path = this.GetControl<Label>("path");
            this.grid = this.GetControl<XWGrid>("grid");
            this.acReport = this.GetControl<ReportAction>("acReport");
            this.btnAdd = this.GetControl<Button>("btnAdd");
            this.btnEdit = this.GetControl<Button>("btnEdit");
            this.btnDel = this.GetControl<Button>("btnDel");
            this.btnOrder = this.GetControl<Button>("btnOrder");
            this.btnUp = this.GetControl<Button>("btnUp");
            this.btnDown = this.GetControl<Button>("btnDown");
            ColorAction acAction = (ColorAction)this.Action;
            this.grid.SelectionChanged += new EventHandler(acAction.doFzGetPath);
            // Double-click on a row and btnEdit share doEdit, so both run identical code.
            this.grid.RowDoubleClick += new EventHandler(acAction.doEdit);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(acAction.doRowMouseEnter);
            this.btnAdd.Click += new EventHandler(acAction.doAdd);
            this.btnEdit.Click += new EventHandler(acAction.doEdit);
            this.btnDel.Click += new EventHandler(acAction.doDelete);
            // btnOrder calls doSaveOrder, separate from doUp and doDown, so moving rows and saving
            // their order are distinct action calls.
            this.btnOrder.Click += new EventHandler(acAction.doSaveOrder);
            this.btnUp.Click += new EventHandler(acAction.doUp);
            this.btnDown.Click += new EventHandler(acAction.doDown);
        }
        #endregion
    }
}
