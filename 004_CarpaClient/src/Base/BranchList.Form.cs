/*
 * Binds the unit list window to BranchListAction. Its search fields, grid, layer navigation
 * buttons and add/edit/delete buttons go into fields, and two unnamed buttons are fetched into
 * locals and wired to doConfirm and doCategory. The grid is layered. Its selection, non-next-layer
 * double-click, row hover and layer change events each go to a separate action method.
 */
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    /// <summary>
    /// 单位列表界面定义类
    /// </summary>
    public partial class BranchListForm : Form
    {
        #region Form Code
        /// <summary>
        /// Form内生成的控件的成员变量
        /// </summary>
        internal HiddenField enableEdit;
        internal HiddenField parid;
        internal TextEdit usercode;
        internal TextEdit fullname;
        internal Label path;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnSAdd;
        internal Button btnCAdd;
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
            this.usercode = this.GetControl<TextEdit>("usercode");
            this.fullname = this.GetControl<TextEdit>("fullname");
            // __button1 is not stored in a field; the doConfirm subscription below is its only
            // wiring.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.path = this.GetControl<Label>("path");
            this.grid = this.GetControl<XWGrid>("grid");
            // btnPre and btnNext get no handlers in this method; they are only exposed as fields.
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            this.btnSAdd = this.GetControl<Button>("btnSAdd");
            this.btnCAdd = this.GetControl<Button>("btnCAdd");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.btnEdit = this.GetControl<Button>("btnEdit");
            this.btnDel = this.GetControl<Button>("btnDel");
            BranchListAction acAction = (BranchListAction)this.Action;
            __button1.Click += new EventHandler(acAction.doConfirm);
            this.grid.SelectionChanged += new EventHandler(acAction.doFzGetPath);
            // NonNextLayerDoubleClick shares doEdit with btnEdit, so double-clicking such a row
            // runs the same code as pressing Edit.
            this.grid.NonNextLayerDoubleClick += new EventHandler(acAction.doEdit);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(acAction.doRowMouseEnter);
            // LayerChange carries XWGridLayerChangeEventArgs, so doLayerChange must take that type
            // instead of plain EventArgs.
            this.grid.LayerChange += new EventHandler<XWGridLayerChangeEventArgs>(acAction.doLayerChange);
            this.btnSAdd.Click += new EventHandler(acAction.doAdd);
            // btnCAdd goes to doReplicate, not doAdd, so the two add buttons run different action
            // methods.
            this.btnCAdd.Click += new EventHandler(acAction.doReplicate);
            __button2.Click += new EventHandler(acAction.doCategory);
            this.btnEdit.Click += new EventHandler(acAction.doEdit);
            this.btnDel.Click += new EventHandler(acAction.doDelete);
        }
        #endregion
    }
}
