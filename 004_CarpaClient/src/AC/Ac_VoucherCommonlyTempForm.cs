/*
 * Binds a voucher-template list form's grid and its add, modify and delete buttons to handlers on
 * Ac_VoucherCommonlyTempAction. InitializeAction looks up each control by its layout name and
 * stores it in an internal field. It then subscribes the action's methods, so the action holds all
 * the behaviour and this form only wires events.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;


namespace CarpaClient.AC
{
    public class Ac_VoucherCommonlyTempForm : global::Galbenia.Windows.Controls.Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal Button btnAdd;
        internal Button btnModify;
        internal Button btnDel;

        protected override void InitializeAction()
        {
            this.grid = GetControl<XWGrid>("grid");
            this.btnPrint = GetControl<XWPrintButton>("btnPrint");
            this.acReport = GetControl<ReportAction>("acReport");
            this.btnAdd = GetControl<Button>("btnAdd");
            this.btnModify = GetControl<Button>("btnModify");
            this.btnDel = GetControl<Button>("btnDel");
            // The form's Action must be an Ac_VoucherCommonlyTempAction; any other type makes this
            // cast throw before any handler is attached.
            Ac_VoucherCommonlyTempAction action =
                (Ac_VoucherCommonlyTempAction)Action;
            this.grid.SelectionChanged += new System.EventHandler(action.doGridRowSelectChanged);
            this.grid.RowDoubleClick += new System.EventHandler(action.doVoucherCommonlyDoubleClick);
            this.btnAdd.Click += new System.EventHandler(action.doVoucherCommonlyAdd);
            this.btnModify.Click += new System.EventHandler(action.doVoucherCommonlyModify);
            this.btnDel.Click += new System.EventHandler(action.doVoucherCommonlyDel);
        }
    }
} 
