namespace CarpaClient.LendBorrow {
    using Galbenia.Windows.Controls;
    
    
    public class LendBorrowUpdateCommentForm : Galbenia.Windows.Controls.Form {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            LendBorrowUpdateCommentAction action = ((LendBorrowUpdateCommentAction)(this.Action));
        }
    }
}
