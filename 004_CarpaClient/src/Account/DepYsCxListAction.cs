/*
 * Drives the department receivables query page. It fills the form's ntype control from the page
 * parameters, shows row tooltips, and opens follow-up pages for the selected department row. Each
 * drill-down takes the selected row's typeid as dtypeid and carries stypeid and bhys from the
 * grid's current query parameters, so the child page stays filtered like this one.
 */
namespace CarpaClient.Account {
   using System;
   using CarpaServer.Account.Proxy;
   using Galbenia.Windows.Controls;
   using CarpaClient.Plug;
   using Carpa.Collections;

   /// <summary>
   /// 部门应收查询 设计时生成
   ///<summary>
   public class DepYsCxListAction : PageAction<DepYsCxListForm, DepYsCxListServiceProxy> {
      
      
      public override void Initialize() {
         base.Initialize();
         // PageParams must hold ntype here, and its string form is copied into the form's ntype
         // control.
         Form.ntype.Value = PageParams["ntype"].ToString();
      }

      /// <summary>
      /// 鼠标经过显示
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
         
         new SetTipDepartmentListTraveler().Set(sender, e);
      }

      public void doShowLine(object sender, EventArgs e) {
         // Opens the line view through LineTwoTraveler on this grid, with a new DepYsCxLineAction
         // as the target page.
         new LineTwoTraveler("department", "dtypeid", "typeid", "00000").ShowLine(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.DepYsCxLineAction)));
      }

      public void doShowDwDetail(object sender, EventArgs e) {
         // Values are read from a clone of the pager's query parameters. With no selected row, the
         // method returns without opening anything.
         IHashObject row = this.Form.grid.Pager.QueryParams.Clone();
         IHashObject currRow = this.Form.grid.SelectedRowData;
         if(currRow == null) return;
         var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.DepYsCxDwListAction));
         action.PageParams["dtypeid"] = currRow["typeid"];
         action.PageParams["stypeid"] = row["stypeid"];
         action.PageParams["bhys"] =  row["bhys"];
         action.ExecuteMDI();
      }

      public void doShowZyDetail(object sender, EventArgs e) {
         IHashObject row = this.Form.grid.Pager.QueryParams.Clone();
         IHashObject currRow = this.Form.grid.SelectedRowData;
         if(currRow == null) return;

         var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.DepEmployeeArApListAction));
         action.PageParams["dtypeid"] = currRow["typeid"];
         action.PageParams["etypeid"] = "";
         // Besides the department and query filters, this page gets an empty etypeid and ntype set
         // to 1.
         action.PageParams["ntype"] = "1";
         action.PageParams["stypeid"] =  row["stypeid"];
         action.PageParams["bhys"] =  row["bhys"];
         action.ExecuteMDI();
      }

      public DepYsCxListAction(DepYsCxListForm form) : base(form) {
      }

      public DepYsCxListAction() {
      }

      protected override DepYsCxListForm CreateForm() {
         return Galbenia.Windows.Gaml.GamlReader.LoadForm<DepYsCxListForm>("Account/DepYsCxList.gaml");
      }
   }
}
