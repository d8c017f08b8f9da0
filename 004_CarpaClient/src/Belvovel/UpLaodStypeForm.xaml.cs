/*
 * Connects a grid, a search button and an upload button to an UpLaodStypeAction: the buttons'
 * Click events go to DoSearch and doUpLoadStype, and the grid is stored but gets no handler here.
 */
namespace CarpaClient.Belvovel
{
    using Galbenia.Windows.Controls;
    using System;

    public class UpLaodStypeForm : Form
    {
        internal XWGrid grid;
        internal Button btnSearch;
        internal Button UpLoadStype;

        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnSearch = base.GetControl<Button>("btnSearch");
            this.UpLoadStype = base.GetControl<Button>("UpLoadStype");
            UpLaodStypeAction action = (UpLaodStypeAction) base.Action;
            this.btnSearch.Click += new System.EventHandler(action.DoSearch);
            this.UpLoadStype.Click += new System.EventHandler(action.doUpLoadStype);
        }
    }
}
