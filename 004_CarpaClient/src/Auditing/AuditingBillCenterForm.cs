/*
 * Connects an auditing bill list to AuditingBillCenterAction. Filter controls for bill state, date
 * range, Vtype, branch, employee, operator and Btype are fetched by name, then the grid and three
 * buttons get handlers. A bill can be shown in two ways, by double-clicking a grid row or by
 * pressing __button3, and both lead to doShowBill.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Common;

namespace CarpaClient.Auditing
{
    public class AuditingBillCenterForm : Form
    {
        internal DropDownEdit BillState;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sVtype;
        internal XWSelectorEdit branchid;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit operate;
        internal XWSelectorEdit sBtype;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            BillState = GetControl<DropDownEdit>("BillState");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            sVtype = GetControl<XWSelectorEdit>("sVtype");
            branchid = GetControl<XWSelectorEdit>("branchid");
            Employee = GetControl<XWSelectorEdit>("Employee");
            operate = GetControl<XWSelectorEdit>("operate");
            sBtype = GetControl<XWSelectorEdit>("sBtype");
            Button __button1 = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            Button __button2 = GetControl<Button>("__button2");
            Button __button3 = GetControl<Button>("__button3");
            AuditingBillCenterAction action = (AuditingBillCenterAction)Action;
            __button1.Click += new EventHandler(action.doConfirm);
            // doShowBill is shared with __button3 below, so it receives either the grid or a
            // button as sender and cannot treat the sender as one fixed type.
            grid.RowDoubleClick += new EventHandler(action.doShowBill);
            __button2.Click += new EventHandler(action.doShowAuditHistory);
            __button3.Click += new EventHandler(action.doShowBill);
        }
    }
}
