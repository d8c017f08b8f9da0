/*
 * Wires a form of three text editors and three buttons to CreateVirtualDirectoryAction. Both
 * browse buttons run DoBrowseForServerFolder, and the button held in a local runs doConfirm.
 */
namespace CarpaClient.Tray {
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public class CreateVirtualDirectoryForm : Form {
        
        internal TextEdit VirtualDir;
        internal TextEdit SourcePath;
        /// <summary>
        /// btnedFolder and btnedFolder1 are subscribed to the same method. Which button was clicked
        /// can be told only from the event's sender.
        /// </summary>
        internal Button btnedFolder;
        internal TextEdit DestinationPath;
        internal Button btnedFolder1;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.VirtualDir = base.GetControl<TextEdit>("VirtualDir");
            this.SourcePath = base.GetControl<TextEdit>("SourcePath");
            this.btnedFolder = base.GetControl<Button>("btnedFolder");
            this.DestinationPath = base.GetControl<TextEdit>("DestinationPath");
            this.btnedFolder1 = base.GetControl<Button>("btnedFolder1");
            Button __button1 = base.GetControl<Button>("__button1");
            // The cast throws InvalidCastException unless Action is a
            // CreateVirtualDirectoryAction.
            CreateVirtualDirectoryAction action = ((CreateVirtualDirectoryAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnedFolder)).Click += new System.EventHandler(action.DoBrowseForServerFolder);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnedFolder1)).Click += new System.EventHandler(action.DoBrowseForServerFolder);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doConfirm);
        }
    }
}
