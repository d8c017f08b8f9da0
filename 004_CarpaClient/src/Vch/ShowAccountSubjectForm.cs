/*
 * Binds the labAccountSubject label to an internal field and casts Action to
 * ShowAccountSubjectAction, with no events wired, so the label is reachable only through that
 * field.
 */
namespace CarpaClient.vch
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    
    public class ShowAccountSubjectForm : Form
    {

        internal Label labAccountSubject;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.labAccountSubject = this.GetControl<Label>("labAccountSubject");
            ShowAccountSubjectAction action = ((ShowAccountSubjectAction)(this.Action));
        }
    }
}
