namespace CarpaClient.Account {
    
    
    public partial class LicenceQueryForm : Galbenia.Windows.Controls.Form {
    }
}
