namespace CarpaClient.Base
{
    using CarpaClient.Controls;
    using Carpa.Collections;
    using System;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Resources;

    public class USetPtypeMutliBarCodeForm : Form
    {
        /// <summary>
        /// Eight hidden fields, each bound by its own name in InitializeAction. No event is wired
        /// to them here.
        /// </summary>
        internal HiddenField otypeParentId1;
        internal HiddenField otypeParentId2;
        internal HiddenField otypeParentId3;
        internal HiddenField otypeParentId4;
        internal HiddenField otypeParentId5;
        internal HiddenField otypeParentId6;
        internal HiddenField otypeParentId7;
        internal HiddenField otypeParentId8;
        internal HiddenField bjqx;
        /// <summary>
        /// Selectors bound by name. Like the hidden fields, they receive no handlers in this form,
        /// so any reading of their values happens elsewhere.
        /// </summary>
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sCtype;
        internal XWSelectorEdit sWtype;
        internal TextEdit EntryCode;
        internal XWSelectorEdit sOtype1;
        internal XWSelectorEdit sOtype2;
        internal XWSelectorEdit sOtype3;
        internal XWSelectorEdit sOtype4;
        internal XWSelectorEdit sOtype5;
        internal XWSelectorEdit sOtype6;
        internal XWSelectorEdit sOtype7;
        internal XWSelectorEdit sOtype8;
        internal XWGrid grid;
        /// <summary>
        /// acReport is fetched with GetControl, the same way as the visual controls, but no event
        /// is attached to it here.
        /// </summary>
        internal ReportAction acReport;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.otypeParentId1 = base.GetControl<HiddenField>("otypeParentId1");
            this.otypeParentId2 = base.GetControl<HiddenField>("otypeParentId2");
            this.otypeParentId3 = base.GetControl<HiddenField>("otypeParentId3");
            this.otypeParentId4 = base.GetControl<HiddenField>("otypeParentId4");
            this.otypeParentId5 = base.GetControl<HiddenField>("otypeParentId5");
            this.otypeParentId6 = base.GetControl<HiddenField>("otypeParentId6");
            this.otypeParentId7 = base.GetControl<HiddenField>("otypeParentId7");
            this.otypeParentId8 = base.GetControl<HiddenField>("otypeParentId8");
            this.bjqx = base.GetControl<HiddenField>("bjqx");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.sCtype = base.GetControl<XWSelectorEdit>("sCtype");
            this.sWtype = base.GetControl<XWSelectorEdit>("sWtype");
            this.EntryCode = base.GetControl<TextEdit>("EntryCode");
            this.sOtype1 = base.GetControl<XWSelectorEdit>("sOtype1");
            this.sOtype2 = base.GetControl<XWSelectorEdit>("sOtype2");
            this.sOtype3 = base.GetControl<XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<XWSelectorEdit>("sOtype4");
            this.sOtype5 = base.GetControl<XWSelectorEdit>("sOtype5");
            this.sOtype6 = base.GetControl<XWSelectorEdit>("sOtype6");
            this.sOtype7 = base.GetControl<XWSelectorEdit>("sOtype7");
            this.sOtype8 = base.GetControl<XWSelectorEdit>("sOtype8");
            // Each button is found by its generated name, so the handler it gets depends on that
            // name and not on where the button sits in the layout.
            Button button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            Button button5 = base.GetControl<Button>("__button5");
            this.acReport = base.GetControl<ReportAction>("acReport");
            // The cast throws InvalidCastException if Action is not a USetPtypeMutliBarCodeAction,
            // and it must succeed before any handler can be bound.
            USetPtypeMutliBarCodeAction action = (USetPtypeMutliBarCodeAction)this.Action;
            button1.Click += new EventHandler(action.ShowData);
            // The double-click and button3 share doEdit, so a change to that handler affects both
            // paths. The grid field has to be assigned above before this line dereferences it.
            this.grid.RowDoubleClick += new EventHandler(action.doEdit);
            button2.Click += new EventHandler(action.doInport);
            button3.Click += new EventHandler(action.doEdit);
            button4.Click += new EventHandler(action.doCurClear);
            // Both clear handlers are separate methods: button4 runs doCurClear and button5 runs
            // doClear.
            button5.Click += new EventHandler(action.doClear);
        }

        public USetPtypeMutliBarCodeForm()
        {
        }
    }
}
