/*
 * Manages a grid of platform suppliers and their relation to local units. DoSearch takes criteria
 * from a modal input dialog and re-queries the grid. doLoadBtype asks the service to download
 * suppliers and refreshes the grid after the success message. doRelationBtype opens a unit
 * selector for the selected supplier, and its Ok event refreshes the grid through
 * SelectBtypeAfter.
 */
namespace CarpaClient.Belvovel
{
    using System;
    using System.ComponentModel;
    using System.Windows.Controls;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer;
    using CarpaServer.Common;
    using CarpaServer.Belvovel.Proxy;
    using CarpaClient.Utils;
    using Carpa.Net;

    public class BtypeRelationAction : PageAction<BtypeRelationForm, BtypeRelationServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoSearch(object sender, EventArgs e)
        {
            PageAction action = ObjFty.New<BtypeRelationInputAction>();
            // notre is set on the dialog's parameters before it is shown.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var selectedParams = action.Form.SaveData();
                // Null is passed for both string arguments along with the dialog's saved data.
                GridPagerRefresh.doGridPagerRefresh(selectedParams, null, null, this.Form.grid);
            };
        }

        internal void doLoadBtype(object sender, EventArgs e)
        {
            Service.GetSuppliers(isOk =>
            {
                // A false result from the service is handed to CheckError with the download-failed
                // message.
                UIUtils.CheckError(!isOk, "下载失败");
                MessageBox.Show("下载成功！", () =>
                {
                    // The grid reloads only after the success message box is closed.
                    this.Form.grid.Pager.Refresh();
                });
            });
        }

        internal void doRelationBtype(object sender, EventArgs e) 
        {
            IHashObject selectedData = this.Form.grid.SelectedRowData;
            // A null selection is replaced by an empty object, so one Count check covers both no
            // row and an empty row.
            selectedData = selectedData ?? new HashObject();
            UIUtils.CheckError(selectedData.Count == 0,"请选择平台供货商！");
            PageAction action = ObjFty.New<BelvovelBtypeSelectAction>();
            // The selected supplier's id and name are passed to the selector page.
            action.PageParams["merchantid"] = selectedData["merchantid"];
            action.PageParams["merchantname"] = selectedData["merchantname"];
            action.ExecuteModal();
            // SelectBtypeAfter reloads the grid after a unit is chosen.
            action.Form.Ok += SelectBtypeAfter;
        }

        private void SelectBtypeAfter(Object sender, CancelEventArgs e)
        { 
            this.Form.grid.Pager.Refresh();   
        }
        public BtypeRelationAction(BtypeRelationForm form) : base(form) { }
        public BtypeRelationAction() { }
        protected override BtypeRelationForm CreateForm() { return GamlReader.LoadForm<BtypeRelationForm>("Belvovel/BtypeRelation.gaml"); }
    }

}
