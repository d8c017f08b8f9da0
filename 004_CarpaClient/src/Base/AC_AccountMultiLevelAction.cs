using System;
using System.Collections;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    /// <summary>
    /// 会计科目权限: the operators (etypeid, efullname) and their account rights
    /// (AC_AccountMultiLevelService). Add and show open AC_AccountMultiLevelEditAction, the edit
    /// page of its pair, for the selected operator (its title "add", or another title to see the
    /// rights given); the branch rights open AC_AccountStypeEditAction; have-all and delete go to
    /// the service's AllAccount and DeleteAccount.
    /// </summary>
    public class AC_AccountMultiLevelAction : PageAction<AC_AccountMultiLevelForm, AC_AccountMultiLevelServiceProxy>
    {
        public AC_AccountMultiLevelAction(AC_AccountMultiLevelForm form)
            : base(form)
        {
        }

        public AC_AccountMultiLevelAction()
        {
        }

        protected override AC_AccountMultiLevelForm CreateForm()
        {
            return GamlReader.LoadForm<AC_AccountMultiLevelForm>("Base/AC_AccountMultiLevel.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Branch rights exist only where branches are used, as the edit page reads them.
            Form.btnAddStypeNew.IsVisible = SysData.IfSType;
            Form.hpaddstypenew.IsVisible = SysData.IfSType;
            RefreshGrid();
        }

        private void RefreshGrid()
        {
            Service.RefreshGrid(new HashObject(), delegate(IList list) { Form.grid.DataSource = list; });
        }

        /// <summary>
        /// Opens action for the selected operator and reloads the list when it closes.
        /// </summary>
        private void OpenForOperator(Type actionType, string title)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(actionType);
            action.PageParams["etypeid"] = row.GetValue<string>("etypeid", string.Empty);
            action.PageParams["efullname"] = row.GetValue<string>("efullname", string.Empty);
            if (title != null) action.PageParams["title"] = title;
            action.Form.Closed += delegate(object sender1, EventArgs e1) { RefreshGrid(); };
            action.ExecuteModal();
        }

        internal void doAdd(object sender, EventArgs e)
        {
            OpenForOperator(typeof(AC_AccountMultiLevelEditAction), "add");
        }

        internal void doShow(object sender, EventArgs e)
        {
            OpenForOperator(typeof(AC_AccountMultiLevelEditAction), "show");
        }

        internal void doAddStype(object sender, EventArgs e)
        {
            OpenForOperator(typeof(AC_AccountStypeEditAction), null);
        }

        internal void OnHaveAll(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            Service.AllAccount(row.GetValue<string>("etypeid", string.Empty), delegate(int result) { RefreshGrid(); });
        }

        internal void doDelete(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            Service.DeleteAccount(row.GetValue<string>("etypeid", string.Empty), delegate(int result) { RefreshGrid(); });
        }
    }
}
