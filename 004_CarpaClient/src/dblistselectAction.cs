/*
 * A modal picker for an account set. The grid is bounded to 300–400 wide and 100–300 high, and
 * clicking a row stores that row's "name" in selectdblist before DoOk raises the form's Ok, where
 * the caller reads it.
 */
namespace CarpaClient {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using Carpa.Net;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Proxy = CarpaServer.Proxy;

    public class dblistselectAction : PageAction<dblistselectForm, Proxy.dblistselectServiceProxy> {

        /// <summary>
        /// Null until a row is clicked; callers read it from their Ok handler.
        /// </summary>
        public string selectdblist;
        public override void Initialize() {
            base.Initialize();
            this.Form.grid.MinWidth = 300;
            this.Form.grid.MaxWidth = 400;
            this.Form.grid.MinHeight = 100;
            this.Form.grid.MaxHeight = 300;
        }

        internal void doClick(object sender, EventArgs e) {
            selectdblist = this.Form.grid.SelectedRowData.GetValue<string>("name");
            this.Form.DoOk();
        }

        public dblistselectAction(dblistselectForm form)
            : base(form) { }

        public dblistselectAction() { }

        protected override dblistselectForm CreateForm() {
            return GamlReader.LoadForm<dblistselectForm>("dblistselect.gaml");
        }
    }
}
