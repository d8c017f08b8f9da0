/*
 * Backs a shared income and expense detail report used for several kinds of entity. Two page
 * parameters select the behaviour: dbname names the entity kind, and type tells income from
 * expense. ExportLimit and PrintLimit map that pair to a permission, and DoLoading maps it to a
 * grid configuration number. doShowBill opens the bill behind the selected grid row.
 */
namespace CarpaClient.Account {

   using System;
   using CarpaServer.Account.Proxy;
   using Galbenia.Windows.Controls;
   using Galbenia.Windows.Common;
   using CarpaClient.Plug;
   using Carpa.Collections;
   using Galbenia.Common;

   /// <summary>
   /// 部门收支/收入/支出明细 设计时生成
   ///<summary>
   public class EmployeeIncExpDetailBaseAction : ReportBasePager<EmployeeIncExpDetailBaseForm, EmployeeIncExpDetailBaseServiceProxy> {
      
      
      public override void Initialize() {
         base.Initialize();
         // The stypeid column is shown only when SysData.IfSType is set.
         Form.grid.FindColumn("stypeid").IsVisible=SysData.IfSType;
      }

      public override bool ExportLimit() {
         string dbname = PageParams.GetValue<string>("dbname");
         string type = PageParams.GetValue<string>("type");
         // Any type other than "income", including a missing one, takes the expense branch, and a
         // dbname outside the four cases allows export. For btype and areatype, both branches
         // return the same limit, so type does not change the result there.
         switch (dbname) {
            case "department":
               if(type=="income")
                  return Limit.LIMIT_INCOME_DEPARTMENT_SEARCH_EXPORT;
               else 
                  return Limit.LIMIT_DEPARTMENT_EXPENSE_QUERY_EXPORT;
            case "employee":
               if(type=="income")
                  return Limit.LIMIT_INCOME_EMPLOYEE_SEARCH_EXPORT;
               else 
                  return Limit.LIMIT_EXPENSE_EMPLOYEE_SEARCH_EXPORT;
            case "btype":
               if(type=="income")
               {        
                  return Limit.LIMIT_BTYPE_DWFYBB_EXPORT;   
               }else
               {
                  return Limit.LIMIT_BTYPE_DWFYBB_EXPORT;
               } 
            case "areatype":
               if(type=="income")
                   return Limit.LIMIT_AREA_EXPENSE_QUERY_EXPORT;
                else
                   return Limit.LIMIT_AREA_EXPENSE_QUERY_EXPORT;     
            default:
               return true;
         }
      }

      public override bool PrintLimit() {
         string dbname = PageParams.GetValue<string>("dbname");
         string type = PageParams.GetValue<string>("type");
         // Uses the same mapping as ExportLimit but with the print limits; an unknown dbname
         // allows printing.
         switch (dbname) {
            case "department":
               if(type=="income")
                  return Limit.LIMIT_INCOME_DEPARTMENT_SEARCH_PRINT;
               else
                  return Limit.LIMIT_DEPARTMENT_EXPENSE_QUERY_PRINT;
            case "employee":
               if(type=="income")
                  return Limit.LIMIT_INCOME_EMPLOYEE_SEARCH_PRINT;
               else
                  return Limit.LIMIT_EXPENSE_EMPLOYEE_SEARCH_PRINT;
            case "btype":
               if(type=="income")
               {
                 return Limit.LIMIT_BTYPE_DWFYBB_PRINT;
               }else
               {
                 return Limit.LIMIT_BTYPE_DWFYBB_PRINT;  
               }  
            case "areatype":
               if(type=="income")   
                   return Limit.LIMIT_AREA_EXPENSE_QUERY_PRINT;
                else
                   return Limit.LIMIT_AREA_EXPENSE_QUERY_PRINT;       
            default:
               return true;
         }
      }

      /// <summary>
      /// 显示单据
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      public void doShowBill(object sender, EventArgs e) {

         // Opens the bill of the selected row in AuditBill mode through ShowBillTraveler.
         new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid);
      }

      /// <summary>
      /// 处理在数据库里面看的情况
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      public void DoLoading(object sender, EventArgs e) {
         // x encodes dbname as 1 to 4 and stays 0 for any other value, including a missing one.
         int x = 0;
         switch (this.PageParams.GetValue<string>("dbname")) {
            case "department":
               x = 1;
               break;
            case "btype":
               x = 2;
               break;
            case "areatype":
               x = 3;
               break;
            case "employee":
               x = 4;
               break;
            default:
               break;
         }
         // y is 10 for income and 20 otherwise; a missing type falls back to an empty string and
         // so to 20.
         int y = this.PageParams.GetValue<string>("type", string.Empty) == "income" ? 10 : 20;
         // The sum picks the grid configuration. For example, department income gives 1 + 10 = 11,
         // employee expense gives 4 + 20 = 24, and an unknown dbname yields 10 or 20.
         this.Form.grid.ConfigID = x + y;
      }


      public EmployeeIncExpDetailBaseAction(EmployeeIncExpDetailBaseForm form) : base(form) {
      }

      public EmployeeIncExpDetailBaseAction() {
      }

      protected override EmployeeIncExpDetailBaseForm CreateForm() {
         // The page layout is loaded from its gaml file rather than built in code.
         return Galbenia.Windows.Gaml.GamlReader.LoadForm<EmployeeIncExpDetailBaseForm>("Account/EmployeeIncExpDetailBase.gaml");
      }
   }
}
