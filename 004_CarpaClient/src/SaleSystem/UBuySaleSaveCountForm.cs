/*
 * Connects a form to its UBuySaleSaveCountAction. InitializeAction looks up the date editors,
 * selectors, grid, layer buttons and two extra buttons by name and keeps them in internal
 * properties. It then wires "__button1" to doStat, btnLine to doShowLine and btnColorSizeMx to
 * doShowColorSizeMx.
 */
namespace CarpaClient.SaleSystem
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public class UBuySaleSaveCountForm : Form
    {
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            // This button is held only in a local, so doStat is reached only through its click.
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            // btnPre and btnNext are stored but get no handler in this method.
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            this.btnLine = base.GetControl<Button>("btnLine");
            this.btnColorSizeMx = base.GetControl<Button>("btnColorSizeMx");
            // The cast must find a UBuySaleSaveCountAction; any other type throws before a click
            // is hooked.
            UBuySaleSaveCountAction owner = (UBuySaleSaveCountAction) base.Action;
            button.Click += new EventHandler(owner.doStat);
            this.btnLine.Click += new EventHandler(owner.doShowLine);
            this.btnColorSizeMx.Click += new EventHandler(owner.doShowColorSizeMx);
        }

        internal DateEdit startdate { get; set; }
        internal DateEdit enddate { get; set; }
        internal XWSelectorEdit sPtype { get; set; }
        internal XWSelectorEdit Branch { get; set; }
        internal XWSelectorEdit sKtype { get; set; }
        internal XWGrid grid { get; set; }
        internal XWPrevLayerButton btnPre { get; set; }
        internal XWNextLayerButton btnNext { get; set; }
        internal Button btnLine { get; set; }
        internal Button btnColorSizeMx { get; set; }
    }
}
