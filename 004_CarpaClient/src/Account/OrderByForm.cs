namespace CarpaClient.Account {
    
    
    public partial class OrderByForm : Galbenia.Windows.Controls.Form {
    }
}
