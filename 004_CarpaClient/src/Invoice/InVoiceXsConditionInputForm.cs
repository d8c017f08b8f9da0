namespace CarpaClient.Invoice {
    
    
    public partial class InVoiceXsConditionInputForm : Galbenia.Windows.Controls.Form {
    }
}
