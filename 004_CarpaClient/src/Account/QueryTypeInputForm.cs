namespace CarpaClient.Account {
    
    
    public partial class QueryTypeInputForm : Galbenia.Windows.Controls.Form {
    }
}
