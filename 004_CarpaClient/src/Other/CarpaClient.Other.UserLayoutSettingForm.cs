/*
 * Fetches a two-page tab control and hands its buttons to a UserLayoutSettingAction.
 * HeaderCustomizePage holds optionsBox, the GraspGrid HeaderGrid and the MatchInfo and ModifyField
 * buttons. DisplayHeaderPage holds displayOptionsBox, the XWGrid DisplayHeaderGrid and the Add,
 * Modify and Delete display-field buttons. Only button clicks are subscribed, six in all, each to
 * its own handler. The list boxes and grids are read and changed from within those handlers
 * through the fields. Exit is fetched but gets no handler here.
 */
using System;

namespace CarpaClient.Other {
    
    
    public class UserLayoutSettingForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// tab and the two TabPage fields are fetched in the same order as the controls placed on
        /// each page.
        /// </summary>
        internal Galbenia.Windows.Controls.PageControl tab;
        
        internal Galbenia.Windows.Controls.TabPage HeaderCustomizePage;
        
        internal Galbenia.Windows.Controls.ListBox optionsBox;
        
        internal GraspControls.GraspGrid HeaderGrid;
        
        internal GraspControls.GraspButton MatchInfo;
        
        internal GraspControls.GraspButton ModifyField;
        
        internal Galbenia.Windows.Controls.TabPage DisplayHeaderPage;
        
        internal Galbenia.Windows.Controls.ListBox displayOptionsBox;
        
        /// <summary>
        /// This page uses an XWGrid, while the first page uses a GraspGrid, so the code that fills
        /// and reads each grid is not interchangeable.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid DisplayHeaderGrid;
        
        /// <summary>
        /// These three display-field buttons are plain Button controls, unlike the GraspButton
        /// controls used on the first page and for Save.
        /// </summary>
        internal Galbenia.Windows.Controls.Button AddDisplayField;
        
        internal Galbenia.Windows.Controls.Button ModifyDisplayField;
        
        internal Galbenia.Windows.Controls.Button DeleteDisplayField;
        
        internal GraspControls.GraspButton Save;
        
        internal GraspControls.GraspCancelButton Exit;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.tab = this.GetControl<Galbenia.Windows.Controls.PageControl>("tab");
            this.HeaderCustomizePage = this.GetControl<Galbenia.Windows.Controls.TabPage>("HeaderCustomizePage");
            this.optionsBox = this.GetControl<Galbenia.Windows.Controls.ListBox>("optionsBox");
            this.HeaderGrid = this.GetControl<GraspControls.GraspGrid>("HeaderGrid");
            this.MatchInfo = this.GetControl<GraspControls.GraspButton>("MatchInfo");
            this.ModifyField = this.GetControl<GraspControls.GraspButton>("ModifyField");
            this.DisplayHeaderPage = this.GetControl<Galbenia.Windows.Controls.TabPage>("DisplayHeaderPage");
            this.displayOptionsBox = this.GetControl<Galbenia.Windows.Controls.ListBox>("displayOptionsBox");
            this.DisplayHeaderGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("DisplayHeaderGrid");
            this.AddDisplayField = this.GetControl<Galbenia.Windows.Controls.Button>("AddDisplayField");
            this.ModifyDisplayField = this.GetControl<Galbenia.Windows.Controls.Button>("ModifyDisplayField");
            this.DeleteDisplayField = this.GetControl<Galbenia.Windows.Controls.Button>("DeleteDisplayField");
            this.Save = this.GetControl<GraspControls.GraspButton>("Save");
            this.Exit = this.GetControl<GraspControls.GraspCancelButton>("Exit");
            // The cast throws InvalidCastException unless Action is a UserLayoutSettingAction.
            CarpaClient.Other.UserLayoutSettingAction attachedAction = ((CarpaClient.Other.UserLayoutSettingAction)(this.Action));
            this.MatchInfo.Click += new System.EventHandler(attachedAction.MatchInfoButtonClick);
            this.ModifyField.Click += new System.EventHandler(attachedAction.ModifyFieldButtonClick);
            this.AddDisplayField.Click += new System.EventHandler(attachedAction.AddDisplayFieldButtonClick);
            this.ModifyDisplayField.Click += new System.EventHandler(attachedAction.ModifyDisplayFieldButtonClick);
            this.DeleteDisplayField.Click += new System.EventHandler(attachedAction.DeleteDisplayFieldButtonClick);
            // Save is the only subscription outside the two pages.
            this.Save.Click += new System.EventHandler(attachedAction.SaveClick);
        }
    }
}
