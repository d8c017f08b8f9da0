namespace CarpaClient.Common {
    
    
    public partial class MultAtypeSelectorForm : Galbenia.Windows.Controls.Form {
    }
}
