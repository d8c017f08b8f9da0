/*
 * Lets the user pick a fee type from a paged, filterable grid. The chosen row is returned through
 * ReturnRowData when the form closes as OK. The add button opens a fee edit dialog. Whether it
 * shows depends on a condition parameter and a permission, and it is hidden while a filter is
 * entered.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.CarMgr.Proxy;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Plug;

namespace CarpaClient.CarMgr {
    public class FeeTypeSelectorAction : PageAction<FeeTypeSelectorForm, FeeTypeSelectorServiceProxy> {
        /// <summary>
        /// Records whether the add button may be shown at all, so doFilter toggles it only when
        /// this is allowed.
        /// </summary>
        private bool btnAddVisible = true;

        public IHashObject ReturnRowData { get; set; }

        public override void Initialize() {
            base.Initialize();
            // In condition mode the add button is hidden and btnAddVisible is cleared, so
            // clearing the filter keeps the button hidden.
            if (PageParams.GetValue<string>("condition") == "condition") {
                Form.btnAdd.IsVisible = false;
                btnAddVisible = false;
            } else {
                bool addVisible = Limit.LIMIT_AUTO_CAREXPENSE_TYPE_NEW;
                Form.btnAdd.IsVisible = addVisible;
                Form.HSpacerAdd.IsVisible = addVisible;
                // The flag is read back from the button, so it matches the permission result used
                // above.
                btnAddVisible = Form.btnAdd.IsVisible; 
            }
          
        }

        public void doFeeType(object sender, EventArgs e) {
            PageAction childAction = ObjectFactory.Create<PageAction>(typeof(FeeEditAction));
            childAction.PageParams["enableEdit"] = true;
            childAction.ExecuteModal();
            childAction.Form.Closed += new EventHandler(
                delegate(object sender1, EventArgs e1) {
                    // The current page index is kept, so the grid reloads the same page after the
                    // edit dialog closes, for example staying on page 3 rather than returning to
                    // the first page.
                    int selcted = Form.grid.Pager.PageIndex;
                    Form.grid.Pager.RefreshPage(selcted);
                }
            );
        }

        public void doRowDblClick(object sender, EventArgs e) {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            ReturnRowData = row;
            Form.DoOk();
        }


        public void doBtnSelectClick(object sender, EventArgs e) {
            doRowDblClick(sender, e);
        }

        public void doFilter(object sender, EventArgs e) {
            string filter = Convert.ToString(Form.filter.Value);
            if (btnAddVisible)
                Form.btnAdd.IsVisible = string.IsNullOrEmpty(filter);
            // An empty filter also clears the grid's layer before the reload. The filter key is
            // still sent, holding an empty string.
            if (string.IsNullOrEmpty(filter))
                Form.grid.ClearLayer();
            IHashObject paging = new HashObject();
            paging["filter"] = filter;
            Form.grid.Pager.Refresh(paging);


        }

        #region 构造函数
        public FeeTypeSelectorAction(FeeTypeSelectorForm form) : base(form) { }
        public FeeTypeSelectorAction() : base() { }
        #endregion

        protected override FeeTypeSelectorForm CreateForm() {
            return GamlReader.LoadForm<FeeTypeSelectorForm>("CarMgr/FeeTypeSelector.gaml");
        }
    }
}
