namespace CarpaClient.Stock {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class BarCodeRelevanceForm : Form {
        
        internal XWGrid Grid;
        
        internal HSpacer printPannel;
        
        internal Button btnAdd;

        internal HSpacer hsCustom;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Grid = this.GetControl<XWGrid>("Grid");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.btnAdd = this.GetControl<Button>("btnAdd");
            this.hsCustom = this.GetControl<HSpacer>("hsCustom");
            BarCodeRelevanceAction that = ((BarCodeRelevanceAction)(base.Action));
            this.Grid.CellBeginEdit += that.docellbegin;
            this.btnAdd.Click += that.doAdd;
        }
    }
}
