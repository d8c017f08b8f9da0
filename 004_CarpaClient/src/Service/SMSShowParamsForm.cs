using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    /// <summary>
    /// Shows the parameters a short-message template can use (SMSShowParamsAction fills
    /// SMSTemplateParmas from the server's "content").
    /// </summary>
    public class SMSShowParamsForm : Form
    {
        internal TextEdit SMSTemplateParmas;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            SMSTemplateParmas = GetControl<TextEdit>("SMSTemplateParmas");
        }
    }
}
