namespace CarpaClient.Auditing {
    
    
    public partial class EditProcessForm : Galbenia.Windows.Controls.Form {
    }
}
