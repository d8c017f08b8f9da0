namespace CarpaClient.Account {
    
    
    public partial class DepYfCxDwListForm : Galbenia.Windows.Controls.Form {
    }
}
