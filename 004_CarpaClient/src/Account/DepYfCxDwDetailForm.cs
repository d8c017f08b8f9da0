namespace CarpaClient.Account {
    
    
    public partial class DepYfCxDwDetailForm : Galbenia.Windows.Controls.Form {
    }
}
