/*
 * Drives a unit-selection page built around a grid. Initialize shows the add, edit and delete
 * buttons from permission flags, and edit and delete also need the server-supplied "isvisible"
 * flag. Add and modify open the unit edit page modally with an "optype" of "a" or "m", then pass
 * the grid and that action to doClosedRefreshPage. Delete asks for confirmation, then calls the
 * service and refreshes the pager. Confirm stores the selected row in ReturnData and closes the
 * form as OK, so the caller reads ReturnData after the form returns.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaServer.Base.Proxy;
using CommonAttribute;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    [ExtendMap]
    public class PtypeUnitSelectAction : PageAction<PtypeUnitSelectForm, PtypeUnitSelectServiceProxy>
    {
        /// <summary>
        /// Stays null until doConfirm stores the confirmed row.
        /// </summary>
        private IHashObject _returnData;
        public IHashObject ReturnData
        {
            get { return _returnData; }
            set { _returnData = value; }
        }

        public override void Initialize()
        {
            base.Initialize();
            // The cast throws unless ServerContext holds a boolean under "isvisible", so the
            // server must always supply it.
            bool isvisible = (bool)ServerContext["isvisible"];
            Form.Add.IsVisible = Limit.LIMIT_PTYPE_UNIT_ADDNEW;
            Form.Mod.IsVisible = Limit.LIMIT_PTYPE_UNIT_EDIT && isvisible;
            Form.Del.IsVisible = Limit.LIMIT_PTYPE_UNIT_DELETE && isvisible;
        }
        public void doAdd(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(PtypeUnitEditAction));
            var selData = Form.grid.SelectedRowData;

            action.PageParams["optype"] = "a";
            // With no row selected, the edit page gets an empty usercode rather than null.
            action.PageParams["usercode"] = selData == null ? "" : selData.GetValue<string>("usercode");
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
        }
        public void doMod(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeUnitEditAction));
            action.PageParams["optype"] = "m";
            // The selected row's values go into PageParams alongside optype, so the edit page
            // opens on that record.
            row.CopyTo(action.PageParams);
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
        }
        public void doDel(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            // The text warns that deletion is physical and cannot be undone, and that OK deletes
            // while Cancel abandons.
            var confirm = "1.基本信息一旦删除则系统对此信息进行物理删除，再也无法恢复" + "\n\n" +
                          "2.请慎重确认是否删除此基本信息" + "\n\n" +
                          "3.[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息";
            MessageBoxConfirm.ConfirmOk(confirm, () => {
                // The row is captured when the button is pressed, so the id deleted is the one
                // selected then. The success message and pager refresh run only from the service
                // callback.
                Service.doDel(row.GetValue<int>("unitsid"),()=> {
                MessageBox.Show("该记录已成功删除！");
                Form.grid.Pager.Refresh();
                });
            });
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            // The whole row is handed back, not just its id.
            ReturnData = row;
            Form.DoOk();
        }
        public PtypeUnitSelectAction(PtypeUnitSelectForm form) :base (form)
        {
        }
        public PtypeUnitSelectAction()
        { 
        }
        protected override PtypeUnitSelectForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeUnitSelectForm>("Base/PtypeUnitSelect.gaml");  
        }
    }
}
