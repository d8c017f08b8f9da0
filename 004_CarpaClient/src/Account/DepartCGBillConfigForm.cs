namespace CarpaClient.Account {
    
    
    public partial class DepartCGBillConfigForm : Galbenia.Windows.Controls.Form {
    }
}
