using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    /// <summary>
    /// Opens a page from another page (in the page area or as a dialog, with the parameters it is
    /// opened with), and refreshes a page's grid once a page opened from it is done.
    /// </summary>
    public class ActionFormEvent
    {
        public void doExecuteMDI(PageAction action, Form owner)
        {
            doExecuteMDI(action, null, owner);
        }

        /// <summary>
        /// Shows the page in the page area of the main window, opened with data.
        /// </summary>
        public void doExecuteMDI(PageAction action, IHashObject data, Form owner)
        {
            SetParams(action, data);
            action.ExecuteMDI();
        }

        public void doExecuteModal(PageAction action, Form owner)
        {
            doExecuteModal(action, null, owner);
        }

        /// <summary>
        /// Shows the page as a dialog over owner, opened with data.
        /// </summary>
        public void doExecuteModal(PageAction action, IHashObject data, Form owner)
        {
            SetParams(action, data);
            action.ExecuteModal(owner);
        }

        /// <summary>
        /// Shows the page in the page area and closes owner (a condition dialog that opens its
        /// report).
        /// </summary>
        public void doExecuteMdiClose(PageAction action, IHashObject data, Form owner)
        {
            doExecuteMDI(action, data, owner);
            if (owner != null) owner.Close();
        }

        /// <summary>
        /// Shows the page as a dialog and closes owner.
        /// </summary>
        public void doExecuteModalClose(PageAction action, IHashObject data, Form owner)
        {
            doExecuteModal(action, data, owner);
            if (owner != null) owner.Close();
        }

        /// <summary>
        /// Refreshes grid once the form of action closes.
        /// </summary>
        public void doClosedRefreshPage(DataGrid grid, PageAction action)
        {
            action.Form.Closed += delegate { RefreshGrid(grid); };
        }

        /// <summary>
        /// Refreshes grid once the form of action closes, and puts the focus back on the row at
        /// selectedRowIndex once the page is in again.
        /// </summary>
        public void doClosedRefreshPage(DataGrid grid, PageAction action, int selectedRowIndex)
        {
            action.Form.Closed += delegate
            {
                if (grid.HasPager) grid.Pager.RefreshPage(delegate { grid.SetSelectedRowIndex(selectedRowIndex); });
                else RefreshGrid(grid);
            };
        }

        /// <summary>
        /// Refreshes grid once the form of action is confirmed with OK.
        /// </summary>
        public void doOkRefreshPage(DataGrid grid, PageAction action)
        {
            action.Form.Ok += delegate { RefreshGrid(grid); };
        }

        /// <summary>
        /// Refreshes grid once the form of action (a page of TForm on TService) is confirmed with
        /// OK, and puts the focus back on the row at selectedRowIndex once the page is in again.
        /// </summary>
        public void doOkRefreshPage<TForm, TService>(DataGrid grid, PageAction action, int selectedRowIndex)
            where TForm : Form
        {
            action.Form.Ok += delegate
            {
                if (grid.HasPager) grid.Pager.RefreshPage(delegate { grid.SetSelectedRowIndex(selectedRowIndex); });
                else RefreshGrid(grid);
            };
        }

        static void SetParams(PageAction action, IHashObject data)
        {
            if (data != null) data.CopyTo(action.PageParams);
        }

        /// <summary>
        /// Fetches the grid's page again from its pager, or, for a grid without one, reloads the
        /// data of the page that holds it.
        /// </summary>
        internal static void RefreshGrid(DataGrid grid)
        {
            if (grid.HasPager) grid.Pager.RefreshPage();
            else if (grid.Form != null && grid.Form.Action != null) grid.Form.Action.Refresh();
        }
    }
}
