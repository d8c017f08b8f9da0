namespace CarpaClient.Account {
    
    
    public partial class CheckeSkAtypeSelectorForm : Galbenia.Windows.Controls.Form {
    }
}
