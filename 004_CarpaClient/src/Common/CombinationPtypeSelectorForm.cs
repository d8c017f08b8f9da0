/*
 * Looks up a selection form's grid from its XML layout and routes both a row double-click and the
 * click of its one button to CombinationPtypeSelectorAction.doBtnSelectClick. The two gestures
 * therefore run the same method, and the only difference between them is the sender and event
 * arguments passed in.
 */
namespace CarpaClient.Common {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    
    /// <summary>
    /// CombinationPtypeSelectorForm
    /// </summary>
    public class CombinationPtypeSelectorForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWGrid Grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        // 从 XML 中初始化布局。
        protected override void InitializeAction() {
            this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CombinationPtypeSelectorAction action = ((CombinationPtypeSelectorAction)(this.Action));
            this.Grid.RowDoubleClick += new System.EventHandler(action.doBtnSelectClick);
            button1.Click += new System.EventHandler(action.doBtnSelectClick);
        }
    }
}
