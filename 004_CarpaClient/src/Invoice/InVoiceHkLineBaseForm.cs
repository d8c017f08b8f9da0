namespace CarpaClient.Invoice {
    
    
    public partial class InVoiceHkLineBaseForm : Galbenia.Windows.Controls.Form {
    }
}
