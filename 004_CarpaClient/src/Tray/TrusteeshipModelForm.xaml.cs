/*
 * Wires this form to its action: InitializeAction finds six named controls in the markup, stores
 * them in fields, and hooks the action's row handler to the directory grid's selection changes.
 */
namespace CarpaClient.Tray
{
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;


    [FormAction("托管模式", "./Codes/TrusteeshipModelForm.xaml", typeof(TrusteeshipModelForm))]
    public class TrusteeshipModelForm : Form
    {
        // The controls TrusteeshipModelAction reads, found by the names it uses.
        internal Galbenia.Windows.Controls.DataGrid VirtualDirectoryGrid;
        internal Galbenia.Windows.Controls.DataGrid gridata;
        internal TextEdit DogNumber;
        internal TextEdit PollCode;
        /// <summary>
        /// The new modifier hides an inherited RegisterName member, so code using this form type
        /// gets the TextEdit.
        /// </summary>
        internal new TextEdit RegisterName;
        internal HiddenField hdCurrentDirectory;

        protected override void InitializeAction()
        {
            VirtualDirectoryGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("VirtualDirectoryGrid");
            gridata = GetControl<Galbenia.Windows.Controls.DataGrid>("gridata");
            DogNumber = GetControl<TextEdit>("DogNumber");
            PollCode = GetControl<TextEdit>("PollCode");
            RegisterName = GetControl<TextEdit>("RegisterName");
            hdCurrentDirectory = GetControl<HiddenField>("hdCurrentDirectory");
            TrusteeshipModelAction action = (TrusteeshipModelAction)this.Action;
            // Only this one event is subscribed; the other controls are stored but not wired here.
            VirtualDirectoryGrid.SelectionChanged += new System.EventHandler(action.doVirtualDirectoryGridSelectionRow);
        }
    }
}
