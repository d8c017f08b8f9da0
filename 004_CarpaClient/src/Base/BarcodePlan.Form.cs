/*
 * Connects the barcode plan list window to BarcodePlanAction. InitializeAction fetches the title
 * panel, title label, plan grid and three plan buttons by name. It then attaches the form's
 * Loading event and the grid and button events to action methods. The fields are assigned before
 * the subscriptions, since += on a null field would throw NullReferenceException.
 */
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    /// <summary>
    /// 方案设置模块界面显示示类
    /// </summary>
    public partial class BarcodePlanForm : Form
    {
        #region Form Code
        /// <summary>
        /// Form内生成的控件的成员变量
        /// </summary>
        internal HPanel hpBillTitle;
        internal Label BillTitle;
        internal XWGrid BarcodePlanGrid;
        internal Button btnAddNewPlan;
        internal Button btnAlterPlan;
        internal Button btnDeletePlan;
        /// <summary>
        /// 初始化Form上的控件,以及将其中包含的事件和Action中的方法关联on button click
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.hpBillTitle = this.GetControl<HPanel>("hpBillTitle");
            this.BillTitle = this.GetControl<Label>("BillTitle");
            this.BarcodePlanGrid = this.GetControl<XWGrid>("BarcodePlanGrid");
            this.btnAddNewPlan = this.GetControl<Button>("btnAddNewPlan");
            this.btnAlterPlan = this.GetControl<Button>("btnAlterPlan");
            this.btnDeletePlan = this.GetControl<Button>("btnDeletePlan");
            BarcodePlanAction acAction = (BarcodePlanAction)this.Action;
            this.Loading += new EventHandler(acAction.Form_Load);
            // The grid raises SelectedRowDeleting with CancelEventArgs, so the handler can set
            // Cancel to stop the row removal.
            this.BarcodePlanGrid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(acAction.SelectedRowDeleted);
            // Double-clicking a row calls the same action method as btnAlterPlan, so both paths
            // run identical code.
            this.BarcodePlanGrid.RowDoubleClick += new EventHandler(acAction.btnAlterPlan);
            this.btnAddNewPlan.Click += new EventHandler(acAction.btnAddNewPlan);
            this.btnAlterPlan.Click += new EventHandler(acAction.btnAlterPlan);
            this.btnDeletePlan.Click += new EventHandler(acAction.btnDeletePlan);
        }
        #endregion
    }
}
