/*
 * Drives the salesperson collection analysis rebate report. It labels the report with its date
 * range, ties export and print to the bank money limits, and opens a detail page for the selected
 * row. The detail path runs in two steps: first a modal date range dialog, then, when that
 * dialog's Ok event fires, an MDI detail page built from the grid's query, the chosen range and
 * the row's typeid.
 */
namespace CarpaClient.Account {

   using System;
   using CarpaServer.Account.Proxy;
   using Galbenia.Windows.Controls;
   using Galbenia.Windows.Common;
   
   using Carpa.Collections;
   using Galbenia.Common;
   using CarpaClient.Plug;

   /// <summary>
   /// 业务员回款分析返点 设计时生成
   ///<summary>
   public class EmpHkFxFbAction : ReportBasePager<EmpHkFxFbForm, EmpHkFxFbServiceProxy> {
      
      
      public override void Initialize() {
         base.Initialize();

         // #118 增加报表区间
         this.Form.repLabel.Text = "(" + this.PageParams["startdate"].ToString() + "至"
            + this.PageParams["enddate"].ToString() + ")";
      }

      public override bool ExportLimit() {
      
         return Limit.LIMIT_BANKMONEY_EXPORT;
         
      }

      public override bool PrintLimit() {
      
         return Limit.LIMIT_BANKMONEY_PRINT;
         
      }

      /// <summary>
      /// 设置提示
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
         
         new SetTipDirectDetailTraveler().Set(sender, e);
      }

      /// <summary>
      /// 上级返点收款明细
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      public void doShowDetail(object sender, EventArgs e) {
         IHashObject row = this.Form.grid.SelectedRowData;
         // With no selected row, nothing opens.
         if(row == null) return;
         var action = ObjectFactory.Create<PageAction>(typeof(Common.GetDateRangeAction));
         // The dialog starts with this report's own date range.
         action.PageParams["startdate"] = this.PageParams["startdate"];
         action.PageParams["enddate"] = this.PageParams["enddate"];
         action.ExecuteModal();
         action.Form.Ok += delegate(Object sender1, System.ComponentModel.CancelEventArgs e1) {
            IHashObject paramsnew = action.Form.SaveData();
            // SaveData gives back dates, which are turned into strings again before being passed
            // on.
            paramsnew["startdate"] = DateUtils.DateToStr(paramsnew["startdate"]);
            paramsnew["enddate"] = DateUtils.DateToStr(paramsnew["enddate"]);
               
            var newAction = ObjectFactory.Create<PageAction>(typeof(Account.EmpHkFxFbDetailAction));
            Form.grid.Pager.QueryParams.CopyTo(newAction.PageParams);
            // These values are copied after the grid's query parameters, so where keys overlap,
            // the chosen startdate and enddate are written last. btypeid is then set from the row
            // captured before the dialog opened.
            paramsnew.CopyTo(newAction.PageParams);
            newAction.PageParams["btypeid"] = row["typeid"];
            newAction.ExecuteMDI();
         };
      }

      public EmpHkFxFbAction(EmpHkFxFbForm form) : base(form) {
      }

      public EmpHkFxFbAction() {
      }

      protected override EmpHkFxFbForm CreateForm() {
         return Galbenia.Windows.Gaml.GamlReader.LoadForm<EmpHkFxFbForm>("Account/EmpHkFxFb.gaml");
      }
   }
}
