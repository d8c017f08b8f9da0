/*
 * Connects a form that has many query fields, a grid and three named action buttons to its
 * BillCheckAndAcceptAction. InitializeAction looks up the date, selector, drop-down and text
 * editors, the grid and the buttons by name. It keeps all of them in internal properties except
 * "__button1", which stays a local. It then hooks that button to ReQueryBill, three grid events to
 * the action, and each named button to its own click handler. The properties stay null until
 * InitializeAction has run.
 */
namespace CarpaClient.BillCenter
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public class BillCheckAndAcceptForm : Form
    {
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.BeginDate = base.GetControl<DateEdit>("BeginDate");
            this.EndDate = base.GetControl<DateEdit>("EndDate");
            this.Vtype = base.GetControl<XWSelectorEdit>("Vtype");
            this.phid = base.GetControl<DropDownEdit>("phid");
            this.Branch2 = base.GetControl<XWSelectorEdit>("Branch2");
            this.Ktype2 = base.GetControl<XWSelectorEdit>("Ktype2");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.Ktype = base.GetControl<XWSelectorEdit>("Ktype");
            this.Ptype = base.GetControl<XWSelectorEdit>("Ptype");
            this.Number = base.GetControl<TextEdit>("Number");
            this.Etype = base.GetControl<XWSelectorEdit>("Etype");
            this.InputNo = base.GetControl<XWSelectorEdit>("InputNo");
            this.Acceptor = base.GetControl<XWSelectorEdit>("Acceptor");
            this.InputNo4 = base.GetControl<XWSelectorEdit>("InputNo4");
            this.Summary = base.GetControl<TextEdit>("Summary");
            this.Comment = base.GetControl<TextEdit>("Comment");
            // This button is kept only as a local, unlike btnAccept, btnRed and btnCopy, which
            // stay reachable through properties after setup.
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnAccept = base.GetControl<Button>("btnAccept");
            this.btnRed = base.GetControl<Button>("btnRed");
            this.btnCopy = base.GetControl<Button>("btnCopy");
            // Every handler below is a method of this action, so the cast must succeed before any
            // subscription; another action type makes it throw.
            BillCheckAndAcceptAction owner = (BillCheckAndAcceptAction) base.Action;
            button.Click += new EventHandler(owner.ReQueryBill);
            this.grid.BeforeDataBind += new EventHandler(owner.OnBeforeDataBind);
            // OnRowRendering takes the typed DataGridRowRenderingEventArgs, unlike the plain
            // EventHandler subscriptions around it.
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(owner.OnRowRendering);
            this.grid.RowDoubleClick += new EventHandler(owner.OnRowDoubleClick);
            // OnBillAcceptClick, OnBillRedwordClick and OnBillCopyClick are separate methods, one
            // for each named button, so changing one leaves the other two buttons untouched.
            this.btnAccept.Click += new EventHandler(owner.OnBillAcceptClick);
            this.btnRed.Click += new EventHandler(owner.OnBillRedwordClick);
            this.btnCopy.Click += new EventHandler(owner.OnBillCopyClick);
        }

        internal DateEdit BeginDate { get; set; }
        internal DateEdit EndDate { get; set; }
        internal XWSelectorEdit Vtype { get; set; }
        internal DropDownEdit phid { get; set; }
        internal XWSelectorEdit Branch2 { get; set; }
        internal XWSelectorEdit Ktype2 { get; set; }
        internal XWSelectorEdit Branch { get; set; }
        internal XWSelectorEdit Ktype { get; set; }
        internal XWSelectorEdit Ptype { get; set; }
        internal TextEdit Number { get; set; }
        internal XWSelectorEdit Etype { get; set; }
        internal XWSelectorEdit InputNo { get; set; }
        internal XWSelectorEdit Acceptor { get; set; }
        internal XWSelectorEdit InputNo4 { get; set; }
        internal TextEdit Summary { get; set; }
        internal TextEdit Comment { get; set; }
        internal XWGrid grid { get; set; }
        internal Button btnAccept { get; set; }
        internal Button btnRed { get; set; }
        internal Button btnCopy { get; set; }
    }
}
