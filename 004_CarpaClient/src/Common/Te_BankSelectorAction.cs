/*
 * Runs a selector page over a paged grid: the search box refreshes the grid with a search
 * parameter, and confirming stores the selected row in ReturnValue and closes the form. Adding
 * opens a modal edit page and then refreshes the grid. The add button's enabled state comes from
 * the LIMIT_TELLER__FINANCIALINSTITUTION_ADD permission flag, which is read in Initialize.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    public class Te_BankSelectorAction : PageAction<Te_BankSelectorForm, Te_BankSelectorServiceProxy>
    {
        public Te_BankSelectorAction(Te_BankSelectorForm form) : base(form) { }
        public Te_BankSelectorAction() : base() { }
        protected override Te_BankSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<Te_BankSelectorForm>("Common/Te_BankSelector.gaml");
        }

        public IHashObject ReturnValue { get; private set; }

        public override void Initialize()
        {
            base.Initialize();

            Form.btnAdd.IsEnabled = Limit.LIMIT_TELLER__FINANCIALINSTITUTION_ADD;
        }

        #region Form事件

        internal void doFilter(object sender, System.EventArgs e)
        {
            IHashObject query_params = new HashObject();
            query_params["search"] = Convert.ToString(Form.search.Value);
            this.Form.grid.Pager.Refresh(query_params);
        }

        internal void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            // With no row selected, nothing is returned and the form stays open.
            if (rowdata == null)
                return;

            ReturnValue = rowdata;

            this.Form.DoOk();
        }

        internal void doAdd(object sender, System.EventArgs e)
        {
            //根据选中的数据得到初始数据

            IHashObject rowdata = this.Form.grid.SelectedRowData;

            IHashObject returndata = new HashObject();
            // The new record's usercode is proposed from the selected row's usercode through
            // AutoNumber, or left empty when no row is selected; type is fixed at 1.
            returndata["usercode"] = rowdata == null ? "" : BaseUtilsClient.AutoNumber(rowdata["usercode"].ToString());
            returndata["type"] = 1;

            PageAction f = ObjFty.New<Base.Te_BankEditAction>();
            f.PageParams = returndata;

            f.ExecuteModal();
            // After the modal edit page closes, doClosedRefreshPage receives the grid and the edit
            // action in order to refresh the grid.
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, f);
        }

        #endregion
    }
}
