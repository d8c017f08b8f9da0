/*
 * Wires a plug-in authorization form to Plug_AuthorizeManageAction. The hidden etypeid field, two
 * grids and a drop-down are fetched by name. Row double-clicks on each grid and the drop-down's
 * Change event go to three separate handlers.
 */
namespace CarpaClient.Plug
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;

    public class Plug_AuthorizeManageForm : Form
    {
        internal HiddenField etypeid;
        internal XWGrid GridPlugView;
        internal DropDownEdit PlugList;
        internal XWGrid GridQXList;

        protected override void InitializeAction()
        {
            this.etypeid = base.GetControl<HiddenField>("etypeid");
            this.GridPlugView = base.GetControl<XWGrid>("GridPlugView");
            this.PlugList = base.GetControl<DropDownEdit>("PlugList");
            this.GridQXList = base.GetControl<XWGrid>("GridQXList");
            Plug_AuthorizeManageAction action = (Plug_AuthorizeManageAction)base.Action;
            this.GridPlugView.RowDoubleClick += new EventHandler(action.onPlugDoubleClick);
            // Changing the selected entry in PlugList calls SelectPlugChange, while each grid
            // keeps its own double-click handler.
            this.PlugList.Change += new EventHandler(action.SelectPlugChange);
            this.GridQXList.RowDoubleClick += new EventHandler(action.onQXDoubleClick);
        }
    }
}
