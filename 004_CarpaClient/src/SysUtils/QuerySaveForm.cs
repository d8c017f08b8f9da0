/*
 * Looks up a QueryName text box and an IsPublic checkbox by name and stores each in a field. It
 * casts the form's Action to QuerySaveAction, and no event handler is attached in this method.
 */
#pragma warning disable 1591

namespace CarpaClient.SysUtils {
    
    
    /// <summary>
    /// QuerySaveForm
    /// </summary>
    public class QuerySaveForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.TextEdit QueryName;
        
        internal global::Galbenia.Windows.Controls.CheckBox IsPublic;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.QueryName = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("QueryName");
            this.IsPublic = this.GetControl<global::Galbenia.Windows.Controls.CheckBox>("IsPublic");
            QuerySaveAction __action = ((QuerySaveAction)(this.Action));
        }
    }
}

#pragma warning restore 1591
