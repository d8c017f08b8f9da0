/*
 * Holds two small forms that bind named controls and hand events to their actions. One is a print
 * password prompt whose Confirm click goes to CheckPrintPasswordAction. The other is a two-tab
 * price window whose product and stock grids send row double clicks, Enter presses and the OK
 * click to BillPtypePriceAction.
 */
using CarpaClient.Common;
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class CheckPrintPasswordForm : Form
    {
        internal PasswordEdit Password;
        internal GraspButton Confirm;
        internal GraspCancelButton BtnClose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Password = GetControl<PasswordEdit>("Password");
            Confirm = GetControl<GraspButton>("Confirm");
            BtnClose = GetControl<GraspCancelButton>("BtnClose");
            CheckPrintPasswordAction action = (CheckPrintPasswordAction)base.Action;
            // Only Confirm is wired; BtnClose gets no handler here.
            Confirm.Click += action.DoConfirmClick;
        }
    }


    public class BillPtypePriceForm : Form
    {
        internal PageControl tabPage;
        internal TabPage Ptype;
        internal XWGrid ptypeGrid;
        internal TabPage Ktype;
        internal XWGrid stockGrid;
        internal GraspButton btnOK;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            tabPage = GetControl<PageControl>("tabPage");
            Ptype = GetControl<TabPage>("Ptype");
            ptypeGrid = GetControl<XWGrid>("ptypeGrid");
            Ktype = GetControl<TabPage>("Ktype");
            stockGrid = GetControl<XWGrid>("stockGrid");
            btnOK = GetControl<GraspButton>("btnOK");
            BillPtypePriceAction action = (BillPtypePriceAction)base.Action;
            // All four grid events share doGirdDoubleClick. A double click and an Enter press on a
            // row of either grid take the same path, so a change to that handler affects both
            // tabs.
            ptypeGrid.RowDoubleClick += action.doGirdDoubleClick;
            ptypeGrid.RowEnterPress += action.doGirdDoubleClick;
            stockGrid.RowDoubleClick += action.doGirdDoubleClick;
            stockGrid.RowEnterPress += action.doGirdDoubleClick;
            btnOK.Click += action.DoOK;
        }
    }
}
