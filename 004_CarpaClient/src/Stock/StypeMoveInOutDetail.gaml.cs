/*
 * Report page shared by the branch allot-out and allot-in detail queries. The "type" page param
 * picks the direction: "0" means outgoing and any other value means incoming. That choice sets the
 * title, the price and amount captions, the export and print rights, whether the goods cost
 * columns show, and the grid's ConfigID. The buttons open a product detail page, re-query through
 * a modal condition page, or show the selected bill.
 */
using CarpaServer.Stock.Proxy;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaClient.Plug;
using Galbenia.Windows.Common;

namespace CarpaClient.Stock {
  public class StypeMoveInOutDetailAction : ReportBasePager<StypeMoveInOutDetailForm,StypeMoveInOutDetailServiceProxy>
  {
    public override void Initialize()
    {
      CsShowDetail = true;
      CsShowIndex = true;
      base.Initialize();
      // Ini runs after base.Initialize because it works on the form's grid and report controls.
      Ini();
    }

    public override bool ExportLimit()
    {
      // Example: type "0" checks the allot-out export right. "1", a missing value or anything else
      // checks the allot-in right.
      return PageParams.GetValue<string>("type") == "0" ? Limit.LIMIT_STYPE_ALLOTOUT_VCHTYPE_QUERY_EXPORT : Limit.LIMIT_STYPE_ALLOTIN_VCHTYPE_QUERY_EXPORT;
    }

    public override bool PrintLimit()
    {
      return PageParams.GetValue<string>("type") == "0" ? Limit.LIMIT_STYPE_ALLOTOUT_VCHTYPE_QUERY_PRINT : Limit.LIMIT_STYPE_ALLOTIN_VCHTYPE_QUERY_PRINT;
    }


    private void Ini()
    {
      string thetitle = "";
      thetitle = PageParams.GetValue<string>("type")=="0"? "分支机构调拨发货查询-出库明细": "分支机构调拨收货查询-入库明细";
      Form.Title = thetitle;
      Form.lblTitle.Text = thetitle;
      Form.report.ReportName = thetitle;
      Form.grid.Columns["price"].Caption = PageParams.GetValue<string>("type") == "0" ? "调出单价" : "调入单价";
      Form.grid.Columns["total"].Caption = PageParams.GetValue<string>("type") == "0" ? "调出金额" : "调入金额";

      // Without the cost-price right, all four money columns show "****" instead of their values.
      Form.grid.Columns["price"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
      Form.grid.Columns["total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
      Form.grid.Columns["goodscostprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
      Form.grid.Columns["goodscosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

      // The goods cost columns are visible only for outgoing detail.
      Form.grid.Columns["goodscostprice"].IsVisible = PageParams.GetValue<string>("type") == "0"?true:false;
      Form.grid.Columns["goodscosttotal"].IsVisible = PageParams.GetValue<string>("type") == "0" ? true : false;

    }

    public void doPtypeDetail(object sender, System.EventArgs e)
    {
      IHashObject row = Form.grid.SelectedRowData;
      // With no selected row the button does nothing.
      if (row == null) return;
      IHashObject data = new HashObject();
      // The page params and the selected row's values are merged into one set for the product
      // detail page.
      PageParams.CopyTo(data);
      row.CopyTo(data);
      ActionFormEvent ActionEvent = new ActionFormEvent();
      var newAction = ObjectFactory.Create<PageAction>(typeof(StypeMovePtypeDetailAction));//单据明细查询界面
      ActionEvent.doExecuteMDI(newAction, data, Form);
    }


    public void doQuery(object sender, System.EventArgs e)
    {
      var action = ObjectFactory.Create<PageAction>(typeof(StypeMoveQueryInputAction));
      action.PageParams["query"] = "1";
      action.PageParams["type"] = PageParams["type"];
      // Here the Ok handler is attached before ExecuteModal. It refreshes this grid's pager with
      // the dialog's saved data.
      action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
      {
        IHashObject data = action.Form.SaveData();
        Form.grid.Pager.Refresh(data);
      };
      action.ExecuteModal();
    }

    public void doDetail(object sender, System.EventArgs e)
    {
      new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
    }

    public void doLoading(object sender, System.EventArgs e)
    {
      // ConfigID is 0 for outgoing detail and 1 for incoming detail.
      Form.grid.ConfigID = PageParams.GetValue<string>("type")=="0"?0:1;
    }

    public StypeMoveInOutDetailAction(StypeMoveInOutDetailForm form) : base(form)
    {

    }

    public StypeMoveInOutDetailAction()
    {
    }

    protected override StypeMoveInOutDetailForm CreateForm()
    {
      return GamlReader.LoadForm<StypeMoveInOutDetailForm>("Stock/StypeMoveInOutDetail.gaml");
    }
  }
}
