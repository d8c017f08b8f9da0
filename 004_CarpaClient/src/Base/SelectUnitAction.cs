/*
 * A unit picker: confirm or Enter stores the selected grid row in ReturnData and closes the dialog
 * with OK. Add, modify and delete buttons are shown according to permissions. Add and modify open
 * the unit editor as a modal dialog and refresh this form when it closes. Delete removes the grid
 * row only after the server call succeeds.
 */
using System;
using System.Collections.Generic;
using Carpa.Net;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using System.ComponentModel;
namespace CarpaClient.Base
{
    public class SelectUnitAction : PageAction<SelectUnitForm,SelectUnitServiceProxy >
    {
        #region picklist
        private IHashObject _returnData;
        public IHashObject ReturnData
        {
            get { return _returnData; }
            set { _returnData = value; }
        }
        public override void Initialize()
        {
            base.Initialize();
            this.Form.Add.IsVisible = Limit.LIMIT_PTYPE_UNIT_ADDNEW;
            this.Form.Mod.IsVisible = Limit.LIMIT_PTYPE_UNIT_EDIT;
            this.Form.Del.IsVisible = Limit.LIMIT_PTYPE_UNIT_DELETE;
            // Reset on every initialization, so a caller gets an empty object rather than null
            // when nothing is picked.
            ReturnData = new HashObject();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            var units = Form.grid.SelectedRowData as Carpa.Collections.IHashObject;
            if (units == null)
                return;
            // Pick without a selection leaves ReturnData unchanged and keeps the dialog open.
            ReturnData = units;
            Form.DoOk();
        }
        public void doEnter(object sender, CancelEventArgs e)
        {
            var units = Form.grid.SelectedRowData;
            if (units == null)
                return;
            ReturnData = units;
            Form.DoOk();
        }

        #endregion

        /// <summary>
        /// 增加计量单位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAdd(object sender, EventArgs e) {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeUnitEditAction));
            // "a" means add; the new unit's usercode is taken from the selected row, or is "" when
            // no row is selected.
            action.PageParams["optype"] = "a";
            IHashObject parRow = Form.grid.SelectedRowData as IHashObject;
            action.PageParams["usercode"] = parRow == null ? "" : parRow.GetValue<string>("usercode");
            action.ExecuteModal();
            // The refresh is attached to the editor's Closing, so this list reloads whenever the
            // editor closes.
            action.Form.Closing += (a, b) => {
                this.Form.Refresh();
            };
        }
        /// <summary>
        /// 修改计量单位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doModifly(object sender, EventArgs e)
        {
            IHashObject selectRow = Form.grid.SelectedRowData as IHashObject;
            if (selectRow == null)
                return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeUnitEditAction));
            // "m" means modify; all fields of the selected row are copied into the editor's
            // parameters.
            action.PageParams["optype"] = "m";
            selectRow.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Closing += (a, b) =>
            {
                this.Form.Refresh();
            };
        }
        /// <summary>
        /// 删除计量单位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDel(object sender, EventArgs e)
        {
            IHashObject units = Form.grid.SelectedRowData as IHashObject;
            if (units == null)
                return;
            // The index is captured before the asynchronous call, so the row removed is the one
            // selected at click time even if the selection changes.
            int index = Form.grid.SelectedRowIndex;
            Service.DelUnit(units, () =>
            {
                Form.grid.DeleteRow(index);
            });
        }

        #region IPageAction 成员

        public SelectUnitAction(SelectUnitForm form) : base(form) { }
        public SelectUnitAction() { }
        protected override SelectUnitForm CreateForm()
        {
            // The layout is loaded from the gaml file.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectUnitForm>("Base/SelectUnit.gaml");
        }

        #endregion
    }
}
