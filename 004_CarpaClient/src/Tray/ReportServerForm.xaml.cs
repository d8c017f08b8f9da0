/*
 * Shows a grid with an add button: a drop-down column inside the grid and the AddServer button are
 * wired to a ReportServerAction.
 */
namespace CarpaClient.Tray
{
    using Galbenia.Windows.Controls;
    using System;

    public class ReportServerForm : Form
    {
        internal Label dbLabel;
        internal XWGrid grid;
        internal Button AddServer;

        public ReportServerForm()
        {
        }

        protected override void InitializeAction()
        {
            this.dbLabel = base.GetControl<Label>("dbLabel");
            this.grid = base.GetControl<XWGrid>("grid");
            // The column is fetched by a name string that embeds the grid's name and is kept only
            // in a local. Its Change event passes ColumnChangeEventArgs to ChangeServer.
            DropDownColumn dropDownColumn = base.GetControl<DropDownColumn>("__卍grid卍dropDownColumn1");
            this.AddServer = base.GetControl<Button>("AddServer");
            ReportServerAction action = (ReportServerAction) base.Action;
            dropDownColumn.Change += new System.EventHandler<ColumnChangeEventArgs>(action.ChangeServer);
            this.AddServer.Click += new System.EventHandler(action.AddServerClick);
        }
    }
}
