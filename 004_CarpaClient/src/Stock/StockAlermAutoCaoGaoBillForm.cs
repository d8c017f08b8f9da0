using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 库存报警自动生成草稿: the warehouse (ktypeFullName, filled from the opener's ktypeid when the
    /// form has loaded), the employee, the kind of draft (ntype "2" reads rad1-rad4/rad13, any other
    /// rad5-rad8/rad14-rad17), the unit (rad9-rad12) and the chk option, as
    /// StockAlermAutoCaoGaoBillAction reads them; rad17 and its spacer show only with branches.
    /// </summary>
    public class StockAlermAutoCaoGaoBillForm : Form
    {
        internal HiddenField ntype;
        internal XWSelectorEdit ktypeFullName;
        internal XWSelectorEdit etypeFullName;
        internal RadioButton rad1;
        internal RadioButton rad2;
        internal RadioButton rad3;
        internal RadioButton rad4;
        internal RadioButton rad5;
        internal RadioButton rad6;
        internal RadioButton rad7;
        internal RadioButton rad8;
        internal RadioButton rad9;
        internal RadioButton rad10;
        internal RadioButton rad11;
        internal RadioButton rad12;
        internal RadioButton rad13;
        internal RadioButton rad14;
        internal RadioButton rad15;
        internal RadioButton rad16;
        internal RadioButton rad17;
        internal HSpacer rad17hs;
        internal CheckBox chk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.ntype = this.GetControl<HiddenField>("ntype");
            this.ktypeFullName = this.GetControl<XWSelectorEdit>("ktypeFullName");
            this.etypeFullName = this.GetControl<XWSelectorEdit>("etypeFullName");
            this.rad1 = this.GetControl<RadioButton>("rad1");
            this.rad2 = this.GetControl<RadioButton>("rad2");
            this.rad3 = this.GetControl<RadioButton>("rad3");
            this.rad4 = this.GetControl<RadioButton>("rad4");
            this.rad5 = this.GetControl<RadioButton>("rad5");
            this.rad6 = this.GetControl<RadioButton>("rad6");
            this.rad7 = this.GetControl<RadioButton>("rad7");
            this.rad8 = this.GetControl<RadioButton>("rad8");
            this.rad9 = this.GetControl<RadioButton>("rad9");
            this.rad10 = this.GetControl<RadioButton>("rad10");
            this.rad11 = this.GetControl<RadioButton>("rad11");
            this.rad12 = this.GetControl<RadioButton>("rad12");
            this.rad13 = this.GetControl<RadioButton>("rad13");
            this.rad14 = this.GetControl<RadioButton>("rad14");
            this.rad15 = this.GetControl<RadioButton>("rad15");
            this.rad16 = this.GetControl<RadioButton>("rad16");
            this.rad17 = this.GetControl<RadioButton>("rad17");
            this.rad17hs = this.GetControl<HSpacer>("rad17hs");
            this.chk = this.GetControl<CheckBox>("chk");
            Button button1 = this.GetControl<Button>("__button1");
            StockAlermAutoCaoGaoBillAction action = (StockAlermAutoCaoGaoBillAction)this.Action;
            this.Loaded += new EventHandler(action.DoFormLoaded);
            button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
