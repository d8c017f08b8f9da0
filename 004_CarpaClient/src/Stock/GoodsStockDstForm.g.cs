namespace CarpaClient.Stock {
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class GoodsStockDstForm : Form {
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit mKtype;
        internal CheckBox Showzero;
        internal DropDownEdit priceType;
        internal SelectorEdit Kgroup;
        internal XWSelectorEdit sPtype;
        internal TextEdit EntryCode;
        internal HiddenField AllStockViewPower;
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.mKtype = this.GetControl<XWSelectorEdit>("mKtype");
            this.Showzero = this.GetControl<CheckBox>("Showzero");
            this.priceType = this.GetControl<DropDownEdit>("priceType");
            this.Kgroup = this.GetControl<SelectorEdit>("Kgroup");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.EntryCode = this.GetControl<TextEdit>("EntryCode");
            Button item = this.GetControl<Button>("__button1");
            this.AllStockViewPower = this.GetControl<HiddenField>("AllStockViewPower");
            this.grid = this.GetControl<XWGrid>("grid");
            Button button2 = this.GetControl<Button>("__button2");
            Button button3 = this.GetControl<Button>("__button3");
            Button button = this.GetControl<Button>("__button4");
            GoodsStockDstAction action = (GoodsStockDstAction) this.Action;
            this.Kgroup.ButtonClick += new EventHandler(action.KGroupClick);
            item.Click += new EventHandler(action.ShowData);
            button2.Click += new EventHandler(action.ShowList);
            button3.Click += new EventHandler(action.ShowDetail);
            button.Click += new EventHandler(action.ShowBillDetail);
        }
    }
}
