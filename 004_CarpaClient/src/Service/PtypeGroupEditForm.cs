/*
 * Looks up two hidden fields, the grid, the group name editor and three buttons by their layout
 * names. The first button and Enter in the name editor call doAdd, the second button calls doDel
 * and the third calls doOk.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Service
{
    #region PtypeGroupEditForm
    /// <summary>
    ///  品名分组编辑 View
    /// </summary>
    public class PtypeGroupEditForm : Form
    {
        internal HiddenField ptypeid;
        internal HiddenField groupid;
        internal XWGrid grid;
        internal TextEdit groupname;

        /// <summary>
        /// Initializes the action.
        /// </summary>
        protected override void InitializeAction()
        {
            this.ptypeid = GetControl<HiddenField>("ptypeid");
			this.groupid = GetControl<HiddenField>("groupid");
			this.grid = GetControl<XWGrid>("grid");
			Button __button1 = GetControl<Button>("__button1"); 
			Button __button2 = GetControl<Button>("__button2"); 
			this.groupname = GetControl<TextEdit>("groupname");
			Button __button3 = GetControl<Button>("__button3"); 
                var __action = (PtypeGroupEditAction)Action;
                __button1.Click += __action.doAdd;
                __button2.Click += __action.doDel;
                // Enter in the name editor calls the same doAdd as the first button, so doAdd's
                // signature must fit both the EnterPress delegate and the Click delegate.
                this.groupname.EnterPress += __action.doAdd;
                __button3.Click += __action.doOk; 
        }

    }
    #endregion
}
