/*
 * Lists repair faults in a paged grid and lets the user add, edit, view or delete one. Add, edit
 * and view all open ErrEditAction modally, with viewFlag 0 for editable and 1 for read-only. Edit
 * and view pass the selected row's id as errorID, while add passes none. Add and edit refresh the
 * grid through doClosedRefreshPage, but view does not. Delete calls the service and then removes
 * the selected row in its callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Buy.Proxy;
using CarpaServer.Repair.Proxy;
using CarpaServer.Service.Proxy;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.Vch;

namespace CarpaClient.Repair {
  public class WxErrorAction : ReportBasePager<WxErrorForm, WxErrorServiceProxy> {
    public override void Initialize() {
      base.Initialize();
    } 
       
    #region unInherit

    public override bool ExportLimit() {
      return Limit.LIMIT_WX_BUG_QUERY_EXPORT;
    }

    public override bool PrintLimit() {
      return Limit.LIMIT_WX_BUG_QUERY_PRINT;
    }

    #endregion

    public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
      // Shows a fixed hint text on the hovered row.
      const string tip = "鼠标双击修改故障详情";
      new SetTipCustomerTraveler(tip).SetTipCustomer(sender, e);
    }

    public void doEdit(object sender, EventArgs e) {
      IHashObject row = Form.grid.SelectedRowData;
      // Edit, view and delete do nothing when no row is selected.
      if (row == null) return;
      IHashObject Params = new HashObject();
      Params["viewFlag"] = 0;
      Params["errorID"] = row["id"];
      var actionForm = new ActionFormEvent();
      var pageAction = Plug.ObjectFactory.Create<PageAction>(typeof(ErrEditAction));
      actionForm.doExecuteModal(pageAction, Params, Form);
      // Uses the same pageAction that was just opened, so the grid refresh is tied to that editor.
      actionForm.doClosedRefreshPage(Form.grid, pageAction);
    }

    public void doView(object sender, EventArgs e) {
      IHashObject row = Form.grid.SelectedRowData;
      if (row == null) return;
      IHashObject Params = new HashObject();
      Params["viewFlag"] = 1;
      Params["errorID"] = row["id"];
      new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(ErrEditAction)), Params, Form);
    }

    public void doAdd(object sender, EventArgs e) {
      IHashObject Params = new HashObject();
      Params["viewFlag"] = 0;
      var actionForm = new ActionFormEvent();
      var pageAction = Plug.ObjectFactory.Create<PageAction>(typeof(ErrEditAction));
      actionForm.doExecuteModal(pageAction, Params, Form);
      actionForm.doClosedRefreshPage(Form.grid, pageAction);
    }

    public void doDel(object sender, EventArgs e) {
      IHashObject row = Form.grid.SelectedRowData;
      if (row == null) return;
      // The callback shows an OK message and then removes the selected row from the grid itself
      // instead of reloading the list.
      Service.Del(row, delegate(bool result) {
        new ShowAlertMessage((int)MessageBoxButton.OK, "0", "故障删除成功")
         .doShowMessageDelSelectedRow(0, Form.grid);
      });
    }    

    public WxErrorAction(WxErrorForm form) : base(form) {
    }

    public WxErrorAction() {
    }

    protected override WxErrorForm CreateForm() {
      return GamlReader.LoadForm<WxErrorForm>("Repair/WxError.gaml");
    }
  }

}
