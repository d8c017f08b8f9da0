/*
 * Drives a two-grid page for BCTypePHRuleSetAction. GroupGrid and DetailGrid are kept in fields.
 * Changes of the group selection and group double-clicks both call onChanged, and four buttons map
 * to AddGroup, EditGroup, DelGroup and Selected.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.PH
{
    /// <summary>
    /// BCTypePHRuleSetForm
    /// </summary>
    public class BCTypePHRuleSetForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.XWGrid GroupGrid;
        internal Galbenia.Windows.Controls.XWGrid DetailGrid;
        #endregion


        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            GroupGrid = GetControl<Galbenia.Windows.Controls.XWGrid>("GroupGrid");
            DetailGrid = GetControl<Galbenia.Windows.Controls.XWGrid>("DetailGrid");
            // The four buttons are looked up by the layout names __button1 to __button4, and each
            // name decides which action method its button gets.
            Galbenia.Windows.Controls.Button btnAddGroup = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button btnEditGroup = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button btnDelGroup = GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button btnSelected = GetControl<Galbenia.Windows.Controls.Button>("__button4");

            BCTypePHRuleSetAction action = (BCTypePHRuleSetAction)Action;
            // SelectionChanged and RowDoubleClick share onChanged, so a double-click reruns the
            // same code as moving the selection.
            GroupGrid.SelectionChanged += new System.EventHandler(action.onChanged);
            GroupGrid.RowDoubleClick += new System.EventHandler(action.onChanged);
            btnAddGroup.Click += new System.EventHandler(action.AddGroup);
            btnEditGroup.Click += new System.EventHandler(action.EditGroup);
            btnDelGroup.Click += new System.EventHandler(action.DelGroup);
            btnSelected.Click += new System.EventHandler(action.Selected);
        }
        #endregion
    }
}
