namespace CarpaClient.Tray
{
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;


    /// <summary>
    /// Registers the form by title and XAML path; renaming or moving the markup breaks this
    /// binding.
    /// </summary>
    [FormAction("托管模式", "./Codes/TrusteeshipModelForm.xaml", typeof(TrusteeshipModelForm))]
    public class TrusteeshipModelForm : Form
    {
    }
}    
